/*
 * Drives the welcome window's setup button through the search for installed versions, the version
 * dialog and the choice of base. It checks the message boxes and the command line that
 * OneCStub.exe writes to the file named by ONEC_STUB_LOG. Register writes the registry keys for
 * the chosen versions 81, 82 and 83, the launcher config that locates the common folder, and the
 * driver's install path. RunSetup opens MainForm, clicks the button and sends Setup1CForm to one
 * handler and every other dialog to the other. Launched and NothingLaunched wait on the log,
 * because a launch runs in a separate process.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using Welcome;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The 1C setup through the welcome window, with the 1C stand-in registered by its own script.
    /// </summary>
    public class WelcomeTests
    {
        static readonly string bin = AppDomain.CurrentDomain.BaseDirectory;
        /// <summary>
        /// A single log path serves the whole class, inside a folder created once.
        /// </summary>
        static readonly string launches = Path.Combine(Temp.NewFolder(), "launches.txt");
        /// <summary>
        /// The InstalledLocation line of this file is where the executable's path is taken from.
        /// </summary>
        static readonly string launcherConfig = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "1C", "1CEStart", "1CEStart.cfg");
        static readonly string bases = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "1C", "1Cv81", "ibases.v8i");
        readonly string driver = Temp.NewFolder();

        public WelcomeTests()
        {
            // Each test clears the log and the bases list, so launches and bases left by earlier
            // tests do not count.
            Environment.SetEnvironmentVariable("ONEC_STUB_LOG", launches);
            File.Delete(launches);
            Directory.CreateDirectory(Path.GetDirectoryName(bases));
            File.Delete(bases);
        }

        /// <summary>
        /// Registers the 1C stand-in in this process (Mono keeps the registry it has read in
        /// memory) the way the code looks for platforms and the driver, as stubs/OneC/register.csx
        /// does from the shell.
        /// </summary>
        static void Register(string versions, string driverPath)
        {
            // Versions found in the string get ProgID and CLSID keys pointing at OneCStub.exe, and
            // the others are deleted, so "82 83" registers exactly those two. Contains is a
            // substring test on the whole string.
            foreach (string v in new[] { "81", "82", "83" })
            {
                Registry.ClassesRoot.DeleteSubKeyTree("V" + v + ".Application", false);
                if (versions.Contains(v))
                {
                    Registry.SetValue("HKEY_CLASSES_ROOT\\V" + v + ".Application\\CLSID", "", "{TEST-" + v + "}");
                    Registry.SetValue("HKEY_CLASSES_ROOT\\CLSID\\{TEST-" + v + "}\\LocalServer32", "", Path.Combine(bin, "OneCStub.exe"));
                }
            }
            Directory.CreateDirectory(Path.Combine(bin, "common"));
            // The executable is copied as common/1cestart.exe, the path built from
            // InstalledLocation, and the copy overwrites any earlier one.
            File.Copy(Path.Combine(bin, "OneCStub.exe"), Path.Combine(bin, "common", "1cestart.exe"), true);
            Directory.CreateDirectory(Path.GetDirectoryName(launcherConfig));
            // The trailing slash is trimmed from bin, because the program joins its own separator
            // before common.
            File.WriteAllText(launcherConfig, "InstalledLocation=" + bin.TrimEnd('/') + "\n");
            Registry.LocalMachine.DeleteSubKeyTree("SOFTWARE\\Alnotor Soft\\Driver1C WiFi", false);
            // An empty driverPath leaves no install path, which is the case the missing-driver
            // test relies on.
            if (driverPath != "")
                Registry.SetValue("HKEY_LOCAL_MACHINE\\SOFTWARE\\Alnotor Soft\\Driver1C WiFi", "Install Path", driverPath);
        }

        /// <summary>
        /// Clicks the welcome window's button; the setup dialog and the base choice, when they
        /// open, go to the handlers. Returns the message boxes' texts.
        /// </summary>
        static List<string> RunSetup(Action<Setup1CForm> setup = null, Action<Form> choice = null)
        {
            List<string> messages = null;
            Ui.Run(() =>
            {
                using (MainForm form = new MainForm())
                {
                    form.Show();
                    messages = Ui.Answering(() => Ui.Click(form, "btnSetup1C_Click"), other: dialog =>
                    {
                        // A dialog that has no handler throws, so an unexpected window fails the
                        // test instead of blocking it.
                        if (dialog is Setup1CForm && setup != null)
                            setup((Setup1CForm)dialog);
                        else if (!(dialog is Setup1CForm) && choice != null)
                            choice(dialog);
                        else
                            throw new InvalidOperationException("Unexpected dialog " + dialog.Text);
                        // A launch that did not happen leaves the setup dialog open.
                        if (dialog is Setup1CForm && dialog.Visible)
                            dialog.DialogResult = DialogResult.Cancel;
                    });
                }
            });
            return messages;
        }

        static string Launched()
        {
            // Polls up to 150 times at 100 ms, 15 s in all, for the log to appear, then waits 200
            // ms more so the writer has finished before the file is read.
            for (int i = 0; i < 150 && !File.Exists(launches); i++)
                Thread.Sleep(100);
            Thread.Sleep(200);
            return File.ReadAllText(launches);
        }

        static void NothingLaunched()
        {
            // Waits one second so a launch already under way can write the log, then checks that
            // no log exists.
            Thread.Sleep(1000);
            Assert.False(File.Exists(launches));
        }

        [Fact]
        public void NoPlatformGivesTheNotFoundMessageAndNoDialog()
        {
            Register("", driver);
            // With no version registered, a single not-found message appears and no dialog opens.
            Assert.Equal(new[] { "Не найдено установленных версий «1С:Предприятия»!" }, RunSetup());
            NothingLaunched();
        }

        [Fact]
        public void SinglePlatformIsLaunchedWithoutTheDialog()
        {
            Register("83", driver);
            // With exactly one version the launch happens at once, without the dialog and without
            // messages.
            Assert.Empty(RunSetup());
            string line = Launched();
            Assert.Contains("1cestart.exe enterprise", line);
            // The /execute argument joins the driver folder, the processing folder and the file
            // for 8.2 and 8.3.
            Assert.Contains("/execute" + Path.Combine(driver, "Обработки для 1С", "(8.2, 8.3) Автоматическая настройка.epf"), line);
            Assert.Contains("Wi-Fi|/usr/share/Alnotor", line);
        }

        [Fact]
        public void SeveralPlatformsAreOfferedAndTheChosenOneIsLaunched()
        {
            Register("82 83", driver);
            bool[] enabled = null;
            Assert.Empty(RunSetup(setup: dialog =>
            {
                // The button states are read while the dialog is open; 8.1 is not registered, so
                // its button is disabled.
                enabled = new[] { "btn1C81", "btn1C82", "btn1C83" }.Select(name => ((Button)Ui.Get(dialog, name)).Enabled).ToArray();
                Ui.Click(dialog, "btn1C82_Click");
            }));
            Assert.Equal(new[] { false, true, true }, enabled);
            Assert.Contains("1cestart.exe enterprise", Launched());
        }

        [Fact]
        public void Version81LaunchesTheChosenBase()
        {
            Register("81 83", driver);
            Action<Setup1CForm> click81 = dialog => Ui.Click(dialog, "btn1C81_Click");

            // For 8.1 with no bases file, one message reports that no bases are registered, and
            // nothing runs.
            Assert.Equal(new[] { "Не найдено зарегистрированных баз в 1С 8.1" }, RunSetup(click81));
            NothingLaunched();

            File.WriteAllText(bases, "[Accounting]\nConnect=File=\"/bases/acc\";\n[Trade]\nConnect=Srvr=\"srv1\";Ref=\"trade\";\n");
            // Cancelling the choice of base launches nothing.
            RunSetup(click81, choice: bases => bases.DialogResult = DialogResult.Cancel);
            NothingLaunched();

            List<string> offered = new List<string>();
            RunSetup(click81, choice: choice =>
            {
                ListView list = (ListView)Ui.Get(choice, "basesList");
                offered.AddRange(list.Items.Cast<ListViewItem>().Select(item => item.Text));
                // Selecting the second base, Trade, yields a server argument /s followed by server
                // and Ref joined by a backslash.
                list.Items[1].Selected = true;
                choice.DialogResult = DialogResult.OK;
            });
            Assert.Equal(new[] { "Accounting", "Trade" }, offered);
            string line = Launched();
            Assert.Contains("OneCStub.exe enterprise /ssrv1\\trade \"/execute", line);
            Assert.Contains("(8.1) Автоматическая настройка.epf", line);

            File.Delete(launches);
            // With a single base no choice dialog opens, and the file base is passed as /f with
            // its path.
            File.WriteAllText(bases, "[Accounting]\nConnect=File=\"/bases/acc\";\n");
            RunSetup(click81);
            Assert.Contains("OneCStub.exe enterprise /f/bases/acc \"/execute", Launched());
        }

        [Fact]
        public void MissingExecutableOrDriverFolderIsReported()
        {
            // Without the driver's install path the setup stops before anything else with one
            // message.
            Register("83", "");
            Assert.Equal(new[] { "Не найден путь по которому установлен драйвер" }, RunSetup());

            Register("83", driver);
            File.Delete(launcherConfig);
            // Without the launcher config no executable can be found for 8.3, and nothing is
            // launched.
            Assert.Equal(new[] { "Не найдет исполняемый файл 1С 8.3" }, RunSetup());
            NothingLaunched();
        }

        [Fact]
        public void DocumentationLinksOpenAnExistingDocPath()
        {
            Ui.Run(() =>
            {
                using (Setup1CForm form = new Setup1CForm())
                {
                    form.DocPath = Path.Combine(driver, "missing.pdf");
                    Ui.Call(form, "driverDocLabel_LinkClicked", form, null);
                    // The document path does not exist, so nothing is opened.
                    NothingLaunched();
                    // The stand-in as the document: opening it through the shell runs it.
                    form.DocPath = Path.Combine(bin, "OneCStub.exe");
                    Ui.Call(form, "driverDocLabel_LinkClicked", form, null);
                    Assert.Contains("OneCStub.exe", Launched());
                }
            });
        }

        [Fact]
        public void BasesListReadsFileAndServerLines()
        {
            // The bases list mixes odd lines: a Connect before any section, an unclosed section
            // header, an unclosed quote, a server line without Ref, and one line with both File
            // and Srvr.
            File.WriteAllText(bases, "Connect=File=\"/early\";\n[Base A]\nConnect=File=\"/bases/a\";\n[Broken\nConnect=Srvr=\"srv\";Ref=\"b\";\n" +
                "Connect=File=\"/bad\n[C]\nConnect=Srvr=\"only\";\nConnect=File=\"/f\";Srvr=\"s\";Ref=\"r\";\n");
            List<OneCBase> list = null;
            Ui.Run(() => { using (Setup1CForm form = new Setup1CForm()) list = (List<OneCBase>)Ui.Call(form, "GetBasesList", bases); });

            // The early line has a null name. The unclosed header renames nothing, so srv\b keeps
            // "Base A". The unclosed quote and the Ref-less server line give no entry, and File
            // wins on the mixed line.
            Assert.Equal(new[] { null, "Base A", "Base A", "C" }, list.Select(b => b.Name));
            Assert.Equal(new[] { "/early", "/bases/a", "srv\\b", "/f" }, list.Select(b => b.Path));
            Assert.Equal(new[] { false, false, true, false }, list.Select(b => b.IsServer));
        }

        [Fact]
        public void LauncherConfigNamesTheExecutable()
        {
            string cfg = Path.Combine(Temp.NewFolder(), "1CEStart.cfg");
            // Only the first InstalledLocation counts. A file without that line, or no file at
            // all, gives null.
            File.WriteAllText(cfg, "DefaultVersion=8.3\nInstalledLocation=/opt/1cv8\nInstalledLocation=/other\n");
            Ui.Run(() =>
            {
                using (Setup1CForm form = new Setup1CForm())
                {
                    Assert.Equal("/opt/1cv8/common\\1cestart.exe", Ui.Call(form, "FindExecutable", cfg));
                    File.WriteAllText(cfg, "DefaultVersion=8.3\n");
                    Assert.Null(Ui.Call(form, "FindExecutable", cfg));
                    Assert.Null(Ui.Call(form, "FindExecutable", cfg + ".missing"));
                }
            });
        }
    }
}
