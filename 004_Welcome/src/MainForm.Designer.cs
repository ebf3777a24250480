namespace Welcome
{
    partial class MainForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.btnSetup1C = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // btnSetup1C
            // 
            this.btnSetup1C.BackColor = System.Drawing.Color.DodgerBlue;
            this.btnSetup1C.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSetup1C.ForeColor = System.Drawing.Color.White;
            this.btnSetup1C.Location = new System.Drawing.Point(20, 20);
            this.btnSetup1C.Name = "btnSetup1C";
            this.btnSetup1C.Size = new System.Drawing.Size(260, 40);
            this.btnSetup1C.TabIndex = 0;
            this.btnSetup1C.Text = "Настроить драйвер в 1С";
            this.btnSetup1C.UseVisualStyleBackColor = false;
            this.btnSetup1C.Click += new System.EventHandler(this.btnSetup1C_Click);
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.ClientSize = new System.Drawing.Size(300, 80);
            this.Controls.Add(this.btnSetup1C);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "MainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Добро пожаловать";
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Button btnSetup1C;
    }
}
