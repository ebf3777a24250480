using System;
using System.Collections;
using System.Configuration.Install;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace Tests
{
    [Collection("WebSite")]
    public class InstallerTests
    {
        /// <summary>
        /// One service folder serves the whole class. The constructor points SERVICE_MANAGER_DIR at
        /// it before every test, because xUnit builds a new instance for each test.
        /// </summary>
        static readonly string services = Temp.NewFolder();

        public InstallerTests()
        {
            Environment.SetEnvironmentVariable("SERVICE_MANAGER_DIR", services);
        }

        /// <summary>
        /// Raises OnBeforeInstall the way the host does, answering its question with answer.
        /// </summary>
        static Exception BeforeInstall(DialogResult answer, out System.Collections.Generic.List<string> messages)
        {
            Exception error = null;
            System.Collections.Generic.List<string> texts = null;
            // Ui.Run puts the whole call on the STA thread, where Answering's timer can see the
            // modal boxes. The exception is caught inside the action, so the message texts still
            // come back alongside it.
            Ui.Run(() => texts = Ui.Answering(() =>
            {
                Installer installer = (Installer)Activator.CreateInstance(typeof(CheckVersionInstaller.CheckVersionInstaller));
                try { Ui.Call(installer, "OnBeforeInstall", new Hashtable()); }
                catch (Exception e) { error = e; }
            }, answer));
            messages = texts;
            return error;
        }

        static void PublishVersion(string version)
        {
            Directory.CreateDirectory(Path.Combine(WebSite.Folder, "ru", "data"));
            File.WriteAllText(Path.Combine(WebSite.Folder, "ru", "data", "versions.xml"),
                "<Versions><ObjectVersion id=\"Other.msi\" version=\"9.0\"/><ObjectVersion id=\"Driver1CWiFi.msi\" version=\"" + version + "\"/></Versions>");
        }

        static void Register(string service, bool registered)
        {
            string file = Path.Combine(services, service);
            if (registered) File.WriteAllText(file, "sleep 100"); else File.Delete(file);
        }

        [Fact]
        public void NewerVersionOnTheSiteStopsTheInstallWhenTheUserChoosesToDownload()
        {
            PublishVersion("2.8.0.0");
            System.Collections.Generic.List<string> messages;
            // Yes stops the install after the single box that names the newer version. No lets the
            // install continue after the same box.
            Assert.IsType<InstallException>(BeforeInstall(DialogResult.Yes, out messages));
            Assert.Contains("2.8.0.0", Assert.Single(messages));

            Assert.Null(BeforeInstall(DialogResult.No, out messages));
            Assert.Single(messages);
        }

        [Theory]
        [InlineData("1C driver server")]
        [InlineData("1C driver print server")]
        public void RegisteredOldServiceRefusesTheInstall(string service)
        {
            PublishVersion("2.7.1.2");
            Register(service, true);
            try
            {
                System.Collections.Generic.List<string> messages;
                // A registered old service refuses the install through the exception's message
                // alone, before any question is asked.
                InstallException refusal = Assert.IsType<InstallException>(BeforeInstall(DialogResult.Yes, out messages));
                Assert.Contains(service, refusal.Message);
                Assert.Empty(messages);
            }
            finally
            {
                Register(service, false);
            }
        }

        [Fact]
        public void SameOrOlderVersionAndNoOldServiceLetsTheInstallThrough()
        {
            // A service with another name stays registered, which shows that only the two named
            // services block the install.
            Register("Other service", true);
            foreach (string version in new[] { "2.7.1.2", "2.6" })
            {
                PublishVersion(version);
                System.Collections.Generic.List<string> messages;
                Assert.Null(BeforeInstall(DialogResult.Yes, out messages));
                Assert.Empty(messages);
            }
        }
    }
}
