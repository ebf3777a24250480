/*
 * Finds license XML files in the server's licenses folder and reads the terminals each one covers.
 * GetCurrentLicense gets the folders from GetLicensePaths and loads each matching file into a
 * licenseInformation object. For each file, LicenseManager.GetLicensingInfo supplies the license
 * and GetLicensedDevices parses its terminal list. getInformationAboutAddedLicense loads files the
 * same way to build a report for the user. Load failures are logged, and the static
 * licenseWithError list makes sure each failing path is logged only once per process.
 * LicenseProblem provides a fixed table of problem texts with a status and a numeric code.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.XPath;
using System.Windows.Forms;
using System.Xml;

using Alnotor.Warehouse;
using Alnotor.Licensing;
using Alnotor.DataCollection.Xml;

namespace LicenseManagerProgram
{
    /// <summary>
    /// Holds one license file's path, its parsed licensing data and its terminals; the static
    /// members do the loading.
    /// </summary>
    public class licenseInformation
    {
        /// <summary>
        /// Builds a folder path under the common application data folder and creates the folder if
        /// it is missing, so callers get a directory that exists.
        /// </summary>
        static private string GetDriverAppDataLicenseFolder()
        {
            string localAppData = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
                @"Alnotor\Driver1C\Лицензии терминалов");
            if (!Directory.Exists(localAppData))
                Directory.CreateDirectory(localAppData);
            return localAppData;
        }

        /// <summary>
        /// Returns a two-slot array with only the first slot filled; the second stays null, which
        /// is why GetCurrentLicense skips null entries.
        /// </summary>
        public static string[] GetLicensePaths()
        {
            string[] licPath = new string[2];

            String path = System.AppDomain.CurrentDomain.SetupInformation.ApplicationBase;
            // The first GetDirectoryName drops the trailing separator and the second drops the
            // program's own folder. For example, "C:\App\Manager\" gives "C:\App", so the license
            // folder is "C:\App\Server\Licenses\".
            String applicationRoot = Path.GetDirectoryName(Path.GetDirectoryName(path));
            licPath[0] = Path.Combine(applicationRoot, @"Server\Licenses\");
            return licPath;
        }

        /// <summary>
        /// Returns null for a null or empty array. Otherwise the header is singular or plural by
        /// the array's length, so entries that are null or fail to load still count toward it. Each
        /// loaded file then adds its path and its device IDs.
        /// </summary>
        public static string getInformationAboutAddedLicense(string[] addedLicense) 
        {
            string informationAboutAddedLic = "";
            if (addedLicense != null && addedLicense.Length > 0)
            {
                if (addedLicense.Length == 1)
                    informationAboutAddedLic = "Файл лицензии успешно добавлен. Теперь можно удалить временный файл.\r\n";
                else
                    informationAboutAddedLic = "Файлы лицензий успешно добавлены. Теперь можно удалить временные файлы.\r\n";

                informationAboutAddedLic += "Добавленные лицензии:\r\n";

                licenseInformation licInformation;
                foreach (string curlic in addedLicense)
                {
                    // Null entries are skipped silently and add nothing to the text.
                    if (curlic != null)
                    {
                        try
                        {
                            licInformation = new licenseInformation();

                            licInformation.licencePath = curlic;
                            licInformation.licenceInformation = LicenseManager.GetLicensingInfo(curlic);
                            licInformation.deviceInformation = GetLicensedDevices(curlic, licInformation.licenceInformation.Application);
                            // The file's heading is appended before its devices are read, so an
                            // exception after this point leaves the heading in the text with no
                            // device lines under it.
                            informationAboutAddedLic += "Лицензия: \"" + curlic + "\"" + "\r\n    Терминалы:" + "\r\n";
                            if (licInformation.deviceInformation.Count > 0)
                            {
                                foreach (DeviceInfo deviceWithLicense in licInformation.deviceInformation)
                                {
                                    // Each device ID goes on its own line with a leading space.
                                    informationAboutAddedLic += " "+deviceWithLicense.DeviceId + "\r\n";
                                }
                            }
                            else
                                informationAboutAddedLic += "Данные о терминах не обнаружены в лицензии.";
                            
                        }
                        catch (Exception e)
                        {
                            // Перехватывавем ошибку в случае, если один из файлов лицензий битый
                            Alnotor.Log.Write("Произошла ошибка при добавлении лицензии: " + curlic + "\r\n" + e.Message);
                        }
                    }
                }
            }
            else
                informationAboutAddedLic = null;
            return informationAboutAddedLic;
        }

        /// <summary>
        /// Returns every license that loads from the configured folders; files that fail to load
        /// are left out instead of stopping the scan.
        /// </summary>
        public static List<licenseInformation> GetCurrentLicense()
        {
            List<licenseInformation> currentlicense = new List<licenseInformation>();
            string[] licPath = GetLicensePaths();
            licenseInformation curlicense;
            foreach (string path in licPath)
            {
                if (path != null)
                {
                    // A missing licenses folder is treated as a bad install: the message box
                    // blocks until closed, then the process ends with exit code 0.
                    if (!Directory.Exists(path))
                    {
                        DialogResult dR = MessageBox.Show("Менеджер лицензий установлен неверно. Работа приложения будет завершена.", "" , MessageBoxButtons.OK, MessageBoxIcon.Error);
                        System.Environment.Exit(0);
                    }

                    // Only files whose names match lic*.xml are read; other files in the folder
                    // are ignored.
                    string[] curLicenseFiles = Directory.GetFiles(path, "lic*.xml");

                    foreach (string lic in curLicenseFiles)
                    {
                        // Зоной ответственности LicenseManager-а является чтение файлов с именем "lic*.xml". Если битый - хана, читаем дальше.
                        // (доверяем администратору портала - не прописывать лишних лицензий в папку :) )
                        try
                        {
                            curlicense = new licenseInformation();
                            curlicense.licencePath = lic;
                            curlicense.licenceInformation = LicenseManager.GetLicensingInfo(lic);
                            curlicense.deviceInformation = GetLicensedDevices(lic, curlicense.licenceInformation.Application);
                            currentlicense.Add(curlicense);
                        }
                        catch (Exception e)
                        {
                            // Find returns null when the path was not seen before. Because
                            // licenseWithError is static, a broken file is logged on its first
                            // failure only, even across repeated calls.
                            string checkExceptionLicense = licenseWithError.Find(curlic => curlic == lic);
                            if (checkExceptionLicense == null || checkExceptionLicense == "")
                            {
                                licenseWithError.Add(lic);
                                Alnotor.Log.Write(e.Message);
                            }
                        }
                    }
                }
            }
            
            return currentlicense;
        }

        /// <summary>
        /// Parses the license's LicenseData as XML and builds one DeviceInfo per distinct terminal
        /// ID. Returns null when the data is not valid XML, and an empty collection when there is
        /// no Terminals element.
        /// </summary>
        public static Alnotor.Warehouse.DeviceInfoCollection GetLicensedDevices(string licFile, string productName)
        {
            DeviceInfoCollection result = new DeviceInfoCollection();
            LicensingInfo licInfo = null;

            licInfo = LicenseManager.GetLicensingInfo(licFile);

            {
                XmlDocument document = new XmlDocument();
                // With no resolver, external references such as DTDs are not fetched while
                // loading.
                document.XmlResolver = null;
                try
                {
                    document.LoadXml(licInfo.LicenseData);
                }
                catch (Exception)
                {
                    // Leave xmlDocument undefined
                    return null;
                }

                // Ищем список терминалов и обрабатываем
                XmlNode terminalsNode = document.DocumentElement.SelectSingleNode("descendant::Terminals");
                // SelectSingleNode with the descendant axis takes only the first Terminals element
                // found anywhere under the root.
                if (terminalsNode != null)
                {
                    foreach (XmlElement terminalNode in terminalsNode.ChildNodes)
                    {
                        // The name comparison ignores case, so "terminal" and "TERMINAL" also
                        // match.
                        if (String.Compare(terminalNode.LocalName, "Terminal", true) == 0)
                        {

                            // Terminals whose text is empty or whitespace have no ID and are
                            // skipped.
                            if (string.IsNullOrEmpty(terminalNode.InnerText.Trim()))
                            {
                                continue;
                            }

                            // Ищем в результирующей коллекции
                            string deviceName = terminalNode.InnerText.Trim();

                            // Entries with the same trimmed ID share one DeviceInfo. For example,
                            // two Terminal elements with text "A" give one device "A" that
                            // receives the attributes of both.
                            DeviceInfo deviceInfo = (DeviceInfo)result.FindByDeviceId(deviceName);
                            bool needAdd = false;
                            // Не нашли такого - создаем заново
                            if (deviceInfo == null)
                            {
                                // если нету в конечном списке - добавляем
                                deviceInfo = new DeviceInfo();
                                deviceInfo.DeviceId = deviceName;
                                needAdd = true;
                            }

                            // читаем параметры 
                            foreach (XmlAttribute attr in terminalNode.Attributes)
                            {
                                // если имя существующее, а там значение пустое - оставляем пустое.... так не должно быть, но все же
                                if (!String.IsNullOrEmpty(attr.Value))
                                {
                                    // "true" or "false" in any case become Boolean values (for
                                    // example, "TRUE" becomes true); any other non-empty value is
                                    // stored as a string.
                                    if (attr.Value.ToLower() == "true" || attr.Value.ToLower() == "false")
                                        deviceInfo.SetField(attr.Name, Boolean.Parse(attr.Value));
                                    else
                                        deviceInfo.SetField(attr.Name, attr.Value);
                                }
                            }

                            // Only newly created devices are added, so a repeated ID is not listed
                            // twice.
                            if (needAdd)
                            {
                                result.Add(deviceInfo);
                            }
                        }
                    }
                }
            }

            return result;
        }
        public licenseInformation() { }
        public LicensingInfo licenceInformation;
        /// <summary>
        /// May be null when GetLicensedDevices could not parse the license data.
        /// </summary>
        public DeviceInfoCollection deviceInformation;
        public string licencePath;

        /// <summary>
        /// Shared by all calls and kept for the life of the process; it holds the paths that
        /// already failed to load.
        /// </summary>
        static public List<string> licenseWithError = new List<string>();
    }

    /// <summary>
    /// One possible license problem: its text, a severity status and a numeric code.
    /// </summary>
    public class LicenseProblem
    {
        public string description; // Описание
        public int status; // 1 - Все в порядке... 2 - предупреждение 3 - ошибка
        public int code; // код проблемы

        public LicenseProblem(string description, int status, int code)
        {
            this.description = description;
            this.status = status;
            this.code = code;
        }

        /// <summary>
        /// Builds a new list on each call with ten entries whose codes run 0 to 9 in order, so each
        /// entry's code equals its index. Only statuses 2 and 3 appear.
        /// </summary>
        public static List<LicenseProblem> Generaterules()
        {
            return new List<LicenseProblem>() {
                new LicenseProblem("Лицензия от другого продукта", 3, 0),
                new LicenseProblem("Данный терминал имеет несколько лицензий. Перейдите в расширенный для просмотра подробной информации.", 2, 1),
                new LicenseProblem("Данный терминал забанен", 3,  2),
                new LicenseProblem("Обнаружена лицензия от другого продукта", 2, 3),
                new LicenseProblem("Срок действия лицензии истек", 3, 4),
                new LicenseProblem("Терминал не лицензирован", 3, 5),
                new LicenseProblem("Лицензия не подтверждена сервером терминалов", 3, 6),
                new LicenseProblem("Данный терминал не подключен к серверу", 2,  7),
                new LicenseProblem("Произошла ошибка при проверке лицензии. Корректная работа не гарантируется", 3,  8),
                new LicenseProblem("изменяемый текст, для ошибки по эксэпшену", 3,  9)
            };
        }
    }
}
