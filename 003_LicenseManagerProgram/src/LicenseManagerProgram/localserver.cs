using System;
using System.IO;
using System.Web;

using Alnotor.Warehouse;
using Alnotor.DataCollection.Xml;

namespace LicenseManagerProgram
{
    /// <summary>
    /// Either collection may be null when the service returns empty text or an object that is not a
    /// DeviceInfoCollection.
    /// </summary>
    public class infoFromServer
    {
        public DeviceInfoCollection license;
        public DeviceInfoCollection devices;
    }

    /// <summary>
    /// Wraps the web service proxy for the local server. The constructor only builds the proxy; no
    /// request is sent until a Get method runs.
    /// </summary>
    class LocalServer
    {
        private XmlSerializer _serializer;

        /// <summary>
        /// Represents connection with any remote host.
        /// </summary>
        public LicenseManagerProgram.localhost.DataStorage dataStorage;

        /// <summary>
        /// Represents flag of connection with remote host.
        /// </summary>
        public bool checkServer = true;

        /// <summary>
        /// Intitializes a new instance of <see cref="LocalServer"/> class.
        /// </summary>
        public LocalServer() 
        {
            _serializer = new XmlSerializer();
            CheckInitialization();
        }        
        
        #region Server connection methods
        /// <summary>
        /// Returns directory where file of settings are located.
        /// </summary>
        /// <returns>Directory where files of settings are located</returns>
        string GetServerConfigPath()
        {
            string configPath = "";

            String path = System.AppDomain.CurrentDomain.SetupInformation.ApplicationBase;
            // Goes two levels up from the application base, the same way as the license path, so
            // the config is read from the Server folder beside the application folder.
            String applicationRoot = Path.GetDirectoryName(Path.GetDirectoryName(path));
            configPath = Path.Combine(applicationRoot, @"Server\Alnotor.MobileSMARTS.Server.exe.config");
            
            return configPath;
        }

        /// <summary>
        /// Returns port where managment server is connected.
        /// </summary>
        /// <returns>Port which is using for connection</returns>
        private string GetPort()
        {
            string ret = "";

            Special.Configuration.ConfigurationFile f = new Special.Configuration.ConfigurationFile(GetServerConfigPath());
            string sPort = f.AppSettings["serverPort"];
            // An empty setting falls back to 9400. Any other value is used as written.
            if (sPort == "")
                sPort = "9400";
            ret = sPort;
                       
            return ret;
        }

        /// <summary>
        /// Formats united URL connection with managment server.
        /// </summary>
        /// <returns>URL connection of managment server</returns>
        private string FormatWebServiceAddress()
        {
            string ret = "localhost";
            
            // Жалкая попытка подбора имени соответствущего адресу
            if (ret.IndexOf('/') < 0)
            {
                if (ret.IndexOf(':') < 0)
                {
                    string port = GetPort();
                    if (port != "")
                        ret = string.Format("{0}:{1}", ret, port);
                }
                ret = string.Format("http://{0}/DataStorage.asmx", ret);
            }
            return ret;
        }

        /// <summary>
        /// Сreates connection with manager server.
        /// </summary>
        /// <returns>DataStorage for managment server.</returns>
        private LicenseManagerProgram.localhost.DataStorage CreateServerConnection()
        {
            LicenseManagerProgram.localhost.DataStorage storage = new LicenseManagerProgram.localhost.DataStorage();
            string url = FormatWebServiceAddress();
            try
            {
                storage.Url = url;
            }
            catch (Exception ex)
            {
                Alnotor.Log.Write(url, ex);
                // The address is rebuilt and set once more. Both failures are only logged, and the
                // proxy is returned with whatever URL it then holds.
                url = FormatWebServiceAddress();
                try
                {
                    storage.Url = url;
                }
                catch (Exception ex2)
                {
                    Alnotor.Log.Write(url, ex2);
                }
            }
            return storage;
        }

        /// <summary>
        /// Creates connection with manager server, and set it to <see cref="LocalServer.dataStorage"/>.
        /// </summary>
        private void CreateConnection()
        {
            dataStorage = CreateServerConnection();
        }

        /// <summary>
        /// Checks the connection with manager server.
        /// </summary>
        public void CheckInitialization()
        {
            // The proxy is created once and reused by every later call.
            if (dataStorage == null)
                CreateConnection();
        }

        /// <summary>
        /// Processes the exception <see cref="Exception"/>.
        /// </summary>
        /// <param name="exp">Exception <see cref="Exception"/></param>
        /// <param name="message">Message to process</param>
        private static void ProcessException(Exception exp, string message)
        {            
            Alnotor.Log.Write(message, exp);            
        }
        #endregion

        #region Help methods

        /// <summary>
        /// Returns license information from managment server.
        /// </summary>
        /// <returns>Windows devices <see cref="DeviceInfoCollection"/>.</returns>
        public DeviceInfoCollection GetLicenseInfo()
        {
            try
            {
                CheckInitialization();
                // A result of another type becomes null instead of throwing. Service and
                // deserialization errors are logged and rethrown with their original stack.
                object result = LoadObjectFromString(dataStorage.GetLicenseInfo());
                DeviceInfoCollection info = result as DeviceInfoCollection;
                return info;
            }
            catch (Exception ex)
            {
                ProcessException(ex, "");
                throw;
            }
        }
        
        /// <summary>
        /// Returns windows devices from managment server.
        /// </summary>
        /// <returns>Devices <see cref="DeviceInfoCollection"/>.</returns>
        public DeviceInfoCollection GetDevices()
        {
            try
            {
                CheckInitialization();
                object result = LoadObjectFromString(dataStorage.GetDevices());
                DeviceInfoCollection info = result as DeviceInfoCollection;
                return info;                
            }
            catch (Exception ex)
            {
                ProcessException(ex, "");
                throw;
            }
        }
        
        /// <summary>
        /// Loads objects with XML by string type.
        /// </summary>
        /// <param name="objectXml">String XML format objects</param>
        /// <returns>Deserializated XML information.</returns>
        private object LoadObjectFromString(string objectXml)
        {
            // Null or empty text yields null without calling the serializer.
            if (objectXml == null || objectXml == "")
                return null;
            else
                return _serializer.Deserialize(objectXml);
        }
        #endregion

        /// <summary>
        /// Loads license and device.
        /// </summary>
        /// <returns>license and device</returns>
        public infoFromServer GetTerminals()
        {
            // Makes two separate service calls, license data first. An exception from either means
            // no result is returned.
            return new infoFromServer() { license = GetLicenseInfo(), devices = GetDevices() };
        }        
    }
}
