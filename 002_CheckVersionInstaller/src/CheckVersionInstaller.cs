/*
 * Runs before an MSI installation and stops it when the version list offers a newer release or
 * when services from an earlier install are still registered. OnBeforeInstall first calls
 * CheckNewVersion, which downloads an XML version list to the temp folder. It returns the newer
 * version string for the entry whose id matches checkId, or an empty string. If a newer version is
 * returned and the user answers Yes, a browser is started at downloadPath and an InstallException
 * aborts setup. Otherwise CheckOldServices throws an InstallException if either service name is
 * registered, and any other exception is only shown in a message box.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Configuration.Install;
using System.Diagnostics;
using System.Net;
using System.ServiceProcess;
using System.IO;
using System.Windows.Forms;
using System.Xml;

namespace CheckVersionInstaller
{
    [RunInstaller(true)]
    public partial class CheckVersionInstaller : Installer
    {
        /// <summary>
        /// Compared exactly with ServiceName in CheckOldServices, and a match on either name stops
        /// installation.
        /// </summary>
        private string printServiceName = "1C driver print server";
        private string mainServiceName = "1C driver server";
        /// <summary>
        /// Matched against the id attribute of ObjectVersion elements; when empty, the update
        /// prompt is skipped.
        /// </summary>
        private string checkId = "Driver1CWiFi.msi";
        /// <summary>
        /// Parsed with System.Version for each matching entry; if parsing fails, the entry is
        /// skipped and no update is ever offered.
        /// </summary>
        private string version = "2.7.1.2";
        private string downloadPath = "http://www.alnotor.example/downloads/Driver1CWiFi.msi";

        public CheckVersionInstaller()
        {
            InitializeComponent();
        }

        protected override void OnBeforeInstall(IDictionary savedState)
        {
            try
            {
                // An empty result means no update: no matching entry, a version that is not newer,
                // or a failed download or parse.
                string newVersion = CheckNewVersion();
                if (checkId != "" && !string.IsNullOrEmpty(newVersion))
                {
                    DialogResult dialogResult = MessageBox.Show(
                        String.Format(
                            "На сайте обнаружена новая версия программы {0}. Прервать текущую установку ({1}) и скачать новую версию?",
                            newVersion, version), "Проверка наличия новой версии", MessageBoxButtons.YesNo,
                        MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);

                    if (dialogResult == DialogResult.Yes)
                    {
                        try
                        {
                            // A start failure is swallowed, so the installation is aborted below
                            // whether or not the browser opened.
                            ProcessStartInfo startInfo = new ProcessStartInfo("IExplore.exe", downloadPath);
                            Process.Start(startInfo);
                            startInfo = null;
                        }
                        catch
                        {
                        }
                        throw new InstallException("Вы выбрали загрузку новой версии. Текущая установка прервана. Запуск новой версии на установку необходимо сделать вручную, после закрытия текущей установки.");
                    }
                }
                CheckOldServices();
            }
            catch (InstallException)
            {
                // Rethrown so the installer aborts; other exceptions only show a message, and
                // base.OnBeforeInstall still runs.
                throw;
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message + " " + e.StackTrace);
            }
            base.OnBeforeInstall(savedState);
        }

        private void CheckOldServices()
        {
            ServiceController[] services = null;
            try
            {
                services = ServiceController.GetServices();
            }
            catch 
            {
                // If the service list cannot be read, the check is skipped and installation
                // proceeds.
                return; //Some problems with security. 
            }

            if (services == null) return;
            // The first matching service throws, so only one of the two names is ever reported.
            foreach (ServiceController sc in services)
            {
                if(sc.ServiceName == mainServiceName)
                    throw new InstallException(
                        ("Обнаружен зарегистрированный сервис " + mainServiceName +
                         ". Возможно Вы не удалили старую версию или требуется перезагрузка компьютера для ее полного удаления."));
                if(sc.ServiceName == printServiceName)
                    throw new InstallException(
                        ("Обнаружен зарегистрированный сервис " + printServiceName +
                         ". Возможно Вы не удалили старую версию или требуется перезагрузка компьютера для ее полного удаления!"));
            }
        }

        public override void Install(IDictionary stateSaver)
        {
            base.Install(stateSaver);
        }

        private string CheckNewVersion()
        {
            // The fixed name in the temp folder means each run overwrites the previous download.
            string fileName = Path.Combine(Path.GetTempPath(), "alnotor_versions.xml");
            try
            {
                using (WebClient myWebClient = new WebClient())
                    myWebClient.DownloadFile("http://alnotor.example/ru/data/versions.xml", fileName);

                XmlDocument doc = new XmlDataDocument();
                // With a null resolver, Load does not fetch external DTDs or entities referenced
                // by the downloaded file.
                doc.XmlResolver = null;
                doc.Load(fileName);
                // Only direct children of the root are examined, and the first ObjectVersion with
                // a matching id and a parsable version decides the result.
                foreach (XmlNode node in doc.DocumentElement.ChildNodes)
                {
                    if (node.Name != "ObjectVersion")
                        continue;
                    XmlAttribute idAttr = node.Attributes["id"];
                    if (idAttr == null || idAttr.Value != checkId)
                        continue;
                    XmlAttribute verAttr = node.Attributes["version"];
                    if (verAttr == null || verAttr.Value == null)
                        continue;
                    try
                    {
                        Version vXml = new Version(verAttr.Value);
                        Version vCurr = new Version(version);
                        if (vCurr < vXml)
                            return verAttr.Value;
                        return "";
                    }
                    catch
                    {
                        continue;
                    }
                }
            }
            catch(Exception)
            {
                // Any network, file or XML error counts as no update.
                return "";
            }
            return "";
        }
    }
}
