/*
 * Wraps a licensing web-service client that is created on first use, and passes license requests
 * through to it.
 */
namespace LicenseManagerProgram
{
	using System;
	using Alnotor.Warehouse;
    using Alnotor.DataCollection.Xml;

	internal class ExternalServer
	{
		public ExternalServer()
		{
            serializer = new XmlSerializer();
		}

        public licensing.licensing licenseStorage;

        private string FormatWebServiceAddress()
        {
            return "http://www.licensing-server.example/mobile-smarts/licensing.asmx";
		}
		
        private licensing.licensing CreateServerConnection()
		{
            return new licensing.licensing() { Timeout = 500000 };
		}
		
        
        private void CreateConnection()
		{
            licenseStorage = CreateServerConnection();
		}

		public void CheckInitialization()
		{
            // The client is built only while the field is null, so an instance already assigned to
            // licenseStorage is kept.
            if (licenseStorage == null) CreateConnection();
        }

        static void ProcessException(Exception exp, string message)
		{
            Alnotor.Log.Write(message, exp);
		}

        /// <summary>
        /// Null or empty XML yields null without calling the serializer; any other text goes to the
        /// serializer made in the constructor.
        /// </summary>
        private object LoadObjectFromString(string objectXml)
        {
            if (objectXml == null || objectXml == "") return null;
            return serializer.Deserialize(objectXml);
        }

        #region Методы лицензирования

        /// <summary>
        /// Makes sure a client exists, then returns the service's answer for this app and device
        /// unchanged.
        /// </summary>
        public string GetExistedLicense( string app, string deviceId )
        {
            CheckInitialization();
            string license = null;

            license = licenseStorage.GetExistedLicense(app, deviceId);

            return license;
        }
        #endregion
        XmlSerializer serializer;
	}
}
