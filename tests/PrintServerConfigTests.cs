/*
 * Drives the print server's settings window, with service scripts kept in a temporary folder whose
 * path goes into SERVICE_MANAGER_DIR. A test makes the service exist by writing a file under its
 * default name in that folder. It then starts, restarts and stops the service through the form's
 * button handlers and checks the status label, the buttons and the ServiceController status. A
 * restart must change the contents of .run/<service name>. The config beside the program is
 * deleted before and after each test, and Dispose stops every running service so none outlives its
 * test.
 */
using System;
using System.IO;
using System.ServiceProcess;
using System.Windows.Forms;
using Alnotor.Warehouse.Server;
using Xunit;

namespace Tests
{
    public class PrintServerConfigTests : IDisposable
    {
        /// <summary>
        /// Each instance, and so each test, gets its own empty services folder.
        /// </summary>
        readonly string services = Temp.NewFolder();
        readonly string configFile = Path.Combine(Application.StartupPath, "Alnotor.PrintServer.exe.config");

        public PrintServerConfigTests()
        {
            // The variable is set before any form is built, so the service lookups made while the
            // form loads see this folder.
            Environment.SetEnvironmentVariable("SERVICE_MANAGER_DIR", services);
            File.Delete(configFile);
        }

        public void Dispose()
        {
            // Every running service reported is stopped, not only the print server.
            foreach (ServiceController service in ServiceController.GetServices())
                if (service.Status == ServiceControllerStatus.Running)
                    service.Stop();
            File.Delete(configFile);
        }

        static ServiceController PrintService()
        {
            // Returns null when no service of that name exists.
            return Array.Find(ServiceController.GetServices(), s => s.ServiceName == ConfigForm.DefaultServiceName);
        }

        static string Pid(string services)
        {
            // The file under .run for the service; the tests only compare its contents before and
            // after a restart.
            return File.ReadAllText(Path.Combine(services, ".run", ConfigForm.DefaultServiceName));
        }

        static string Status(ConfigForm form)
        {
            return ((Label)Ui.Get(form, "statusLabel")).Text;
        }

        static bool Enabled(ConfigForm form, string button)
        {
            return ((Button)Ui.Get(form, button)).Enabled;
        }

        [Fact]
        public void WithoutTheServiceNothingCanBeDone()
        {
            Ui.Run(() =>
            {
                using (ConfigForm form = new ConfigForm())
                {
                    // Without a script file the service is not found: the status says so, the link
                    // reads "неизвестно", and all four buttons are disabled.
                    Assert.Equal("Не найден", Status(form));
                    Assert.Equal("неизвестно", ((LinkLabel)Ui.Get(form, "linkServerInfo")).Text);
                    foreach (string button in new[] { "startButton", "stopButton", "restartButton", "optbutton" })
                        Assert.False(Enabled(form, button));
                }
            });
        }

        [Fact]
        public void StartStopAndRestartTheService()
        {
            // The script only sleeps, so the service stays running while the test acts on it.
            File.WriteAllText(Path.Combine(services, ConfigForm.DefaultServiceName), "sleep 100");
            Ui.Run(() =>
            {
                using (ConfigForm form = new ConfigForm())
                {
                    Assert.Equal("Выключен", Status(form));
                    // With no config file the link shows port 9410.
                    Assert.Matches(@"^http://[\w.]+:9410/DataStorage\.asmx$", ((LinkLabel)Ui.Get(form, "linkServerInfo")).Text);
                    Assert.True(Enabled(form, "startButton"));
                    Assert.False(Enabled(form, "stopButton"));

                    Ui.Click(form, "startButton_Click");
                    Assert.Equal("Включен", Status(form));
                    Assert.Equal(ServiceControllerStatus.Running, PrintService().Status);
                    // While the service runs, stop and restart are enabled and start is not.
                    Assert.True(Enabled(form, "stopButton") && Enabled(form, "restartButton") && !Enabled(form, "startButton"));

                    string pid = Pid(services);
                    Ui.Click(form, "restartButton_Click");
                    Assert.Equal("Включен", Status(form));
                    Assert.NotEqual(pid, Pid(services));

                    Ui.Click(form, "stopButton_Click");
                    Assert.Equal("Выключен", Status(form));
                    Assert.Equal(ServiceControllerStatus.Stopped, PrintService().Status);

                    // The page opens through the shell; where the shell program is absent nothing fails.
                    Ui.Call(form, "linkServerInfo_LinkClicked", form, null);
                }
            });
        }

        [Fact]
        public void SaveChecksThePortAndRestartsARunningService()
        {
            File.WriteAllText(Path.Combine(services, ConfigForm.DefaultServiceName), "sleep 100");
            // The config holds a comment and an extra element; a save must keep both and change
            // only serverPort's value.
            File.WriteAllText(configFile, "<configuration><appSettings><!-- port --><add key=\"serverPort\" value=\"9411\"/></appSettings><other/></configuration>");
            Ui.Run(() =>
            {
                using (ConfigForm form = new ConfigForm())
                {
                    TextBox portBox = (TextBox)Ui.Get(form, "portBox");
                    Assert.Equal("9411", portBox.Text);
                    portBox.Text = "port";
                    // Every box is answered Yes. A non-numeric port gives the confirmation, then
                    // the port error, then the save failure, and the file keeps 9411.
                    Assert.Equal(new[] { "Сохранение настроек потребует перезапуска сервера. Продолжить?", "Неверно задан порт сервера.", "Не удалось сохранить настройки." },
                        Ui.Answering(() => Ui.Click(form, "button1_Click"), DialogResult.Yes));
                    Assert.Contains("9411", File.ReadAllText(configFile));

                    Ui.Click(form, "startButton_Click");
                    string pid = Pid(services);
                    portBox.Text = "9500";
                    // A valid port gives only the confirmation. The running service is then
                    // restarted with a new pid, and the link shows the new port.
                    Assert.Single(Ui.Answering(() => Ui.Click(form, "button1_Click"), DialogResult.Yes));
                    Assert.Contains("key=\"serverPort\" value=\"9500\"", File.ReadAllText(configFile));
                    Assert.Contains("<other", File.ReadAllText(configFile));
                    Assert.Contains("<!-- port -->", File.ReadAllText(configFile));
                    Assert.Equal("Включен", Status(form));
                    Assert.NotEqual(pid, Pid(services));
                    Assert.Matches(@"^http://[\w.]+:9500/DataStorage\.asmx$", ((LinkLabel)Ui.Get(form, "linkServerInfo")).Text);

                    // Answering No saves nothing.
                    portBox.Text = "9600";
                    // The confirmation is answered No, so the file keeps 9500.
                    Ui.Answering(() => Ui.Click(form, "button1_Click"), DialogResult.No);
                    Assert.Contains("9500", File.ReadAllText(configFile));
                }
            });
        }

        [Fact]
        public void TrayIconTogglesTheWindow()
        {
            Ui.Run(() =>
            {
                using (ConfigForm form = new ConfigForm())
                {
                    // The form is never shown, so it starts hidden; each click flips Visible,
                    // first to true and then back to false.
                    Ui.Call(form, "notifyIcon_Click", form, EventArgs.Empty);
                    Assert.True(form.Visible);
                    Ui.Call(form, "notifyIcon_Click", form, EventArgs.Empty);
                    Assert.False(form.Visible);
                }
            });
        }
    }
}
