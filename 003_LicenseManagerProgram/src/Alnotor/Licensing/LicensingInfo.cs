/*
 * Holds the terms of one license: values passed to the constructors, plus an XML string of license
 * data that is parsed only when first needed. Company name, end date and exchange limit are read
 * from elements in that XML or fall back to it. Results are cached in nullable fields, so several
 * flags report a value only after the matching getter has run. The device list under a Terminals
 * element is parsed separately into a dictionary keyed by device id and a list in document order,
 * both built on first use. DeviceLicInfo wraps one listed device with its banned flag and stores
 * its other attributes as extra fields.
 */
using System;
using System.IO;
using System.Text;
using System.Globalization;
using System.Collections.Generic;
using System.Xml;
using Alnotor.Warehouse;
using Alnotor.DataCollection;

namespace Alnotor.Licensing
{
	#region Licensing  info
    /// <summary>
    /// Licensing information from the file and/or HASP hardware key, and anothers parameters which can saved to the any other info store.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public class LicensingInfo
    {
        /// <summary>
        /// Only this constructor reads the file's last write time, and only when filePath is
        /// non-empty. The six-argument overload passes an empty path, so FileTime keeps its default
        /// there.
        /// </summary>
        public LicensingInfo(string application, string companyName, int maxClients, DateTime endDate,
            int maxDocuments, string haspCode, String licenseData, string filePath)
        {
            this.application = application;
            this.companyName = companyName;
            this.maxClients = maxClients;
            this.globalEndDate = endDate;
            this.maxDocuments = maxDocuments;
            this.haspCode = haspCode;
            this.licenseData = licenseData;
            this.filePath = filePath;

            if (!string.IsNullOrEmpty(filePath))
            {
                FileInfo fi = new FileInfo(filePath);
                FileTime = fi.LastWriteTime;
            }
        }


        public LicensingInfo(string application, string companyName, int maxClients, DateTime endDate,
			int maxDocuments, string haspCode)
			: this(application, companyName, maxClients, endDate, maxDocuments, haspCode, null, "")
		{
		}
		/// <summary>
		/// Leaves maxDocuments at -1, haspCode empty and licenseData null, so there is no document
		/// limit, no HASP check and no XML lookup.
		/// </summary>
		public LicensingInfo(string application, string companyName, int maxClients, DateTime endDate)
		{
			this.application = application;
			this.companyName = companyName;
			this.maxClients = maxClients;
			this.globalEndDate = endDate;
		}
		/// <summary>
		/// DateTime.MaxValue is the sentinel for no global end date.
		/// </summary>
		public LicensingInfo(string application, string companyName, int maxClients)
			: this(application, companyName, maxClients, DateTime.MaxValue)
		{
		}
        /// <summary>
        /// companyName keeps its empty default, so CompanyName is then taken from the Company
        /// element of licenseData.
        /// </summary>
        public LicensingInfo(string application, string haspCode, string licenseData)
        {
            this.licenseData = licenseData;
            this.application = application;
            this.haspCode = haspCode;
        }
        
        #region wrapper properties
        public string FilePath
        {
            get { return filePath; }
        }

        DateTime fileTime;
        public DateTime FileTime
        {
            get { return fileTime; }
            private set { fileTime = value; }
        }

        public string Application
        {
            get { return application; }
        }
        public string CompanyName
        {
            get
            {
                // A null or empty name falls back to the Company element of the license data,
                // which yields null when that element is absent.
                if (string.IsNullOrEmpty(companyName))
                    return GetLicenseDataValue("Company");
                else
                    return companyName;
            }
        }
        public int MaxClients
        {
            get { return maxClients; }
        }
        public DateTime? EndDate
        {
            get
            {
                // A parsed value is cached, but a null result is not, so a missing EndDate element
                // is looked up again on every call.
                if (endDate.HasValue)
                    return endDate;

                try
                {
                    // The element must hold day, month and four-digit year separated by dots; it
                    // is parsed with the invariant culture.
                    string dateStr = GetLicenseDataValue("EndDate");

                    if (!string.IsNullOrEmpty(dateStr))
                    {
                        endDate = DateTime.ParseExact(dateStr, "dd.MM.yyyy", CultureInfo.InvariantCulture);
                    }
                }
                catch
                {
                    // globalEndDate is used only when reading the XML or parsing the date throws.
                    // With the MaxValue sentinel the result is null, meaning no end date.
                    if (globalEndDate != DateTime.MaxValue) //ни разу не ставили, что быстрее
                        endDate = globalEndDate;
                    else
                        endDate = null;
                }
                return endDate;
            }
        }
        public static string DateToString(DateTime date)
        {
            // The s format gives sortable text: year-month-day, then T, then
            // hours:minutes:seconds. ParseDate reads the same pattern back, and fractions of a
            // second are lost on the round trip.
            return date.ToString("s", CultureInfo.InvariantCulture);
        }
        public static DateTime ParseDate(string dateString)
        {
            return DateTime.ParseExact(dateString, "s", CultureInfo.InvariantCulture);
        }
        public int MaxDocuments
        {
            get { return maxDocuments; }
        }
        public   int? MaxExchanges
        {
            get
            {
                // Same caching as EndDate: only a successfully parsed count is kept.
                if (maxExchanges.HasValue) return maxExchanges;
                try
                {
                 // A missing element passes null to int.Parse, which throws. That exception and
                 // any non-integer text are swallowed, and the result stays null.
                 maxExchanges= int.Parse(GetLicenseDataValue("MaxExchanges"));
                

                }
                catch { }
                return maxExchanges;

            }
        }
        public string HaspCode
        {
            get { return haspCode; }
        }
        public bool UseApplicationName
        {
            get { return application != null && application != string.Empty; }
        }
        public bool UseHasp
        {
            get { return haspCode != null && haspCode != string.Empty; }
        }

        public bool ExchangesRestriction
        {
            // MaxExchanges is evaluated first so its getter fills the cached field before the
            // field is read. Zero, a negative value or int.MaxValue counts as no restriction.
            get { return MaxExchanges.HasValue && maxExchanges.Value > 0 && maxExchanges.Value != int.MaxValue; }
        }

        public bool UseMaxExchanges
        {
            get { return ExchangesRestriction; }
        }
        public bool DateRestriction
        {
            // Reads the cached field rather than EndDate, so it is false until EndDate has been
            // read at least once; ToString depends on this too.
            get { return endDate.HasValue && endDate != DateTime.MaxValue; }
        }
        public bool UseEndDate
        {
            get { return DateRestriction; }
        }
        public bool DocumentsRestriction
        {
            // -1 is the default and means unlimited documents; any other value, including zero, is
            // a limit.
            get { return maxDocuments != -1; }
        }
        public string LicenseData
        {
            get { return licenseData; }
        }
        #endregion wrapper properties


        public string GetLicenseDataValue(string keyName)
        {
            if (String.IsNullOrEmpty(LicenseData))
                return null;

            // The parsed document is cached in licDoc so later lookups reuse it. A load failure is
            // rethrown as LicensingException with the XML error inside.
            if (licDoc == null)
            {
                licDoc = new XmlDocument();
                try
                {
                    licDoc.LoadXml(LicenseData);
                }
                catch (Exception ex)
                {
                    throw new LicensingException("Неверный файл лицензии.", ex);
                }
            }

            // keyName is placed into an XPath expression unchanged, so it must be a plain element
            // name. The first matching element at any depth under the root wins, and its text is
            // returned.
            XmlNode n = licDoc.DocumentElement.SelectSingleNode("descendant::" + keyName);
            if (n != null)
                return n.InnerText;

            return null;
        }
        public override string ToString()
        {
            StringBuilder ret = new StringBuilder();
            // Lines are separated by carriage returns only. The company shown is the field, not
            // the fallback from the license data.
            ret.AppendFormat("Company: {0}\rMax clients: {1}\r", companyName, maxClients);

            if (DateRestriction)
                ret.AppendFormat("End date: {0}\r", DateToString(endDate.Value));
            if (DocumentsRestriction)
                ret.AppendFormat("Max documents: {0}\r", maxDocuments.ToString());
            if (UseHasp)
                ret.AppendFormat("HASP code: {0}\r", haspCode);

            string s = ret.ToString();
            return s;
        }
        #region Фиелды
        string filePath = "";

        string application;

        string companyName = "";
        int maxClients = 0;
        DateTime? endDate;
        DateTime globalEndDate = DateTime.MaxValue;
        int? maxExchanges;
        int maxDocuments = -1;
        string haspCode = "";
        string licenseData;

        XmlDocument licDoc;

        /// <summary>
        /// Both collections are null until LoadDevicesList fills them together; null means the
        /// device list has not been parsed yet.
        /// </summary>
        Dictionary<string, DeviceLicInfo> devices = null;
        List<DeviceLicInfo> devList = null;
        #endregion Фиелды

        /// <summary>
        /// Возвращает информацию о разрешённом устройстве. Если такого устройства нет в лицензии - возвращает null
        /// </summary>
        /// <param name="deviceId">Имя  (обычно серийный номер) устройства</param>
        /// <returns></returns>
        public DeviceLicInfo GetDeviceLicInfo(string deviceId)
        {
            // Without license data this returns null without loading. GetSupportedDevices and
            // GetAllDevices do load in that case, log the failure and get empty lists.
            if (string.IsNullOrEmpty(licenseData))
                return null;

            if (devices != null)
            {
                // Lookup uses the dictionary's default comparer, so device ids match
                // case-sensitively.
                if (devices.ContainsKey(deviceId))
                    return devices[deviceId];
                return null;
            }

            LoadDevicesList();

            if (devices.ContainsKey(deviceId))
                return devices[deviceId];
            return null;
        }
        
        public List<DeviceLicInfo> GetSupportedDevices()
        {
            List<DeviceLicInfo> supportedDevices = new List<DeviceLicInfo>();
            //т.е. те, что в файле лицензии указаны как заблокированные
            if (devList == null)
                LoadDevicesList();
            // Keeps only devices whose banned attribute was not true, in the order they appear in
            // the license.
            foreach (DeviceLicInfo info in devList)
            {
                if (info.Banned)
                    continue;
                supportedDevices.Add(info);
            }
            return supportedDevices;
        }

        /// <summary>
        /// Список всех КО, указанных в лицензии.
        /// </summary>
        /// <returns></returns>
        public List<DeviceLicInfo> GetAllDevices()
        {
            if (devList == null)
                LoadDevicesList();
            return devList;
        }

        /// <summary>
        /// Загружает список устройств из данных лицензии
        /// </summary>
        private void LoadDevicesList()
        {
            // Parses its own copy of licenseData instead of reusing the licDoc cached by
            // GetLicenseDataValue.
            XmlDocument licDoc = new XmlDocument();
            try
            {
                licDoc.LoadXml(licenseData);
            }
            catch (Exception ex)
            {
                // A load failure is logged rather than thrown; DocumentElement is then null, and
                // both collections end up empty.
                Log.Write(string.Format("Часть LicenseData в файле лицензии {0} повреждена! Проверка этого файла невозможна! Обратитесь в службу поддержки (support@vendor.example)", filePath), ex);
            }

            devices = new Dictionary<string, DeviceLicInfo>();
            devList = new List<DeviceLicInfo>();
            XmlNode n = licDoc.DocumentElement == null ? null : licDoc.DocumentElement.SelectSingleNode("descendant::Terminals");
            if (n != null)
            {
                foreach (XmlElement elem in n.ChildNodes)
                {
                    // Child element names are matched without regard to case, and any element
                    // other than Terminal is skipped.
                    if (string.Compare(elem.LocalName, "Terminal", true) != 0)
                        continue;

                    string deviceId = elem.InnerText.Trim();
                    if (string.IsNullOrEmpty(deviceId))
                    {
                        Log.Write(string.Format("В файле лицензий {0} обнаружен терминал БЕЗ заданного кода устройства!", filePath));
                        continue;
                    }

                    bool banned = false;

                    // banned counts only when its value is true, ignoring case; any other value
                    // leaves the device allowed.
                    if (elem.HasAttribute("banned") && string.Compare(elem.GetAttribute("banned"), "true", true) == 0)
                        banned = true;

                    DeviceLicInfo info = new DeviceLicInfo(deviceId, banned);
                    foreach (XmlAttribute attr in elem.Attributes)
                    {
                        // Every other non-empty attribute becomes a field on the device, readable
                        // later through GetField or GetBoolField.
                        if (string.Compare(attr.Name, "banned", true) == 0)
                            continue;
                        if (!string.IsNullOrEmpty(attr.Value))
                            info.SetField(attr.Name, attr.Value);
                    }
                    // A repeated device id replaces the earlier dictionary entry, while the list
                    // keeps both entries.
                    devices[deviceId] = info;
                    devList.Add(info);
                }
            }
        }

        /// <summary>
        /// Данная лицензия подходит для программы "applicationName"
        /// </summary>
        /// <param name="applicationName"></param>
        /// <returns></returns>
        public bool IsCompatible(String applicationName)
        {
            // applicationName may list several names separated by '|'. Each is trimmed and
            // compared ignoring case, so "Server | Client" matches an Application of "client".
            foreach (string s in applicationName.Split('|'))
            {
                string name = s.Trim();
                if (String.Compare(Application, name, true) == 0)
                    return true;
            }
            return false;
        }

        public bool Expired
        {
            get
            {
                // Compares against the local current time; a license with no end date never
                // expires.
                return EndDate.HasValue && EndDate < DateTime.Now;
            }
        }
	}
	#endregion Licensing  info

    /// <summary>
    /// Информация о разрешённом устройстве.
    /// </summary>
    public class DeviceLicInfo : Expandable
    {
        /// <param name="deviceId">Серийный номер устройства</param>
        /// <param name="banned"></param>
        public DeviceLicInfo(string deviceId, bool banned)
        {
            this.DeviceId = deviceId;
            this.Banned = banned;
        }

        string deviceId;
        /// <summary>
        /// Серийный номер, для проверки
        /// </summary>
        public string DeviceId
        {
            get { return deviceId; }
            private set { deviceId = value; }
        }
        bool banned;
        public bool Banned
        {
            get { return banned; }
            private set { banned = value; }
        }


        public bool GetBoolField(string fieldName, bool deflt)
        {
            // Returns deflt when the stored field is null; otherwise converts it through
            // Convertion.ToBoolean.
            object val = this.GetField(fieldName);
            if (val == null)
                return deflt;
            return Convertion.ToBoolean(val);
        }

        public bool GetBoolField(string fieldName)
        {
            // Absent or null fields read as false.
            return GetBoolField(fieldName, false);
        }
    }
}
