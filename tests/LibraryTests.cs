using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Alnotor.DataCollection.Xml;
using Alnotor.Licensing;
using Alnotor.Warehouse;
using Special.Configuration;
using Xunit;

namespace Tests
{
    public class LibraryTests
    {
        /// <summary>
        /// The application name is compared with a licence's application value. The unsigned file
        /// below carries the same name, so its refusal comes from the signature, not from the name.
        /// </summary>
        const string Product = "1С Драйвер ТСД Wi-Fi";

        /// <summary>
        /// A licence file as the vendor writes it, but not signed with the vendor's key.
        /// </summary>
        static string UnsignedLicenseFolder(string fileName = "lic_test.xml")
        {
            string folder = Temp.NewFolder();
            // The text has the layout of a licence but no signature element. Reading it on its own
            // therefore fails the signature check, as the next tests show.
            File.WriteAllText(Path.Combine(folder, fileName),
                "<License><Object Id=\"License\"><license><application Value=\"" + Product + "\"/><licenseData><Terminals><Terminal>T1</Terminal></Terminals></licenseData></license></Object></License>");
            return folder;
        }

        [Fact]
        public void CheckLicenseRefusesInOrder()
        {
            string missing = Path.Combine(Temp.NewFolder(), "none");
            // The first four calls pass a folder that does not exist, yet the first three fail on
            // the terminal id. The failing ids are an empty one and two ids that are each refused
            // with their own message, one of them padded with spaces. Only a valid id reaches the
            // folder check.
            Assert.Contains("идентификатор терминала", Assert.Throws<LicensingException>(() => LicenseManager.CheckLicense(missing, "", Product)).Message);
            Assert.Contains("заблокированных", Assert.Throws<LicensingException>(() => LicenseManager.CheckLicense(missing, "00479000d17608010431-b1011b491e4a", Product)).Message);
            Assert.Contains("Opticon", Assert.Throws<LicensingException>(() => LicenseManager.CheckLicense(missing, " 43004500480054000000-00 ", Product)).Message);
            Assert.Contains("Ни одна папка", Assert.Throws<LicensingException>(() => LicenseManager.CheckLicense(missing, "T1", Product)).Message);
            // An existing but empty folder gets past the folder check. With no licence naming T1,
            // the call throws MissingDeviceIdException rather than a plain LicensingException.
            Assert.Contains("демо-режиме", Assert.Throws<MissingDeviceIdException>(() => LicenseManager.CheckLicense(Temp.NewFolder(), "T1", Product)).Message);

            // The unsigned file fails the signature check, is logged and left out: T1 is not found.
            MissingDeviceIdException notFound = Assert.Throws<MissingDeviceIdException>(() => LicenseManager.CheckLicense(new[] { missing, UnsignedLicenseFolder() }, "T1", Product));
            // The exception carries the id that was sought, and its message names the file that
            // was skipped.
            Assert.Equal("T1", notFound.TerminalId);
            Assert.Contains("lic_test.xml", notFound.Message);
        }

        [Fact]
        public void UnsignedLicenseFilesGiveNoLicensedDevices()
        {
            string folder = UnsignedLicenseFolder();
            string file = Path.Combine(folder, "lic_test.xml");
            // Reading the file directly surfaces the signature failure as the inner exception. The
            // listing methods below skip the file instead and return empty.
            Assert.IsType<System.Security.Cryptography.CryptographicException>(Assert.Throws<LicensingException>(() => LicenseManager.GetLicensingInfo(file)).InnerException);
            Assert.Empty(LicenseManager.GetLicensedDevices(folder, Product));
            Assert.Empty(LicenseManager.GetAllLicensingInfo(folder, Product));
            Assert.Contains("Подходящая лицензия не найдена", Assert.Throws<LicensingException>(() => LicenseManager.CheckCommonLicense(new[] { folder }, Product)).Message);
            // CheckCommonLicense gives a different message for an empty folder than for a folder
            // whose only file was rejected.
            Assert.Contains("Не найдено ни одного файла", Assert.Throws<LicensingException>(() => LicenseManager.CheckCommonLicense(new[] { Temp.NewFolder() }, Product)).Message);

            string missing = Path.Combine(folder, "none");
            // A missing folder is an error for all three methods, unlike a folder that is empty or
            // holds only rejected files.
            Assert.Throws<LicensingException>(() => LicenseManager.GetLicensedDevices(missing, Product));
            Assert.Throws<LicensingException>(() => LicenseManager.GetAllLicensingInfo(missing, Product));
            Assert.Throws<LicensingException>(() => LicenseManager.CheckCommonLicense(new[] { missing }, Product));

            // No licence file beside the program.
            Assert.False(LicenseManager.MainLicenseExists());
            // With no main licence, the old-platform reader throws instead of returning an empty
            // result.
            Assert.Throws<LicensingException>(() => LicenseManager.GetMainLicenseInfoForOldPlatform());
        }

        [Fact]
        public void LicensingInfoReadsItsLicenceData()
        {
            // Terminal texts are trimmed, so ' T1 ' is found as T1. The blank Terminal is dropped
            // and the Other element is ignored, leaving T1 and T2. T2's banned="TRUE" counts as
            // banned despite the capitals, which keeps T2 out of GetSupportedDevices.
            LicensingInfo info = new LicensingInfo("Alpha", "", "<Data><EndDate>05.03.2030</EndDate><Company>ACME</Company><Terminals>" +
                "<Terminal rdpEnabled=\"true\"> T1 </Terminal><Terminal banned=\"TRUE\">T2</Terminal><Terminal> </Terminal><Other>T3</Other></Terminals></Data>");

            // EndDate is read day first: 05.03.2030 gives 5 March 2030, which lies in the future,
            // so the licence is not expired.
            Assert.Equal(new DateTime(2030, 3, 5), info.EndDate);
            Assert.False(info.Expired);
            Assert.Equal("ACME", info.CompanyName);
            Assert.True(info.GetDeviceLicInfo("T1").GetBoolField("rdpEnabled"));
            // An attribute the terminal does not carry reads as false.
            Assert.False(info.GetDeviceLicInfo("T1").GetBoolField("autoExchange"));
            Assert.True(info.GetDeviceLicInfo("T2").Banned);
            Assert.Null(info.GetDeviceLicInfo("T3"));
            Assert.Equal(new[] { "T1", "T2" }, info.GetAllDevices().Select(d => d.DeviceId));
            Assert.Equal("T1", Assert.Single(info.GetSupportedDevices()).DeviceId);

            // Each name of the '|'-separated list is trimmed and compared ignoring case.
            // 'Alphabet' does not match Alpha, so the comparison is by whole name, not by prefix.
            Assert.True(info.IsCompatible("Beta | alpha"));
            Assert.False(info.IsCompatible("Beta|Alphabet"));

            // An end date in the past makes the licence expired, and a missing EndDate element
            // leaves the date null.
            Assert.True(new LicensingInfo("Alpha", "", "<Data><EndDate>01.01.2000</EndDate></Data>").Expired);
            Assert.Null(new LicensingInfo("Alpha", "", "<Data/>").EndDate);
        }

        [Fact]
        public void CollectionsKeepKeysUnique()
        {
            // The collection is keyed by DeviceId with case-sensitive lookup, so 't1' finds
            // nothing. A duplicate id or a null item throws ArgumentException, while FindByUserId
            // returns every device of a user.
            DeviceInfoCollection devices = new DeviceInfoCollection();
            DeviceInfo first = new DeviceInfo { DeviceId = "T1", UserId = "U" };
            devices.Add(first);
            devices.Add(new DeviceInfo { DeviceId = "T2", UserId = "U" });
            Assert.Throws<ArgumentException>(() => devices.Add(new DeviceInfo { DeviceId = "T1" }));
            Assert.Throws<ArgumentException>(() => devices.Add(null));
            Assert.Same(first, devices.FindByDeviceId("T1"));
            Assert.Null(devices.FindByDeviceId("t1"));
            Assert.Equal(2, devices.FindByUserId("U").Count);

            // fields is taken before the calls below and still shows their effect, so Fields
            // returns the same live collection. Setting a name twice replaces its value.
            // DeviceName is a built-in property and does not enter Fields, which leaves a single
            // entry.
            FieldValueCollection fields = first.Fields;
            first.SetField("licensed", true);
            first.SetField("licensed", false);
            first.SetField("DeviceName", "Name");
            Assert.Single(fields);
            Assert.Equal(false, first.GetField("licensed"));
            Assert.Equal("Name", first.DeviceName);
            // A NotFoundObject value keeps the key present but reads back as null. Add still
            // refuses the key that is already taken.
            fields["note"] = new NotFoundObject("x");
            Assert.True(fields.Contains("note"));
            Assert.Null(fields["note"]);
            Assert.Throws<ArgumentException>(() => fields.Add("note", 1));
            // FieldValue compares by name and value, and a null value is unequal to "1".
            Assert.Equal(new FieldValue("a", "1"), new FieldValue("a", "1"));
            Assert.NotEqual(new FieldValue("a", "1"), new FieldValue("a", null));

            // A string converts to a built-in property's type.
            first.SetField("LastInfoTime", "2030-03-05T10:00:00");
            Assert.Equal(new DateTime(2030, 3, 5, 10, 0, 0), first.LastInfoTime);
        }

        [Fact]
        public void ThreadSafeCollectionReleasesItsLockAndFailsOnTimeout()
        {
            DeviceInfoCollection devices = new DeviceInfoCollection();
            // Each round adds a device, leaves a foreach early with break, and then removes the
            // first device from another task. If the enumeration kept its reader lock after break,
            // that Remove would wait for ever and the ten-second Wait below would fail.
            Task work = Task.Run(() =>
            {
                for (int i = 0; i < 3; i++)
                {
                    devices.Add(new DeviceInfo { DeviceId = "T" + i });
                    foreach (DeviceInfo device in devices)
                        if (device.DeviceId == "T0")
                            break;
                    Task.Run(() => devices.Remove(devices[0])).Wait();
                }
            });
            Assert.True(work.Wait(10000), "a writer waits for a reader lock that foreach did not release");
            Assert.Empty(devices);

            // A writer lock that times out fails the insert and leaves the list alone.
            System.Reflection.FieldInfo timeout = typeof(Lock).GetField("_nLockTimeout", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static);
            timeout.SetValue(null, 100);
            try
            {
                // The thread takes the writer lock and ends without releasing it, so the lock
                // stays held. Insert then waits out the 100 ms and fails with the
                // ApplicationException that ReaderWriterLock throws on a timeout.
                System.Threading.Thread writer = new System.Threading.Thread(() => devices.Locker.AcquireWriterLock(-1));
                writer.Start();
                writer.Join();
                Assert.Throws<ApplicationException>(() => devices.Insert(0, new DeviceInfo { DeviceId = "T9" }));
                Assert.Empty(devices);
            }
            finally
            {
                timeout.SetValue(null, -1);
            }
        }

        /// <summary>
        /// Writes the object through ISerializable and builds a new one from what was written, as a formatter does.
        /// </summary>
        static T RoundTrip<T>(T value)
        {
            System.Runtime.Serialization.SerializationInfo info = new System.Runtime.Serialization.SerializationInfo(typeof(T), new System.Runtime.Serialization.FormatterConverter());
            System.Runtime.Serialization.StreamingContext context = new System.Runtime.Serialization.StreamingContext();
            ((System.Runtime.Serialization.ISerializable)value).GetObjectData(info, context);
            // The serialization constructor is non-public, hence the binding flags. The same
            // SerializationInfo goes straight back in, with no stream in between.
            return (T)Activator.CreateInstance(typeof(T), System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance, null, new object[] { info, context }, null);
        }

        [Fact]
        public void FieldsSurviveSerialization()
        {
            FieldValueCollection values = new FieldValueCollection();
            values.Add("count", 5);
            FieldValueCollection restored = RoundTrip(values);
            // The collection is restored, and then the FieldValue found in it is round-tripped
            // again, so both types must carry the boxed Int32 5 through.
            Assert.Equal(5, RoundTrip(restored.FindByFieldName("count")).Value);

            FieldInfoCollection infos = new FieldInfoCollection();
            infos.Add(new FieldInfo { FieldName = "weight", FieldType = TypeCode.Decimal, ValueTemplate = "0.000" });
            // The collection is round-tripped, its single FieldInfo is taken and round-tripped
            // too, and then its name, type code and template are checked.
            FieldInfo info = RoundTrip(Assert.Single(RoundTrip(infos)));
            Assert.Equal("weight", info.FieldName);
            Assert.Equal(TypeCode.Decimal, info.FieldType);
            Assert.Equal("0.000", info.ValueTemplate);
        }

        [Fact]
        public void ConfigurationFileKeepsEverySectionWhenSaving()
        {
            string file = Path.Combine(Temp.NewFolder(), "app.config");
            // The file mixes comments, appSettings, a custom section, connectionStrings and
            // startup, so saving must keep every part it does not edit.
            File.WriteAllText(file, "<configuration><!-- server --><appSettings><!-- port --><add key=\"serverPort\" value=\"9400\"/></appSettings><!-- data -->" +
                "<other><add key=\"a\" value=\"1\"/></other><connectionStrings><add name=\"db\" connectionString=\"x\"/></connectionStrings>" +
                "<startup><supportedRuntime version=\"v4.0\"/></startup></configuration>");

            ConfigurationFile config = new ConfigurationFile(file);
            // AppSettings looks keys up ignoring case, and an absent key reads as an empty string
            // rather than null.
            Assert.Equal("9400", config.AppSettings["SERVERPORT"]);
            Assert.Equal("", config.AppSettings["missing"]);
            config.AppSettings["serverPort"] = "9500";
            ConfigurationFile.ConfigurationSettingsSection other = config.Sections.First(s => s.Name == "other");
            other["b"] = "2";
            config.SaveDocument();

            ConfigurationFile saved = new ConfigurationFile(file);
            // The saved text writes elements with a space before '/>', which is why the expected
            // strings take that form.
            foreach (string kept in new[] { "<!-- port -->", "<!-- data -->", "<add name=\"db\" connectionString=\"x\" />", "<supportedRuntime version=\"v4.0\" />" })
                Assert.Contains(kept, File.ReadAllText(file));
            Assert.Equal("9500", saved.AppSettings["serverPort"]);
            Assert.Equal("2", saved.Sections.First(s => s.Name == "other")["b"]);

            // A ConfigurationFile for a path that does not exist yet starts empty. Join copies in
            // sections from other files, here the edited custom section and the saved appSettings,
            // and saving then creates the file.
            ConfigurationFile merged = new ConfigurationFile(Path.Combine(Temp.NewFolder(), "new.config"));
            merged.Join(other);
            merged.Join(saved.AppSettings);
            merged.SaveDocument();
            Assert.Equal("9500", new ConfigurationFile(merged.FileName).AppSettings["serverPort"]);
            Assert.Equal("1", new ConfigurationFile(merged.FileName).Sections.First(s => s.Name == "other")["a"]);

            // A root element other than configuration is refused as soon as the file is opened.
            File.WriteAllText(file, "<settings/>");
            Assert.Throws<ArgumentException>(() => new ConfigurationFile(file));
        }

        [Fact]
        public void EncryptedInfoWrittenToTheRegistryIsReadBack()
        {
            // The key lies under the current user's hive. ReadEncryptedInfo returns what
            // WriteEncryptedInfo stored, and a value name that was never written reads back as
            // null.
            string key = "HKEY_CURRENT_USER\\Software\\AlnotorTests";
            LicenseManager.WriteEncryptedInfo(key, "licenseKey", "KEY-123");
            Assert.Equal("KEY-123", LicenseManager.ReadEncryptedInfo(key, "licenseKey"));
            Assert.Null(LicenseManager.ReadEncryptedInfo(key, "missing"));
        }

        [Fact]
        public void XmlSerializerRebuildsTheServersDevices()
        {
            object result = new XmlSerializer().Deserialize("<Object type=\"Alnotor.Warehouse.DeviceInfoCollection\">" +
                "<Item type=\"Alnotor.Warehouse.DeviceInfo\"><Value name=\"DeviceId\" type=\"System.String\">T1</Value>" +
                "<Value name=\"licensed\" type=\"System.Boolean\">true</Value><Value name=\"count\" type=\"System.Int32\">5</Value><Value name=\"empty\"/></Item>" +
                "<Item type=\"Alnotor.Warehouse.DeviceInfo\"><Value name=\"DeviceId\" type=\"System.String\">T2</Value></Item></Object>");

            DeviceInfoCollection devices = Assert.IsType<DeviceInfoCollection>(result);
            Assert.Equal(2, devices.Count);
            Assert.Equal(true, devices.FindByDeviceId("T1").GetField("licensed"));
            Assert.Equal(5, devices.FindByDeviceId("T1").GetField("count"));
            Assert.True(devices.FindByDeviceId("T1").Fields.Contains("empty"));
            // An unknown type name in the type attribute makes Deserialize throw XmlException.
            Assert.Throws<System.Xml.XmlException>(() => new XmlSerializer().Deserialize("<Object type=\"No.Such.Type\"/>"));
        }

        [Fact]
        public void NotFoundObjectUsesTheKeyWhenNoResourceHoldsIt()
        {
            // ToString does not return the 'x' passed in, but the fixed text asserted here.
            Assert.Equal("MobileSMARTS\\NotFoundObject.cs:23", new NotFoundObject("x").ToString());
        }
    }
}
