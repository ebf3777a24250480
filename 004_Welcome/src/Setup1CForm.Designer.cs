namespace Welcome
{
    partial class Setup1CForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Путь к документации
        /// </summary>
        public string DocPath = "";

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Setup1CForm));
            this.btn1C77 = new System.Windows.Forms.Button();
            this.iconList = new System.Windows.Forms.ImageList(this.components);
            this.btn1C83 = new System.Windows.Forms.Button();
            this.btn1C82 = new System.Windows.Forms.Button();
            this.btn1C81 = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label77 = new System.Windows.Forms.Label();
            this.driverDocLabel = new System.Windows.Forms.LinkLabel();
            this.label82 = new System.Windows.Forms.Label();
            this.label81 = new System.Windows.Forms.Label();
            this.label83 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.linkLabel1 = new System.Windows.Forms.LinkLabel();
            this.SuspendLayout();
            // 
            // btn1C77
            // 
            this.btn1C77.BackColor = System.Drawing.Color.LightGray;
            this.btn1C77.Enabled = false;
            this.btn1C77.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn1C77.Font = new System.Drawing.Font("Trebuchet MS", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btn1C77.ForeColor = System.Drawing.Color.White;
            this.btn1C77.ImageIndex = 1;
            this.btn1C77.Location = new System.Drawing.Point(12, 250);
            this.btn1C77.Name = "btn1C77";
            this.btn1C77.Size = new System.Drawing.Size(220, 58);
            this.btn1C77.TabIndex = 7;
            this.btn1C77.Text = "1C 7.7";
            this.btn1C77.UseVisualStyleBackColor = false;
            this.btn1C77.Click += new System.EventHandler(this.btn1C77_Click);
            // 
            // iconList
            // 
            this.iconList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("iconList.ImageStream")));
            this.iconList.TransparentColor = System.Drawing.Color.Transparent;
            this.iconList.Images.SetKeyName(0, "1C77.ico");
            this.iconList.Images.SetKeyName(1, "1C81.ico");
            this.iconList.Images.SetKeyName(2, "1C82.ico");
            this.iconList.Images.SetKeyName(3, "1C83.ico");
            // 
            // btn1C83
            // 
            this.btn1C83.BackColor = System.Drawing.Color.LightGray;
            this.btn1C83.Enabled = false;
            this.btn1C83.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn1C83.Font = new System.Drawing.Font("Trebuchet MS", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btn1C83.ForeColor = System.Drawing.Color.White;
            this.btn1C83.ImageIndex = 3;
            this.btn1C83.Location = new System.Drawing.Point(253, 320);
            this.btn1C83.Name = "btn1C83";
            this.btn1C83.Size = new System.Drawing.Size(220, 58);
            this.btn1C83.TabIndex = 6;
            this.btn1C83.Text = "1C 8.3";
            this.btn1C83.UseVisualStyleBackColor = false;
            this.btn1C83.Click += new System.EventHandler(this.btn1C83_Click);
            // 
            // btn1C82
            // 
            this.btn1C82.BackColor = System.Drawing.Color.LightGray;
            this.btn1C82.Enabled = false;
            this.btn1C82.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn1C82.Font = new System.Drawing.Font("Trebuchet MS", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btn1C82.ForeColor = System.Drawing.Color.White;
            this.btn1C82.ImageIndex = 2;
            this.btn1C82.Location = new System.Drawing.Point(12, 320);
            this.btn1C82.Name = "btn1C82";
            this.btn1C82.Size = new System.Drawing.Size(220, 58);
            this.btn1C82.TabIndex = 5;
            this.btn1C82.Text = "1C 8.2";
            this.btn1C82.UseVisualStyleBackColor = false;
            this.btn1C82.Click += new System.EventHandler(this.btn1C82_Click);
            // 
            // btn1C81
            // 
            this.btn1C81.BackColor = System.Drawing.Color.LightGray;
            this.btn1C81.Enabled = false;
            this.btn1C81.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn1C81.Font = new System.Drawing.Font("Trebuchet MS", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btn1C81.ForeColor = System.Drawing.Color.White;
            this.btn1C81.ImageIndex = 1;
            this.btn1C81.Location = new System.Drawing.Point(253, 250);
            this.btn1C81.Name = "btn1C81";
            this.btn1C81.Size = new System.Drawing.Size(220, 58);
            this.btn1C81.TabIndex = 4;
            this.btn1C81.Text = "1C 8.1";
            this.btn1C81.UseVisualStyleBackColor = false;
            this.btn1C81.Click += new System.EventHandler(this.btn1C81_Click);
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Segoe UI Semibold", 16F, System.Drawing.FontStyle.Bold);
            this.label1.Location = new System.Drawing.Point(23, 7);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(413, 70);
            this.label1.TabIndex = 8;
            this.label1.Text = "Выберите используемую версию 1С для подключения драйвера";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label5
            // 
            this.label5.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label5.ForeColor = System.Drawing.Color.DimGray;
            this.label5.Location = new System.Drawing.Point(14, 81);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(460, 45);
            this.label5.TabIndex = 9;
            this.label5.Text = "После выбора версии 1С, она будет автоматически запущена и откроется обработка наст" +
    "ройки и подключения драйвера.";
            // 
            // label2
            // 
            this.label2.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label2.ForeColor = System.Drawing.Color.DimGray;
            this.label2.Location = new System.Drawing.Point(12, 129);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(462, 45);
            this.label2.TabIndex = 10;
            this.label2.Text = "Если автозапуск не удался, подключите драйвер вручную, согласно описанию в";
            // 
            // label77
            // 
            this.label77.AutoSize = true;
            this.label77.BackColor = System.Drawing.Color.LightGray;
            this.label77.Font = new System.Drawing.Font("Trebuchet MS", 24F, System.Drawing.FontStyle.Bold);
            this.label77.ForeColor = System.Drawing.Color.Silver;
            this.label77.Location = new System.Drawing.Point(64, 259);
            this.label77.Name = "label77";
            this.label77.Size = new System.Drawing.Size(116, 40);
            this.label77.TabIndex = 11;
            this.label77.Text = "1C 7.7";
            // 
            // driverDocLabel
            // 
            this.driverDocLabel.AutoSize = true;
            this.driverDocLabel.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.driverDocLabel.LinkColor = System.Drawing.Color.SteelBlue;
            this.driverDocLabel.Location = new System.Drawing.Point(90, 144);
            this.driverDocLabel.Name = "driverDocLabel";
            this.driverDocLabel.Size = new System.Drawing.Size(114, 22);
            this.driverDocLabel.TabIndex = 12;
            this.driverDocLabel.TabStop = true;
            this.driverDocLabel.Text = "документации";
            this.driverDocLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.driverDocLabel_LinkClicked);
            // 
            // label82
            // 
            this.label82.AutoSize = true;
            this.label82.BackColor = System.Drawing.Color.LightGray;
            this.label82.Font = new System.Drawing.Font("Trebuchet MS", 24F, System.Drawing.FontStyle.Bold);
            this.label82.ForeColor = System.Drawing.Color.Silver;
            this.label82.Location = new System.Drawing.Point(64, 329);
            this.label82.Name = "label82";
            this.label82.Size = new System.Drawing.Size(116, 40);
            this.label82.TabIndex = 13;
            this.label82.Text = "1C 8.2";
            // 
            // label81
            // 
            this.label81.AutoSize = true;
            this.label81.BackColor = System.Drawing.Color.LightGray;
            this.label81.Font = new System.Drawing.Font("Trebuchet MS", 24F, System.Drawing.FontStyle.Bold);
            this.label81.ForeColor = System.Drawing.Color.Silver;
            this.label81.Location = new System.Drawing.Point(305, 259);
            this.label81.Name = "label81";
            this.label81.Size = new System.Drawing.Size(116, 40);
            this.label81.TabIndex = 14;
            this.label81.Text = "1C 8.1";
            // 
            // label83
            // 
            this.label83.AutoSize = true;
            this.label83.BackColor = System.Drawing.Color.LightGray;
            this.label83.Font = new System.Drawing.Font("Trebuchet MS", 24F, System.Drawing.FontStyle.Bold);
            this.label83.ForeColor = System.Drawing.Color.Silver;
            this.label83.Location = new System.Drawing.Point(305, 329);
            this.label83.Name = "label83";
            this.label83.Size = new System.Drawing.Size(116, 40);
            this.label83.TabIndex = 15;
            this.label83.Text = "1C 8.3";
            // 
            // label3
            // 
            this.label3.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label3.ForeColor = System.Drawing.Color.IndianRed;
            this.label3.Location = new System.Drawing.Point(11, 175);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(462, 59);
            this.label3.TabIndex = 16;
            this.label3.Text = "Для «1С:Предприятия 7.7» автонастройка НЕ поддерживается!!! Если Вы используете э" +
    "ту версию, то подключите драйвер вручную, согласно";
            // 
            // linkLabel1
            // 
            this.linkLabel1.AutoSize = true;
            this.linkLabel1.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.linkLabel1.LinkColor = System.Drawing.Color.SteelBlue;
            this.linkLabel1.Location = new System.Drawing.Point(72, 208);
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.Size = new System.Drawing.Size(114, 22);
            this.linkLabel1.TabIndex = 17;
            this.linkLabel1.TabStop = true;
            this.linkLabel1.Text = "документации";
            this.linkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.driverDocLabel_LinkClicked);
            // 
            // Setup1CForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.ClientSize = new System.Drawing.Size(485, 394);
            this.Controls.Add(this.linkLabel1);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label83);
            this.Controls.Add(this.label81);
            this.Controls.Add(this.label82);
            this.Controls.Add(this.driverDocLabel);
            this.Controls.Add(this.label77);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btn1C77);
            this.Controls.Add(this.btn1C83);
            this.Controls.Add(this.btn1C82);
            this.Controls.Add(this.btn1C81);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Setup1CForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Настройка драйвера в 1С";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button btn1C81;
        private System.Windows.Forms.Button btn1C82;
        private System.Windows.Forms.Button btn1C83;
        private System.Windows.Forms.Button btn1C77;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ImageList iconList;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label77;
        private System.Windows.Forms.LinkLabel driverDocLabel;
        private System.Windows.Forms.Label label82;
        private System.Windows.Forms.Label label81;
        private System.Windows.Forms.Label label83;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.LinkLabel linkLabel1;
    }
}
