namespace LicenseManagerProgram
{
	partial class MainForm
	{
		private System.ComponentModel.IContainer components = null;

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
			this.licenseList = new System.Windows.Forms.ListView();
			this.problemsBox = new System.Windows.Forms.TextBox();
			this.extendedMode = new System.Windows.Forms.CheckBox();
			this.addButton = new System.Windows.Forms.Button();
			this.deleteButton = new System.Windows.Forms.Button();
			this.getButton = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// licenseList
			// 
			this.licenseList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
			| System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right)));
			this.licenseList.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.licenseList.FullRowSelect = true;
			this.licenseList.HideSelection = false;
			this.licenseList.Location = new System.Drawing.Point(0, 30);
			this.licenseList.MultiSelect = false;
			this.licenseList.Name = "licenseList";
			this.licenseList.Size = new System.Drawing.Size(900, 330);
			this.licenseList.TabIndex = 1;
			this.licenseList.UseCompatibleStateImageBehavior = false;
			this.licenseList.View = System.Windows.Forms.View.Details;
			this.licenseList.SelectedIndexChanged += new System.EventHandler(this.licenseList_SelectedIndexChanged);
			// 
			// problemsBox
			// 
			this.problemsBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right)));
			this.problemsBox.Location = new System.Drawing.Point(0, 365);
			this.problemsBox.Multiline = true;
			this.problemsBox.Name = "problemsBox";
			this.problemsBox.ReadOnly = true;
			this.problemsBox.Size = new System.Drawing.Size(900, 60);
			this.problemsBox.TabIndex = 2;
			// 
			// extendedMode
			// 
			this.extendedMode.Location = new System.Drawing.Point(5, 5);
			this.extendedMode.Name = "extendedMode";
			this.extendedMode.Size = new System.Drawing.Size(200, 20);
			this.extendedMode.TabIndex = 0;
			this.extendedMode.Text = "Расширенный режим";
			this.extendedMode.CheckedChanged += new System.EventHandler(this.extendedMode_CheckedChanged);
			// 
			// addButton
			// 
			this.addButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.addButton.Location = new System.Drawing.Point(5, 430);
			this.addButton.Name = "addButton";
			this.addButton.Size = new System.Drawing.Size(150, 25);
			this.addButton.TabIndex = 3;
			this.addButton.Text = "Добавить лицензию";
			this.addButton.Click += new System.EventHandler(this.addButton_Click);
			// 
			// deleteButton
			// 
			this.deleteButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.deleteButton.Location = new System.Drawing.Point(160, 430);
			this.deleteButton.Name = "deleteButton";
			this.deleteButton.Size = new System.Drawing.Size(150, 25);
			this.deleteButton.TabIndex = 4;
			this.deleteButton.Text = "Удалить лицензию";
			this.deleteButton.Click += new System.EventHandler(this.deleteButton_Click);
			// 
			// getButton
			// 
			this.getButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.getButton.Location = new System.Drawing.Point(315, 430);
			this.getButton.Name = "getButton";
			this.getButton.Size = new System.Drawing.Size(150, 25);
			this.getButton.TabIndex = 5;
			this.getButton.Text = "Получить лицензию";
			this.getButton.Click += new System.EventHandler(this.getButton_Click);
			// 
			// MainForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.SystemColors.Window;
			this.ClientSize = new System.Drawing.Size(900, 460);
			this.Controls.Add(this.getButton);
			this.Controls.Add(this.deleteButton);
			this.Controls.Add(this.addButton);
			this.Controls.Add(this.extendedMode);
			this.Controls.Add(this.problemsBox);
			this.Controls.Add(this.licenseList);
			this.Name = "MainForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Менеджер лицензий";
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private System.Windows.Forms.ListView licenseList;
		private System.Windows.Forms.TextBox problemsBox;
		private System.Windows.Forms.CheckBox extendedMode;
		private System.Windows.Forms.Button addButton;
		private System.Windows.Forms.Button deleteButton;
		private System.Windows.Forms.Button getButton;
	}
}
