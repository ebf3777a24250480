/*
 * Shows a window with a tray icon for one Windows service. It finds the service by name, shows
 * whether it is running and the address clients use, and lets the user start, stop or restart it.
 * It also lets the user change the port stored in an XML config file beside the executable. The
 * constructor builds the controls, loads the port, then calls FillStatus; every button handler
 * calls FillStatus again in a finally block to bring the buttons back in line with the service
 * state. The cached controller whService is shared by the start, stop and restart handlers, while
 * the save handler looks the service up again.
 */
using System;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using System.ServiceProcess;
using System.Diagnostics;
using System.ComponentModel;
using Special.Configuration;

namespace Alnotor.Warehouse.Server
{
	/// <summary>
	/// Configuration manager GUI.
	/// </summary>
	public class ConfigForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Compared exactly against ServiceController.ServiceName; both lookups in this form use
		/// it.
		/// </summary>
		public static string DefaultServiceName = "1C driver print server";

		private System.Windows.Forms.NotifyIcon notifyIcon;
		private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.LinkLabel linkServerInfo;
        private System.Windows.Forms.Label statusLabel;
        private System.Windows.Forms.Label labelrestart;
        private System.Windows.Forms.Label labelstart;
        private System.Windows.Forms.Label labelstop;
        private System.Windows.Forms.Button stopButton;
        private System.Windows.Forms.Button startButton;
        private System.Windows.Forms.Button restartButton;
        private System.Windows.Forms.PictureBox pictureBox5;
        private System.Windows.Forms.Label headLabel;
        private System.Windows.Forms.Label optlabel;
        private System.Windows.Forms.Button optbutton;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox portBox;

		/// <summary>
		/// Opened by LoadConfig; SaveConfig writes the port back through it.
		/// </summary>
		ConfigurationFile serviceConfig;
		/// <summary>
		/// The port last loaded or saved, not the live text box: CreateServerAdress builds
		/// addresses from it, so an unsaved edit in portBox does not change the shown link.
		/// </summary>
		string portStr = "";
		/// <summary>
		/// Stays null until FillStatus finds the service; once set it is reused and the service
		/// list is not scanned again.
		/// </summary>
		System.ServiceProcess.ServiceController whService = null;

		/// <summary>
		/// Конструктор.
		/// </summary>
		public ConfigForm()
		{
		  // Order matters: the controls must exist before their texts are set, and LoadConfig must
		  // fill portStr before FillStatus builds the address from it.
		  InitializeComponent();
		  InitializeLocalization();
		  LoadConfig();
		  FillStatus();
		}

		/// <summary>
		/// Задаёт подписи окна конфигурации печати.
		/// </summary>
		private void InitializeLocalization()
		{
			// Replaces the titles set by the designer code; headLabel copies the window title so
			// both match.
			Text = "Конфигурация печати Драйвер WiFi";
			notifyIcon.Text = "Печать Драйвер 1С";
			headLabel.Text = this.Text;  
		}

		/// <summary>
		/// Загружает настройки из конфигурационного файла.
		/// </summary>
		private void LoadConfig()
		{
		  // The config file named after another executable is read from this program's own folder.
		  string filename = Path.Combine(Application.StartupPath, "Alnotor.PrintServer.exe.config");
		  serviceConfig = new ConfigurationFile(filename);		  

		  portStr = serviceConfig.AppSettings["serverPort"];
		  // The settings indexer returns an empty string for a missing key, so a file without
		  // serverPort falls back to 9410.
		  if (portStr == "") portStr = "9410";
		  portBox.Text = portStr;
		}

		/// <summary>
		/// Сохраняет настройки.
		/// </summary>
		private bool SaveConfig()
		{
		  int serverPort = 0;
		  // Only checks that the text is an integer: "12a" fails and shows an error, while " 09410
		  // " parses to 9410.
		  bool parsedServer = int.TryParse(portBox.Text, out serverPort);

		  if (parsedServer)
		  {
		    // Stored as the parsed number's text, so "09410" is saved as "9410".
		    serviceConfig.AppSettings["serverPort"] = serverPort.ToString();
		  }
		  else
		  {
		    MessageBox.Show("Неверно задан порт сервера.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			return false;
		  }

		  // portStr changes only after the file write returns, so if the write throws, the link
		  // keeps the old port.
		  serviceConfig.SaveDocument();
		  portStr = serverPort.ToString();

          return true;      	
		}

		/// <summary>
		/// Заполняет информацию о состоянии сервера.
		/// </summary>
		private void FillStatus()
		{
		  // The service list is scanned only while no controller is cached; a service missed
		  // earlier is found on a later call once it is installed.
		  if (whService == null)
		  {
		    System.ServiceProcess.ServiceController[] services = System.ServiceProcess.ServiceController.GetServices();
		    foreach (System.ServiceProcess.ServiceController service in services)
		    {
		      if (service.ServiceName == DefaultServiceName)
		      { 
		        whService = service;
		        break;
		      }
		    }
		  }

		  // Each action button has a grey label in the same area, shown exactly when the button is
		  // disabled; here every action, saving included, is disabled.
		  if (whService == null)
		  {
		    optbutton.Enabled = false;
		    optbutton.BackColor = Color.LightGray;
		    optlabel.Visible = true;

		    statusLabel.Text = "Не найден";
		    statusLabel.ForeColor = Color.IndianRed;

		    linkServerInfo.Text = "неизвестно";
		    linkServerInfo.Enabled = false;

		    startButton.Enabled = false;	
		    startButton.BackColor = Color.LightGray;
		    labelstart.Visible = true;

		    stopButton.Enabled = false;
		    stopButton.BackColor = Color.LightGray;
		    labelstop.Visible = true;

		    restartButton.Enabled = false;
		    restartButton.BackColor = Color.LightGray;
		    labelrestart.Visible = true;
		  }		  
		  else
		  {
		    optbutton.Enabled = true;
		    optbutton.BackColor = Color.DodgerBlue;
		    optlabel.Visible = false;

		    // The cached controller keeps the status it last read, so it is read anew: the save
		    // path restarts the service through another controller, and it may stop from outside.
		    whService.Refresh();
		    // Any status other than Running, including StartPending or StopPending, is shown as
		    // off and only offers Start.
		    if (whService.Status == ServiceControllerStatus.Running)
		    {
		      statusLabel.Text = "Включен";
		      statusLabel.ForeColor = Color.SteelBlue;

		      linkServerInfo.Enabled = true;
		      linkServerInfo.Text = CreateServerAdress(true);

		      startButton.Enabled = false;
		      startButton.BackColor = Color.LightGray;
		      labelstart.Visible = true;

		      stopButton.Enabled = true;
		      stopButton.BackColor = Color.DodgerBlue;
		      labelstop.Visible = false;

		      restartButton.Enabled = true;
		      restartButton.BackColor = Color.DodgerBlue;
		      labelrestart.Visible = false;
		    }
		    else
		    {			
		      statusLabel.Text = "Выключен";
		      statusLabel.ForeColor = Color.IndianRed;

		      linkServerInfo.Enabled = false;
		      linkServerInfo.Text = CreateServerAdress(true);

		      stopButton.Enabled = false;
		      stopButton.BackColor = Color.LightGray;
		      labelstop.Visible = true;
		  
		      startButton.Enabled = true;
		      startButton.BackColor = Color.DodgerBlue;
		      labelstart.Visible = false;

              restartButton.Enabled = false;
		      restartButton.BackColor = Color.LightGray;
		      labelrestart.Visible = true;
		    }
		  }
		}

		/// <summary>
		/// Создает строку, по которой можно подключиться к серверу.
		/// </summary>
		/// <param name="full">Возвращать полный путь с адресом.</param>
		/// <returns>Строка по которой можно подключиться к серверу.</returns>
		private string CreateServerAdress(bool full)
		{
		  string serverIp = "localhost";
		  NetworkAdapter[] adapters = NetworkAdapter.GetNetworkAdapters(true);

		  if ((adapters != null) && (adapters.Length > 0))
		  {
		    serverIp = adapters[0].IPAddress;
		  }

		  if (full) return string.Format("http://{0}:{1}/DataStorage.asmx", serverIp, portStr);
		  else return string.Format("http://{0}:{1}", serverIp, portStr);
		}

		/// <summary>
		/// Сохраняет настройки сервера печати.
		/// </summary>
		private void button1_Click(object sender, System.EventArgs e)
		{ 
		  // Handler for optbutton: writes the port, then restarts the service found by name.
		  DialogResult answer = MessageBox.Show("Сохранение настроек потребует перезапуска сервера. Продолжить?", this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Information);
		  if (answer == DialogResult.No)
		  {
		    return;
		  }

	      try
		  {
		    // The form stays disabled during the blocking waits; the finally block re-enables it
		    // and refreshes the status, even on the early returns below.
		    Enabled = false;

		    // SaveConfig has already shown its own error, so a bad port produces two messages
		    // before returning.
		    if (!SaveConfig())
		    {
		      MessageBox.Show("Не удалось сохранить настройки.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
		      return;
		    }

			System.ServiceProcess.ServiceController curService = null;
		    System.ServiceProcess.ServiceController[] services = System.ServiceProcess.ServiceController.GetServices();
		    foreach (System.ServiceProcess.ServiceController service in services)
		    {
		      if (service.ServiceName == DefaultServiceName)
		      { 
		        curService = service;
		        break;
		      }
		    }

		    if (curService == null)
		    {
		      MessageBox.Show("Сервер печати 1С Драйвер не найден.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
		      return;
		    }

		    // A stopped service is left stopped; only the saved file changes.
		    if (curService.Status == ServiceControllerStatus.Stopped) return;

		    // If stopping fails or does not finish within one minute, the error is shown and the
		    // start below is still attempted.
		    if (curService.Status == ServiceControllerStatus.Running)
			{
			  try
			  {
			    curService.Stop();
                curService.WaitForStatus(ServiceControllerStatus.Stopped, new TimeSpan(0, 1, 0));
			  }
			  catch (Exception excep)
			  {
			    MessageBox.Show("Не удалось остановить сервер. " + excep.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
		      }
			}
			  
			try
			{
			  curService.Start();
			  // The start wait here is ten seconds, against one minute for the Start button; if
			  // the wait runs out, WaitForStatus throws and the catch below shows the message.
			  curService.WaitForStatus(ServiceControllerStatus.Running, new TimeSpan(0,0,10));
			}
			catch (Exception excep)
			{
			  MessageBox.Show("Не удалось запустить сервер. " + excep.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
		    }
	      }
	     finally
	      {
	        Enabled = true;
	        FillStatus();
	      }
		}

		/// <summary>
		/// Останавливает сервер печати.
		/// </summary>
		private void stopButton_Click(object sender, System.EventArgs e)
		{
		  try
		  {
		    Enabled = false;

		    // Nothing is done when the service was never found or is not running; the status is
		    // still refreshed in the finally block.
		    if (whService == null) return;
		    if (whService.Status == ServiceControllerStatus.Running)
		    {
		      try
		      {
		        whService.Stop();
		  	    whService.WaitForStatus(ServiceControllerStatus.Stopped, new TimeSpan(0, 1, 0));
		      }
		      catch (Exception ex)
		      {
		        MessageBox.Show("Не удалось остановить сервер. " + ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);		    
		  	  }
		    }
		  }
		  finally
		  {
		    Enabled = true;
		    FillStatus();
		  }
		}
		
		/// <summary>
		/// Запускает сервер печати.
		/// </summary>
		private void startButton_Click(object sender, System.EventArgs e)
		{
		  try
		  {
		    Enabled = false;

		    if (whService == null) return;
		    if (whService.Status == ServiceControllerStatus.Stopped)
		    {
		      try
		      {
		        whService.Start();
		  	    whService.WaitForStatus(ServiceControllerStatus.Running, new TimeSpan(0,1,0));
		      }
		      catch (Exception ex)
		      {
		        MessageBox.Show("Не удалось запустить сервер. " + ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);		    
			  }
		    }
		  }
		  finally
		  {
		    Enabled = true;
		    FillStatus();
		  }	
		}

		/// <summary>
		/// Перезапускает сервер печати.
		/// </summary>
		private void restartButton_Click(object sender, System.EventArgs e)
		{
		  try
		  {
		    Enabled = false;

		    // FillStatus enables this button only when it found the service running, so whService
		    // is set when the button is clicked. The steps match the save path's stop-then-start,
		    // with a ten-second start wait, but use the cached controller and write no config.
		    if (whService.Status == ServiceControllerStatus.Running)
		    {
		      try
		      {
		        whService.Stop();
		  	    whService.WaitForStatus(ServiceControllerStatus.Stopped, new TimeSpan(0,1,0));
		      }
		      catch (Exception ex)
		      {
		        MessageBox.Show("Не удалось остановить сервер. " + ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);		    
			  }
		    }

		    try
		    {
		      whService.Start();
		      whService.WaitForStatus(ServiceControllerStatus.Running, new TimeSpan(0,0,10));
		    }
		    catch (Exception ex)
		    {
		      MessageBox.Show("Не удалось запустить сервер. " + ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);		    
		    }
		  }
		  finally
		  {
		    Enabled = true;
		    FillStatus();
		  }	
		}

		/// <summary>
		/// Сворачивает и разворачивает окно маленькое окно.
		/// </summary>
		private void notifyIcon_Click(object sender, System.EventArgs e)
		{        
		  // Clicking the tray icon toggles the window; showing it also clears a minimized state
		  // and brings it to the front.
		  if (!Visible)
		  {
		    Visible = true;
		    WindowState = FormWindowState.Normal;
		    Activate();
		  }
		  else Visible = false;
		}
	
		protected override void Dispose( bool disposing )
		{
		  if( disposing )
		  {
		    if (components != null) 
		    {
		      components.Dispose();
		    }
		  }
		  base.Dispose( disposing );
		}

		// WindowState becomes minimized when taskbar button is clicked
		protected override void OnDeactivate(EventArgs e)
		{
	        // A minimized window is hidden entirely, so it can be reached again only through the
	        // tray icon.
	        if(this.WindowState == FormWindowState.Minimized)
		    {
		      base.OnDeactivate(e);
		      this.Visible = false;
		    }
		}

		private void linkServerInfo_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
		  // Opens only the host and port, without the service path that the link text shows.
		  OpenPage(CreateServerAdress(false));
		}

		/// <summary>
		/// Открывает страницу в стандартном браузере.
		/// </summary>
		/// <param name="url">Страница.</param>
		private void OpenPage(string url)
		{
		  try 
		  {
		    // The URL is passed as the argument to explorer.exe; any failure to launch is ignored.
		    ProcessStartInfo pi = new ProcessStartInfo( "explorer.exe", url );
		    Process.Start(pi);
		  }
		  catch {}
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Создаёт все основные объекты и задаёт их характеристики.
		/// </summary>
		private void InitializeComponent()
		{
		  this.components = new System.ComponentModel.Container();
		  System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConfigForm));
            this.notifyIcon = new System.Windows.Forms.NotifyIcon(this.components);
            this.label2 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.linkServerInfo = new System.Windows.Forms.LinkLabel();
            this.statusLabel = new System.Windows.Forms.Label();
            this.labelrestart = new System.Windows.Forms.Label();
            this.labelstart = new System.Windows.Forms.Label();
            this.labelstop = new System.Windows.Forms.Label();
            this.headLabel = new System.Windows.Forms.Label();
            this.optlabel = new System.Windows.Forms.Label();
            this.optbutton = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.portBox = new System.Windows.Forms.TextBox();
            this.stopButton = new System.Windows.Forms.Button();
            this.startButton = new System.Windows.Forms.Button();
            this.restartButton = new System.Windows.Forms.Button();
            this.pictureBox5 = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).BeginInit();
            this.SuspendLayout();
            // 
            // notifyIcon
            // 
            this.notifyIcon.Icon = ((System.Drawing.Icon)(resources.GetObject("notifyIcon.Icon")));
            this.notifyIcon.Text = "Печать MobileSMARTS";
            this.notifyIcon.Visible = true;
            this.notifyIcon.Click += new System.EventHandler(this.notifyIcon_Click);
            // 
            // label2
            // 
            this.label2.Font = new System.Drawing.Font("Trebuchet MS", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label2.Location = new System.Drawing.Point(15, 173);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(150, 33);
            this.label2.TabIndex = 55;
            this.label2.Text = "Адрес сервера:";
            // 
            // label5
            // 
            this.label5.Font = new System.Drawing.Font("Trebuchet MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label5.Location = new System.Drawing.Point(14, 136);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(129, 33);
            this.label5.TabIndex = 54;
            this.label5.Text = "Состояние";
            // 
            // linkServerInfo
            // 
            this.linkServerInfo.AutoSize = true;
            this.linkServerInfo.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.linkServerInfo.LinkColor = System.Drawing.Color.SteelBlue;
            this.linkServerInfo.Location = new System.Drawing.Point(161, 175);
            this.linkServerInfo.Name = "linkServerInfo";
            this.linkServerInfo.Size = new System.Drawing.Size(298, 22);
            this.linkServerInfo.TabIndex = 53;
            this.linkServerInfo.TabStop = true;
            this.linkServerInfo.Text = "http://localhost:9500/DataStorage.asmx";
            this.linkServerInfo.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkServerInfo_LinkClicked);
            // 
            // statusLabel
            // 
            this.statusLabel.AutoSize = true;
            this.statusLabel.Font = new System.Drawing.Font("Trebuchet MS", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.statusLabel.ForeColor = System.Drawing.Color.SteelBlue;
            this.statusLabel.Location = new System.Drawing.Point(141, 128);
            this.statusLabel.Name = "statusLabel";
            this.statusLabel.Size = new System.Drawing.Size(132, 37);
            this.statusLabel.TabIndex = 45;
            this.statusLabel.Text = "Включен";
            // 
            // labelrestart
            // 
            this.labelrestart.AutoSize = true;
            this.labelrestart.BackColor = System.Drawing.Color.LightGray;
            this.labelrestart.Font = new System.Drawing.Font("Trebuchet MS", 18F, System.Drawing.FontStyle.Bold);
            this.labelrestart.ForeColor = System.Drawing.Color.DarkGray;
            this.labelrestart.Location = new System.Drawing.Point(404, 221);
            this.labelrestart.Name = "labelrestart";
            this.labelrestart.Size = new System.Drawing.Size(148, 29);
            this.labelrestart.TabIndex = 52;
            this.labelrestart.Text = "Перезапуск";
            // 
            // labelstart
            // 
            this.labelstart.AutoSize = true;
            this.labelstart.BackColor = System.Drawing.Color.LightGray;
            this.labelstart.Font = new System.Drawing.Font("Trebuchet MS", 18F, System.Drawing.FontStyle.Bold);
            this.labelstart.ForeColor = System.Drawing.Color.DarkGray;
            this.labelstart.Location = new System.Drawing.Point(43, 221);
            this.labelstart.Name = "labelstart";
            this.labelstart.Size = new System.Drawing.Size(129, 29);
            this.labelstart.TabIndex = 51;
            this.labelstart.Text = "Запустить";
            // 
            // labelstop
            // 
            this.labelstop.AutoSize = true;
            this.labelstop.BackColor = System.Drawing.Color.LightGray;
            this.labelstop.Font = new System.Drawing.Font("Trebuchet MS", 18F, System.Drawing.FontStyle.Bold);
            this.labelstop.ForeColor = System.Drawing.Color.DarkGray;
            this.labelstop.Location = new System.Drawing.Point(217, 221);
            this.labelstop.Name = "labelstop";
            this.labelstop.Size = new System.Drawing.Size(147, 29);
            this.labelstop.TabIndex = 50;
            this.labelstop.Text = "Остановить";
            // 
            // headLabel
            // 
            this.headLabel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.headLabel.Font = new System.Drawing.Font("Segoe UI Semibold", 24F, System.Drawing.FontStyle.Bold);
            this.headLabel.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.headLabel.Location = new System.Drawing.Point(108, 9);
            this.headLabel.Name = "headLabel";
            this.headLabel.Size = new System.Drawing.Size(449, 93);
            this.headLabel.TabIndex = 48;
            this.headLabel.Text = "Конфигурация печати Драйвер WiFi ПРОФ";
            // 
            // optlabel
            // 
            this.optlabel.AutoSize = true;
            this.optlabel.BackColor = System.Drawing.Color.LightGray;
            this.optlabel.Font = new System.Drawing.Font("Trebuchet MS", 18F, System.Drawing.FontStyle.Bold);
            this.optlabel.ForeColor = System.Drawing.Color.DarkGray;
            this.optlabel.Location = new System.Drawing.Point(399, 358);
            this.optlabel.Name = "optlabel";
            this.optlabel.Size = new System.Drawing.Size(135, 29);
            this.optlabel.TabIndex = 57;
            this.optlabel.Text = "Сохранить";
            // 
            // optbutton
            // 
            this.optbutton.BackColor = System.Drawing.Color.LightGray;
            this.optbutton.Enabled = false;
            this.optbutton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.optbutton.Font = new System.Drawing.Font("Trebuchet MS", 18F, System.Drawing.FontStyle.Bold);
            this.optbutton.ForeColor = System.Drawing.Color.White;
            this.optbutton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.optbutton.Location = new System.Drawing.Point(377, 349);
            this.optbutton.Name = "optbutton";
            this.optbutton.Size = new System.Drawing.Size(180, 46);
            this.optbutton.TabIndex = 56;
            this.optbutton.Text = "Сохранить";
            this.optbutton.UseVisualStyleBackColor = false;
            this.optbutton.Click += new System.EventHandler(this.button1_Click);
            // 
            // label4
            // 
            this.label4.Font = new System.Drawing.Font("Trebuchet MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label4.Location = new System.Drawing.Point(14, 295);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(129, 33);
            this.label4.TabIndex = 58;
            this.label4.Text = "Настройки";
            // 
            // label6
            // 
            this.label6.Font = new System.Drawing.Font("Trebuchet MS", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label6.ForeColor = System.Drawing.Color.DimGray;
            this.label6.Location = new System.Drawing.Point(16, 355);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(348, 40);
            this.label6.TabIndex = 61;
            this.label6.Text = "Может быть использован любой свободный порт на компьютере";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label7.Location = new System.Drawing.Point(15, 328);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(116, 22);
            this.label7.TabIndex = 59;
            this.label7.Text = "Порт сервера:";
            // 
            // portBox
            // 
            this.portBox.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.portBox.Location = new System.Drawing.Point(138, 326);
            this.portBox.Name = "portBox";
            this.portBox.Size = new System.Drawing.Size(100, 26);
            this.portBox.TabIndex = 60;
            this.portBox.Text = "8000";
            this.portBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // stopButton
            // 
            this.stopButton.BackColor = System.Drawing.Color.LightGray;
            this.stopButton.Enabled = false;
            this.stopButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.stopButton.Font = new System.Drawing.Font("Trebuchet MS", 18F, System.Drawing.FontStyle.Bold);
            this.stopButton.ForeColor = System.Drawing.Color.White;
            this.stopButton.Image = global::PrintServer.Config.Properties.Resources.stop;
            this.stopButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.stopButton.Location = new System.Drawing.Point(184, 212);
            this.stopButton.Name = "stopButton";
            this.stopButton.Size = new System.Drawing.Size(186, 46);
            this.stopButton.TabIndex = 46;
            this.stopButton.Text = "Остановить";
            this.stopButton.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.stopButton.UseVisualStyleBackColor = false;
            this.stopButton.Click += new System.EventHandler(this.stopButton_Click);
            // 
            // startButton
            // 
            this.startButton.BackColor = System.Drawing.Color.LightGray;
            this.startButton.Enabled = false;
            this.startButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.startButton.Font = new System.Drawing.Font("Trebuchet MS", 18F, System.Drawing.FontStyle.Bold);
            this.startButton.ForeColor = System.Drawing.Color.White;
            this.startButton.Image = global::PrintServer.Config.Properties.Resources.start;
            this.startButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.startButton.Location = new System.Drawing.Point(17, 212);
            this.startButton.Name = "startButton";
            this.startButton.Size = new System.Drawing.Size(160, 46);
            this.startButton.TabIndex = 44;
            this.startButton.Text = "Запустить";
            this.startButton.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.startButton.UseVisualStyleBackColor = false;
            this.startButton.Click += new System.EventHandler(this.startButton_Click);
            // 
            // restartButton
            // 
            this.restartButton.BackColor = System.Drawing.Color.LightGray;
            this.restartButton.Enabled = false;
            this.restartButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.restartButton.Font = new System.Drawing.Font("Trebuchet MS", 18F, System.Drawing.FontStyle.Bold);
            this.restartButton.ForeColor = System.Drawing.Color.White;
            this.restartButton.Image = global::PrintServer.Config.Properties.Resources.restart;
            this.restartButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.restartButton.Location = new System.Drawing.Point(377, 212);
            this.restartButton.Name = "restartButton";
            this.restartButton.Size = new System.Drawing.Size(180, 46);
            this.restartButton.TabIndex = 47;
            this.restartButton.Text = "Перезапуск";
            this.restartButton.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.restartButton.UseVisualStyleBackColor = false;
            this.restartButton.Click += new System.EventHandler(this.restartButton_Click);
            // 
            // pictureBox5
            // 
            this.pictureBox5.Image = global::PrintServer.Config.Properties.Resources.НастройкиСервера;
            this.pictureBox5.Location = new System.Drawing.Point(17, 18);
            this.pictureBox5.Name = "pictureBox5";
            this.pictureBox5.Size = new System.Drawing.Size(83, 83);
            this.pictureBox5.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox5.TabIndex = 49;
            this.pictureBox5.TabStop = false;
            // 
            // ConfigForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.ClientSize = new System.Drawing.Size(575, 414);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.portBox);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.optlabel);
            this.Controls.Add(this.optbutton);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.linkServerInfo);
            this.Controls.Add(this.statusLabel);
            this.Controls.Add(this.labelrestart);
            this.Controls.Add(this.labelstart);
            this.Controls.Add(this.labelstop);
            this.Controls.Add(this.stopButton);
            this.Controls.Add(this.startButton);
            this.Controls.Add(this.restartButton);
            this.Controls.Add(this.pictureBox5);
            this.Controls.Add(this.headLabel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "ConfigForm";
            this.Text = "Конфигурация печати MobileSMARTS 2008";
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion
	}
}
