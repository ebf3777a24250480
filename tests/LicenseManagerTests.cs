/*
 * Exercises the licence manager window and its record helpers against a freshly built
 * Server/Licenses folder and a server config whose port is the WebSite fixture's. Before each test
 * the constructor resets the folder to one unsigned licence file, writes the device list the site
 * serves and turns server lookup on. Window tests open MainForm inside Ui.Run, read licenseList
 * columns and answer message boxes and dialogs through Ui.Answering. Record tests reach private
 * static methods of License, and a public one of FileManager, by reflection. Being in the WebSite
 * collection keeps these tests from running in parallel with other tests of that collection.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using LicenseManagerProgram;
using Xunit;
using LicenseRecord = LicenseManagerProgram.License;

namespace Tests
{
    /// <summary>
    /// The licence manager laid out as installed, two levels above the program (here the tests'
    /// folder): Server/Licenses and the server's config, whose port leads to the web stand-in.
    /// </summary>
    [Collection("WebSite")]
    public class LicenseManagerTests : IDisposable
    {
        /// <summary>
        /// When BaseDirectory ends in a separator, the inner GetDirectoryName only strips it and
        /// the outer one climbs one level: /repo/tests/bin/ gives /repo/tests/bin, then
        /// /repo/tests.
        /// </summary>
        static readonly string root = Path.GetDirectoryName(Path.GetDirectoryName(AppDomain.CurrentDomain.BaseDirectory));
        static readonly string licenses = Path.Combine(root, "Server", "Licenses");
        /// <summary>
        /// ServerPort rewrites this whole file with only the serverPort key, so each test decides
        /// which port the program talks to.
        /// </summary>
        static readonly string serverConfig = Path.Combine(root, "Server", "Alnotor.MobileSMARTS.Server.exe.config");

        /// <summary>
        /// xUnit builds a new instance for every test, so each test starts from the same files;
        /// deleting the folder first removes licences an earlier test added, such as lic_new.xml.
        /// </summary>
        public LicenseManagerTests()
        {
            if (Directory.Exists(licenses))
                Directory.Delete(licenses, true);
            Directory.CreateDirectory(licenses);
            // The licence names terminal T1 but carries no signature element, so the check rejects
            // it; the tests expect it to be missing from the list and its name to appear in the
            // log.
            File.WriteAllText(Path.Combine(licenses, "lic_unsigned.xml"), "<License><Object Id=\"License\"><license><application Value=\"1С Драйвер ТСД Wi-Fi\"/>" +
                "<licenseData><Terminals><Terminal>T1</Terminal></Terminals></licenseData></license></Object></License>");
            ServerPort(WebSite.Port);
            // The site's device list: T1 marked licensed and T2 with rdpEnabled, the two rows that
            // every window test expects in this order.
            File.WriteAllText(WebSite.DevicesFile, "T1 licensed=true\nT2 rdpEnabled=true\n");
            // The flag is static and so shared by all tests; it is set both here and in Dispose,
            // so a test that clears it cannot pass the change on to the next one.
            LicenseRecord.getTerminalsFromServer = true;
        }

        public void Dispose()
        {
            LicenseRecord.getTerminalsFromServer = true;
        }

        static void ServerPort(int port)
        {
            // A port with nothing listening on it, such as 1 in the no-server test, makes the
            // program's server call fail.
            File.WriteAllText(serverConfig, "<configuration><appSettings><add key=\"serverPort\" value=\"" + port + "\"/></appSettings></configuration>");
        }

        static List<string> Column(MainForm form, int column)
        {
            // Returns the text of one subitem per row, in list order. Column 1 holds the terminal
            // id, and Select relies on that.
            return ((ListView)Ui.Get(form, "licenseList")).Items.Cast<ListViewItem>().Select(item => item.SubItems[column].Text).ToList();
        }

        static void Select(MainForm form, string terminalId)
        {
            ListView list = (ListView)Ui.Get(form, "licenseList");
            // First throws when no row has the id, so the test fails at the selection itself
            // rather than at a later assertion.
            list.Items.Cast<ListViewItem>().First(item => item.SubItems[1].Text == terminalId).Selected = true;
            // The handler is called explicitly, so problemsBox holds the selected row's problems
            // before the assertions read it.
            Ui.Call(form, "licenseList_SelectedIndexChanged", list, EventArgs.Empty);
        }

        static MainForm Open()
        {
            MainForm form = null;
            // Ui.Answering returns the texts of the message boxes raised while the form is built;
            // an empty list means loading raised none.
            Assert.Empty(Ui.Answering(() => form = new MainForm()));
            form.Show();
            return form;
        }

        [Fact]
        public void SimpleListShowsTheServersTerminalsWithTheirProblems()
        {
            Ui.Run(() =>
            {
                using (MainForm form = Open())
                {
                    // The unsigned licence file fails the check and is left out.
                    Assert.Equal(new[] { "T1", "T2" }, Column(form, 1));
                    Assert.Equal(new[] { "Демо режим", "Демо режим" }, Column(form, 4));
                    Assert.Equal(new[] { "Нет", "Нет" }, Column(form, 5));
                    Select(form, "T2");
                    // problemsBox shows each problem on its own line. The expected text is written
                    // with CRLF and then rebuilt with the platform newline, so the comparison
                    // holds on any OS.
                    Assert.Equal("Терминал не лицензирован\r\nДанный терминал не подключен к серверу".Replace("\r\n", Environment.NewLine), ((TextBox)Ui.Get(form, "problemsBox")).Text);
                    // The rejected licence file must be named in the program's log.
                    Assert.Contains("lic_unsigned.xml", File.ReadAllText(Alnotor.Log.FileName));
                }
            });
        }

        [Fact]
        public void ExtendedListShowsTheProductColumn()
        {
            Ui.Run(() =>
            {
                using (MainForm form = Open())
                {
                    ((CheckBox)Ui.Get(form, "extendedMode")).Checked = true;
                    // After extendedMode is ticked the list has nine columns and column 2 is the
                    // product; both rows show the same value there.
                    ListView list = (ListView)Ui.Get(form, "licenseList");
                    Assert.Equal("Продукт", list.Columns[2].Text);
                    Assert.Equal(9, list.Columns.Count);
                    Assert.Equal(new[] { "T1", "T2" }, Column(form, 1));
                    Assert.Equal(new[] { "Нет", "Нет" }, Column(form, 2));
                }
            });
        }

        /// <summary>
        /// Picks the file in the open-file dialog and confirms it.
        /// </summary>
        static Action<Form> Pick(string file)
        {
            // The returned handler is given the open-file dialog by Ui.Answering and acts on it as
            // a user would.
            return dialog =>
            {
                // The editable file-name combo box sits inside nested containers, so it is found
                // by walking every descendant control rather than the dialog's direct children.
                Control box = Controls(dialog).OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown);
                box.Text = file;
                ((Button)dialog.AcceptButton).PerformClick();
            };
        }

        /// <summary>
        /// Depth-first walk: each child is yielded before its own descendants, recursively, down to
        /// the leaves.
        /// </summary>
        static IEnumerable<Control> Controls(Control parent)
        {
            foreach (Control child in parent.Controls)
            {
                yield return child;
                foreach (Control grandChild in Controls(child))
                    yield return grandChild;
            }
        }

        [Fact]
        public void AddedLicenceFilesAreCopiedAndReported()
        {
            string source = Temp.NewFolder();
            // The two copies hold the same content and differ only in name, so the second add
            // tests the lic prefix rule alone.
            File.Copy(Path.Combine(licenses, "lic_unsigned.xml"), Path.Combine(source, "lic_new.xml"));
            File.Copy(Path.Combine(licenses, "lic_unsigned.xml"), Path.Combine(source, "new.xml"));
            Ui.Run(() =>
            {
                using (MainForm form = Open())
                {
                    // addButton opens the file dialog, Pick answers it with lic_new.xml, and the
                    // single message that follows lists the added licences.
                    List<string> messages = Ui.Answering(() => Ui.Click(form, "addButton_Click"), other: Pick(Path.Combine(source, "lic_new.xml")));
                    Assert.True(File.Exists(Path.Combine(licenses, "lic_new.xml")));
                    Assert.Contains("Добавленные лицензии:", Assert.Single(messages));

                    // new.xml lacks the lic prefix, so it is refused with a single message and not
                    // copied into the folder.
                    messages = Ui.Answering(() => Ui.Click(form, "addButton_Click"), other: Pick(Path.Combine(source, "new.xml")));
                    Assert.Contains("Название должно начинаться на \"lic\"", Assert.Single(messages));
                    Assert.False(File.Exists(Path.Combine(licenses, "new.xml")));
                }
            });
        }

        [Fact]
        public void DeleteSaysThereIsNoFileForAServerTerminal()
        {
            Ui.Run(() =>
            {
                using (MainForm form = Open())
                {
                    // T1's row comes from the server. The unsigned file was rejected, so the row
                    // has no licence file and delete leaves that file in place.
                    Select(form, "T1");
                    Assert.Equal(new[] { "У выбранной строки нет файла лицензии." }, Ui.Answering(() => Ui.Click(form, "deleteButton_Click")));
                    Assert.True(File.Exists(Path.Combine(licenses, "lic_unsigned.xml")));
                }
            });
        }

        [Fact]
        public void GetLicenceTellsTheUserWhenTheSiteRefuses()
        {
            Ui.Run(() =>
            {
                using (MainForm form = Open())
                {
                    List<string> offered = new List<string>();
                    // The handler records the terminal ids offered, selects the second one (T2)
                    // and closes the dialog; the failure message for T2 shows that a request was
                    // still made.
                    List<string> messages = Ui.Answering(() => Ui.Click(form, "getButton_Click"), other: dialog =>
                    {
                        ListView list = (ListView)Ui.Get(dialog, "terminalList");
                        offered.AddRange(list.Items.Cast<ListViewItem>().Select(item => item.Text));
                        list.Items[1].Selected = true;
                        dialog.Close();
                    });
                    Assert.Equal(new[] { "T1", "T2" }, offered);
                    Assert.StartsWith("Не удалось получить лицензию для терминала T2.", Assert.Single(messages));
                    Assert.Contains("Не удалось получить лицензию для терминала T2.", File.ReadAllText(Alnotor.Log.FileName));
                    // The site refuses T2, so one message starting with the failure text appears,
                    // the same text is logged, and the folder still holds only the original file.
                    Assert.Equal(new[] { "lic_unsigned.xml" }, Directory.GetFiles(licenses).Select(Path.GetFileName));
                }
            });
        }

        [Fact]
        public void WithoutTheServerTheErrorIsShownOnceAndTheFilesAloneAreListed()
        {
            // Nothing listens on port 1, so every call to the server fails.
            ServerPort(1);
            Ui.Run(() =>
            {
                MainForm form = null;
                // The error appears while the form is being built and names the service URL made
                // from the configured port.
                List<string> messages = Ui.Answering(() => form = new MainForm());
                Assert.Contains("http://localhost:1/DataStorage.asmx", Assert.Single(messages));
                Assert.Empty(Column(form, 1));
                // Switching to extended mode must not repeat the connection error: it is shown
                // only once.
                Assert.Empty(Ui.Answering(() => ((CheckBox)Ui.Get(form, "extendedMode")).Checked = true));
                // The form is assigned inside the lambda, so no using block can wrap its
                // construction, and it is disposed by hand.
                form.Dispose();
            });
        }

        /// <summary>
        /// A null endDate makes an undated record whose endDate is DateTime.MaxValue; every record
        /// is built with an empty second argument and 1 as the third for LicensingInfo.
        /// </summary>
        static LicenseRecord Record(string id, string application, DateTime? endDate, bool banned = false, bool rdp = false)
        {
            return new LicenseRecord
            {
                terminalId = id, license = new Alnotor.Licensing.LicensingInfo(application, "", 1), isDated = endDate.HasValue,
                endDate = endDate ?? DateTime.MaxValue, banned = banned, rdpEnabled = rdp, licencePath = "/lic.xml"
            };
        }

        static List<LicenseRecord> Combine(params LicenseRecord[] records)
        {
            // The private static merge method is called through reflection with the records copied
            // into a new list.
            return (List<LicenseRecord>)typeof(LicenseRecord).GetMethod("CombineLicenseForOneId", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static)
                .Invoke(null, new object[] { records.ToList() });
        }

        [Fact]
        public void SeveralLicencesOfOneIdMergeIntoOne()
        {
            const string wifi = "1С Драйвер ТСД Wi-Fi";
            DateTime later = DateTime.Today.AddDays(30);
            // Two Wi-Fi licences and one of another product for T merge into one record. It keeps
            // the later end date (30 days over 5) and the RDP flag, is not banned, and has only
            // problem code 1.
            LicenseRecord merged = Assert.Single(Combine(Record("T", wifi, DateTime.Today.AddDays(5)), Record("T", wifi, later, rdp: true), Record("T", "Другой", null)));
            Assert.Equal(later, merged.endDate);
            Assert.True(merged.rdpEnabled);
            Assert.False(merged.banned);
            Assert.Equal(new[] { 1 }, merged.problems.Select(p => p.code));

            // Only banned or expired Wi-Fi licences: the ban and the expiry are kept as problems.
            merged = Assert.Single(Combine(Record("T", wifi, DateTime.Today.AddDays(-5)), Record("T", wifi, later, banned: true)));
            Assert.True(merged.banned);
            // The ban survives the merge and is recorded as problem code 2.
            Assert.Contains(2, merged.problems.Select(p => p.code));

            // With no Wi-Fi licence among them, the records of the id give no merged record at
            // all.
            Assert.Empty(Combine(Record("T", "Другой", null), Record("T", "Третий", null)));

            // A lone expired Wi-Fi licence beside another product's is taken once.
            merged = Assert.Single(Combine(Record("T", wifi, DateTime.Today.AddDays(-5)), Record("T", "Другой", null)));
            // The expired Wi-Fi licence yields problem codes in the order 4 then 1.
            Assert.Equal(new[] { 4, 1 }, merged.problems.Select(p => p.code));
        }

        static ListViewItem Row(LicenseRecord record)
        {
            // The private method gets a one-record list, a null second argument and a fresh
            // ListView, and returns one row per record.
            object[] args = { new List<LicenseRecord> { record }, null, new ListView() };
            ListViewItem row = ((List<ListViewItem>)typeof(LicenseRecord).GetMethod("GetListsItemsForSimpleMode", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static)
                .Invoke(null, args)).Single();
            // Each record stores the hash of its row so the row can be found again later; the two
            // must match.
            Assert.Equal(row.GetHashCode(), record.HashForSearch);
            return row;
        }

        [Fact]
        public void RowStateAndColourFollowTheRecord()
        {
            ListViewItem row = Row(Record("T", "x", DateTime.Today.AddDays(1)));
            // An end date in the future gives state "ОК" with dark-green text. A past date gives
            // the expired text, and an undated record shows "постоянная" in column 2.
            Assert.Equal("ОК", row.SubItems[4].Text);
            Assert.Equal(Color.DarkGreen, row.ForeColor);
            Assert.Equal("Кончился период", Row(Record("T", "x", DateTime.Today.AddDays(-1))).SubItems[4].Text);
            Assert.Equal("постоянная", Row(Record("T", "x", null)).SubItems[2].Text);

            row = Row(Record("T", "x", null, banned: true));
            Assert.Equal("Забанен", row.SubItems[4].Text);
            // A banned record shows "Забанен" on a pink background.
            Assert.Equal(Color.Pink, row.BackColor);

            LicenseRecord demo = Record("T", "x", DateTime.Today.AddDays(1), rdp: true);
            // TryAddProblem returns null when the rule is already present, so adding rule 5 a
            // second time adds nothing.
            demo.TryAddProblem(LicenseProblem.Generaterules()[5]);
            Assert.Null(demo.TryAddProblem(LicenseProblem.Generaterules()[5]));
            // With rule 5 the row shows demo mode, column 3 reads "4" and the row uses image 3.
            row = Row(demo);
            Assert.Equal("Демо режим", row.SubItems[4].Text);
            Assert.Equal("4", row.SubItems[3].Text);
            Assert.Equal(3, row.ImageIndex);
        }

        [Fact]
        public void LibraryCheckRefusalsBecomeProblems()
        {
            LicenseRecord withFile = Record("T", "x", null);
            // withFile points at the unsigned file, which the library refuses, giving one problem
            // with status 3. withoutFile's path is "Нет", so it is not checked and gains no
            // problem.
            withFile.licencePath = Path.Combine(licenses, "lic_unsigned.xml");
            LicenseRecord withoutFile = Record("U", "x", null);
            withoutFile.licencePath = "Нет";

            List<LicenseRecord> checkedRecords = LicenseRecord.CheckWithNewLicenseManager(new List<LicenseRecord> { withFile, withoutFile });
            LicenseProblem problem = Assert.Single(checkedRecords[0].problems);
            Assert.Equal(3, problem.status);
            Assert.Contains("Не найдена лицензия для терминала 'T'", problem.description);
            Assert.Empty(checkedRecords[1].problems);
        }

        [Fact]
        public void LicenceFileNamesFromTheSite()
        {
            // Names follow license_<product>-<id>.xml; a 45-character id is cut to its first 40
            // characters.
            Assert.Equal("license_P-T1.xml", FileManagerCall("GetNameForLicense", "T1", "P"));
            Assert.Equal("license_P-" + new string('x', 40) + ".xml", FileManagerCall("GetNameForLicense", new string('x', 45), "P"));
        }

        static object FileManagerCall(string method, params object[] args)
        {
            // FileManager is looked up by name in the program's assembly, and the public static
            // method is invoked with the given arguments.
            return typeof(MainForm).Assembly.GetType("LicenseManagerProgram.FileManager").GetMethod(method).Invoke(null, args);
        }
    }
}
