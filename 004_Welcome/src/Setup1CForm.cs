/*
 * Finds which 1C:Enterprise platforms (8.1, 8.2, 8.3) are registered as COM servers, enables a
 * button for each one found and launches the chosen platform with the driver's auto-setup
 * processing. Initialize must run before the form is shown: it probes the registry through
 * LoadCurrentPlatform and stores each found OneCInstance in its button's Tag, which the click
 * handlers later pass to Execute. Execute builds the 1C command line from several sources: for 8.1
 * an infobase picked from ibases.v8i (GetBasesList, Select1Cv81Base); for 8.2 and 8.3 the launcher
 * path read from 1CEStart.cfg (FindExecutable); and in every case the driver install folder from
 * HKLM (GetDriverBasePath). Both documentation links open the file in DocPath.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Collections.Generic;
using System.Windows.Forms;
using Microsoft.Win32;

namespace Welcome
{
    public partial class Setup1CForm : Form
    {
        public Setup1CForm()
        {
            // The designer leaves every platform button grey and disabled; only Initialize enables
            // the ones whose platform is found.
            InitializeComponent();
        }

        /// <summary>
        /// Находит установленную платформу 1С конкретной версии
        /// </summary>
        /// <param name="major"></param>
        /// <param name="minor"></param>
        private OneCInstance LoadCurrentPlatform(int major, int minor)
        {
            string path = "";
            // The version is joined without a dot, so 8 and 3 give "83" and the ProgID key probed
            // is "V83.Application\CLSID".
            string sNodeName = string.Format("{0}{1}", major, minor);
            RegistryKey subKey = null;
            RegistryKey kp = null;

            try
            {
                RegistryKey key = Registry.ClassesRoot;
                subKey = key.OpenSubKey("V" + sNodeName + ".Application\\CLSID");
                if (subKey != null)
                {
                    // The key's default value holds the class GUID used to find LocalServer32; if
                    // there is no default value, ToString throws and the catch turns that into an
                    // empty path.
                    string innerpath = subKey.GetValue("").ToString();
                    kp = key.OpenSubKey(string.Format("CLSID\\{0}\\LocalServer32", innerpath));
                    if (kp == null)
                    {
                        // Falls back to the 32-bit registration view when the class is not
                        // registered in the native view.
                        kp = key.OpenSubKey(string.Format("Wow6432Node\\CLSID\\{0}\\LocalServer32", innerpath));
                    }
                    if (kp != null)
                        path = kp.GetValue("").ToString();
                    // Only a value that is a bare path to an existing file counts; a value with
                    // quotes or switches fails File.Exists and is treated as not installed.
                    if (String.IsNullOrEmpty(path) || !File.Exists(path))
                        path = "";
                }
            }
            catch (Exception)
            {
                path = "";
            }
            finally
            {
                // The opened keys are closed on every path, including a value that throws.
                if (kp != null)
                    kp.Close();
                if (subKey != null)
                    subKey.Close();
            }

            // A null result is what Initialize reads as "platform not installed".
            if (string.IsNullOrEmpty(path) || !File.Exists(path))
                return null;

            // Execute switches only on Version.Minor, so 8.1 is recognised by Minor = 1.
            return new OneCInstance()
            {
                Version = new Version(major, minor),
                Path = path
            };
        }
        
        /// <summary>
        /// Нажата кнопка для запуска подключения драйвера в 1С 7.7
        /// </summary>
        private void btn1C77_Click(object sender, EventArgs e)
        {
            // Execute returns false for a null Tag, so a button without a found platform leaves
            // the form open; the form closes only after a launch.
            OneCInstance oneC = (OneCInstance)this.btn1C77.Tag;
            if (this.Execute(oneC))
            {
                this.Close();
            }
        }

        /// <summary>
        /// Нажата кнопка для запуска подключения драйвера в 1С 8.1
        /// </summary>
        private void btn1C81_Click(object sender, EventArgs e)
        {
            OneCInstance oneC = (OneCInstance)this.btn1C81.Tag;
            if (this.Execute(oneC))
            {
                this.Close();
            }
        }

        /// <summary>
        /// Нажата кнопка для запуска подключения драйвера в 1С 8.2
        /// </summary>
        private void btn1C82_Click(object sender, EventArgs e)
        {
            OneCInstance oneC = (OneCInstance)this.btn1C82.Tag;
            if (this.Execute(oneC))
            {
                this.Close();
            }
        }

        /// <summary>
        /// Нажата кнопка для запуска подключения драйвера в 1С 8.3
        /// </summary>
        private void btn1C83_Click(object sender, EventArgs e)
        {
            OneCInstance oneC = (OneCInstance)this.btn1C83.Tag;
            if (this.Execute(oneC))
            {
                this.Close();
            }
        }
        
        /// <summary>
        /// Подключает драйвер
        /// </summary>
        /// <param name="oneC"></param>
        private Boolean Execute(OneCInstance oneC)
        {
            // A null instance means no platform was stored for the button.
            if (oneC == null)
                return false;

            // The device name and the backups folder travel together in the /c parameter,
            // separated by '|'.
            string strDeviceName = "Wi-Fi";// имена устройств 
            // This is the subkey name under the vendor key where the driver's install path is
            // stored.
            string strKeyName = "Driver1C WiFi";

            string commonPath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
            string exePath = null;
            string scriptPath = null;
            OneCBase ibase = null;

            // Only the minor number is checked, so 8.2 and 8.3 share one branch, and an instance
            // with minor 7 would fall to default.
            switch (oneC.Version.Minor)
            {
                // 8.1
                case 1:
                    // 1C 8.1
                    exePath = oneC.Path;
                    // For 8.1 the executable is the registered COM server path found by
                    // LoadCurrentPlatform.
                    scriptPath = "(8.1) Автоматическая настройка.epf";

                    // 8.1 needs an explicit infobase; having none, or a cancelled selection,
                    // aborts without launching.
                    ibase = this.Select1Cv81Base();
                    if (ibase == null)
                        return false;
                    break;

                // 8.2 и 8.3
                case 2:
                case 3:
                    {
                        string cfgPath = Path.Combine(commonPath, "1C\\1CEStart\\1CEStart.cfg");
                        // For 8.2 and 8.3 the launcher comes from the shared 1CEStart.cfg rather
                        // than from oneC.Path. ibase stays null, so the command line carries no /s
                        // or /f.
                        exePath = this.FindExecutable(cfgPath);//ищем 1С

                        scriptPath = "(8.2, 8.3) Автоматическая настройка.epf";
                    }
                    break;

                default:
                    MessageBox.Show("Неизвестная версия 1С: " + oneC.Version, "Настройка 1С", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
            }

            // Covers both branches: a missing config, a missing InstalledLocation line or a
            // nonexistent launcher all stop here.
            if (string.IsNullOrEmpty(exePath) || !File.Exists(exePath))
            {
                //не нашли EXE
                MessageBox.Show("Не найдет исполняемый файл 1С " + oneC.Version, "Настройка 1С", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            //путь где установлен драйвер - тут лежат обработки
            string driverPath = GetDriverBasePath(strKeyName);
            // GetDriverBasePath returns null when the key is missing and an empty string when the
            // value is missing; both are rejected here.
            if (string.IsNullOrEmpty(driverPath))
            {
                //не нашли путь по которому установлен драйвер
                MessageBox.Show("Не найден путь по которому установлен драйвер", "Настройка 1С", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            string path = Path.Combine(driverPath, "Обработки для 1С");
            // For example, with install path D:\Drv this gives D:\Drv\Обработки для 1С\(8.2, 8.3)
            // Автоматическая настройка.epf.
            scriptPath = Path.Combine(path, scriptPath);

            //папка Alnotor
            string currentUserPath = Path.Combine(commonPath, "Alnotor");
            // Yields the Alnotor\Backups folder under the common application data folder; it is
            // passed to the processing after the '|'.
            currentUserPath = Path.Combine(currentUserPath, "Backups");

            //запускаем 1С
            //1c.exe enterprise /execute"scriptPath" /c"strDeviceName | commonPath"
            ProcessStartInfo psi = new ProcessStartInfo();
            psi.FileName = exePath;
            psi.Arguments = "enterprise ";

            // For 8.2/8.3 the arguments come out as enterprise /execute"<epf>"
            // /c"Wi-Fi|<backups>", and 1C itself asks which infobase to open.
            if (ibase == null)
            {
                //запускаем ТОЛЬКО подключение драйвера
                psi.Arguments += "/execute\"" + scriptPath + "\" " +
                                 "/c\"" + strDeviceName + "|" + currentUserPath + "\"";
            }
            else
            {
                //указываем целевую базу
                if (ibase.IsServer)
                {
                    // A server base is passed as "server\base" (built in GetBasesList), e.g.
                    // /s"srv1\acc"; a file base is passed as its folder, e.g. /f"C:\Bases\Acc".
                    psi.Arguments += "/s\"";
                }
                else
                {
                    psi.Arguments += "/f\"";
                }
                psi.Arguments += ibase.Path + "\" " +
                                 "/execute\"" + scriptPath + "\" " +
                                 "/c\"" + strDeviceName + "|" + currentUserPath + "\"";
            }

            // The returned process is not awaited; true means only that 1C was started, not that
            // the driver was configured.
            System.Diagnostics.Process p = System.Diagnostics.Process.Start(psi);
            return true;
        }

        /// <summary>
        /// Показывает выбор базы из собранного списка для 8.1
        /// </summary>
        /// <returns></returns>
        private OneCBase Select1Cv81Base()
        {
            string roamingPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            // The per-user roaming list of 8.1 infobases is the only source of bases for 8.1.
            string path = Path.Combine(roamingPath, "1C\\1Cv81\\ibases.v8i");

            //собираем базы в 1С
            List<OneCBase> list = this.GetBasesList(path);

            //просим выбрать
            switch (list.Count)
            {
                case 0:
                    //не найдено
                    MessageBox.Show("Не найдено зарегистрированных баз в 1С 8.1", "Настройка 1С", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return null;

                // A single base is used without asking the user.
                case 1:
                    //только одну показываем так
                    return list[0];

                default:
                    //выбираем из списка
                    Select1CBaseForm sel = new Select1CBaseForm(list);
                    // The dialog is disposed on both paths; SelectedBase is read before Dispose.
                    if (sel.ShowDialog() != DialogResult.OK)
                    {
                        sel.Dispose();
                        return null;
                    }
                    else
                    {
                        OneCBase ibase = sel.SelectedBase;
                        sel.Dispose();
                        return ibase;
                    }
            }
        }
        
        /// <summary>
        /// Собирает из ibases.v8i базы
        /// </summary>
        /// <param name="strBasesFile"></param>
        private List<OneCBase> GetBasesList(String strBasesFile)
        {
            // Parser state carries across lines: baseName keeps the latest [section] header and is
            // paired with the next Connect= line. A Connect line before any header gets a null
            // name.
            List<OneCBase> bases = new List<OneCBase>();

            string baseName = null;
            string serverName = null;
            string baseOnServerName = null;
            int tabIndex = 0;
            int fIndex = 0;

            if (!File.Exists(strBasesFile))
                return bases;

            using (TextReader tr = File.OpenText(strBasesFile))
            {
                string strLine = null;
                while ((strLine = tr.ReadLine()) != null)
                {
                    if (strLine.StartsWith("["))
                    {
                        //новая трока
                        tabIndex = 1;
                        // For "[Base]", ']' is at index 5 and Substring(1, 4) gives "Base". With
                        // no ']', fIndex is -1 and the previous name is kept.
                        fIndex = strLine.IndexOf(']', tabIndex);
                        if (fIndex > 0)
                            baseName = strLine.Substring(tabIndex, fIndex - tabIndex);
                    }
                    else if (strLine.StartsWith("Connect="))
                    {
                        // File= is tested before Srvr=, so a line containing both is read as a
                        // file base.
                        if (strLine.Contains("File="))
                        {
                            //файловый вариант
                            //имя файла идет после File="
                            tabIndex = strLine.IndexOf('\"');
                            // The first quote anywhere in the line is used. For
                            // Connect=File="C:\Bases\Acc"; the quote is at index 13, the value
                            // starts at 14 and ends before the next quote, giving C:\Bases\Acc.
                            if (tabIndex >= 0)
                            {
                                tabIndex++;//перемещаем курсов к следующему символу за найдеными

                                //и заканчивается " в конце строки
                                fIndex = strLine.IndexOf('\"', tabIndex);
                                if (fIndex >= 0)
                                {
                                    baseOnServerName = strLine.Substring(tabIndex, fIndex - tabIndex);
                                    OneCBase ibase = new OneCBase(baseName, baseOnServerName, false);
                                    bases.Add(ibase);
                                }
                            }
                        }
                        else if (strLine.Contains("Srvr="))
                        {
                            //серверный вариант
                            //сначала имя сервера, дальше имя базы
                            //имя сервера идет после Srvr="
                            tabIndex = strLine.IndexOf('\"');
                            // For Connect=Srvr="srv1";Ref="acc"; the first quoted value is the
                            // server and the next quoted value is the base, whatever key precedes
                            // it.
                            if (tabIndex >= 0)
                            {
                                tabIndex++;//перемещаем курсов к следующему символу за найдеными

                                //и заканчивается "; в конце строки
                                fIndex = strLine.IndexOf('"', tabIndex);
                                if (fIndex >= 0)
                                {
                                    serverName = strLine.Substring(tabIndex, fIndex - tabIndex);

                                    //дальше имя базы - начинается после следующей " и заканчивается следующей "
                                    fIndex++;
                                    tabIndex = strLine.IndexOf('\"', fIndex);
                                    if (tabIndex >= 0)
                                    {
                                        //перемещаем курсор к следующему символу за найдеными
                                        tabIndex++;

                                        //и заканчивается "; в конце строки
                                        fIndex = strLine.IndexOf('"', tabIndex);
                                        if (fIndex >= 0)
                                        {
                                            baseOnServerName = strLine.Substring(tabIndex, fIndex - tabIndex);
                                            // The joined "srv1\acc" form is what Execute passes
                                            // after /s.
                                            OneCBase ibase = new OneCBase(baseName, serverName + "\\" + baseOnServerName, true);
                                            bases.Add(ibase);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // The list is empty when the file is missing or no Connect line has a quoted value;
            // Select1Cv81Base then shows its "no bases" message.
            return bases;
        }
        
        /// <summary>
        /// Получить путь куда установлен драйвер
        /// </summary>
        /// <param name="strRegistryNode"></param>
        /// <returns></returns>
        private string GetDriverBasePath(string strRegistryNode)
        {
            RegistryKey ukey = null;

            try
            {
                //HKEY_LOCAL_MACHINE\SOFTWARE\Alnotor Soft\Driver1C WiFi
                ukey = Registry.LocalMachine.OpenSubKey(Path.Combine("SOFTWARE\\Alnotor Soft", strRegistryNode));
                if (ukey == null)
                {
                    // Falls back to the 32-bit registry view used by 32-bit installers on 64-bit
                    // Windows.
                    ukey = Registry.LocalMachine.OpenSubKey(Path.Combine("SOFTWARE\\Wow6432Node\\Alnotor Soft", strRegistryNode));
                    if (ukey == null)
                    {
                        return null;
                    }
                }

                // A missing value yields an empty string; a non-string value fails the cast and is
                // caught below as null.
                return (string)ukey.GetValue("Install Path", string.Empty);
            }
            catch
            {
                return null;
            }
            finally
            {
                // The key is closed on every path, including the early returns inside try.
                if (ukey != null)
                    ukey.Close();
            }
        }

        /// <summary>
        /// Ищет путь к 1С для 8.2 и выше
        /// </summary>
        /// <param name="strCEConfig"></param>
        /// <returns></returns>
        private string FindExecutable(String strCEConfig)
        {
            //открываем файл
            string strLine = null;
            // fIndex is used only for the first matching line, because the method returns from
            // inside the loop.
            int fIndex = 0;
            if (!File.Exists(strCEConfig))
                return null;
            using (TextReader tr = File.OpenText(strCEConfig))
            {
                //читаем в цикле пока не дошли до нужной нам строки с именем
                while ((strLine = tr.ReadLine()) != null)
                {
                    if (!strLine.Contains("InstalledLocation"))
                        continue;

                    //нашли строку вида InstalledLocation=C:\Program Files (x86)\1cv8\8.2.19.83
                    //значит в этой строке берем первый символ '=' и дальше уже путь
                    fIndex = strLine.IndexOf('=', fIndex);
                    if (fIndex < 0)
                        return null;//странно, что не нашли '='

                    string exePath = strLine.Substring(fIndex + 1);
                    return Path.Combine(exePath, @"common\1cestart.exe");
                }
            }
            // Null when the file has no InstalledLocation line; Execute reports this as a missing
            // executable.
            return null;
        }
        
        /// <summary>
        /// Инициализирует список кнопок
        /// </summary>
        /// <returns></returns>
        public bool Initialize()
        {
            // Counts only the 8.1, 8.2 and 8.3 probes; the count decides whether the form is
            // needed at all.
            int installed1CVersionsCount = 0;
            //платформа 7.7
            OneCInstance oneC = this.LoadCurrentPlatform(7, 7);

            //платформа 8.1
            oneC = this.LoadCurrentPlatform(8, 1);
            // A found platform gets its instance in Tag, a blue enabled button, and its grey
            // placeholder label hidden.
            if (oneC != null)
            {
                this.btn1C81.Tag = oneC;
                this.btn1C81.BackColor = Color.DodgerBlue;
                this.btn1C81.Enabled = true;
                this.label81.Visible = false;
                installed1CVersionsCount++;
            }

            //платформа 8.2
            oneC = this.LoadCurrentPlatform(8, 2);
            if (oneC != null)
            {
                this.btn1C82.Tag = oneC;
                this.btn1C82.BackColor = Color.DodgerBlue;
                this.btn1C82.Enabled = true;
                this.label82.Visible = false;
                installed1CVersionsCount++;
            }

            //платформа 8.3
            oneC = this.LoadCurrentPlatform(8, 3);
            if (oneC != null)
            {
                this.btn1C83.Tag = oneC;
                this.btn1C83.Enabled = true;
                this.btn1C83.BackColor = Color.DodgerBlue;
                this.label83.Visible = false;
                installed1CVersionsCount++;
            }

            // The return value tells the caller whether to show this form: true only when two or
            // more platforms were found.
            switch (installed1CVersionsCount)
            {
                case 0:
                    //нет установленных
                    MessageBox.Show("Не найдено установленных версий «1С:Предприятия»!", "Настройка драйвера в 1С", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    // With no platforms the caller gets false after the message and has nothing to
                    // show.
                    return false;

                case 1:
                    //только одна, запускаем автоматом
                    OneCInstance single = (OneCInstance)(this.btn1C81.Tag ?? this.btn1C82.Tag ?? this.btn1C83.Tag);
                    this.Execute(single);
                    // The launch already happened, so false keeps the caller from showing the
                    // form.
                    return false;

                default:
                    //больше одной - покажем выбор
                    return true;
            }
        }

        private void driverDocLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // DocPath is empty by default, so both links do nothing until the caller sets an
            // existing file.
            if (!String.IsNullOrEmpty(this.DocPath) && File.Exists(this.DocPath))
            {
                // Process.Start opens the file with its associated program; any error from it is
                // ignored so a click cannot end the application.
                try { Process.Start(this.DocPath); } catch { }
            }
        }
    }
}
