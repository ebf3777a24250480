/*
 * Shows the licence records of the terminals in a list and lets the user add, delete or fetch
 * licence files. UpdateList clears the list and refills it through License's simple or extended
 * method, keeping the records it returns. Each button handler calls UpdateList after its add,
 * delete or save step. A selected row is matched to its record by the row's hash code, and that
 * record's problems fill the box under the list.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace LicenseManagerProgram
{
	public partial class MainForm : Form
	{
		/// <summary>
		/// The records shown in the list; each carries the hash of its row in HashForSearch.
		/// </summary>
		List<License> licenses = new List<License>();

		public MainForm()
		{
			InitializeComponent();
			// The check box starts unchecked, so the first fill uses the simple mode.
			UpdateList();
		}

		//Заполняет список в выбранном режиме
		void UpdateList()
		{
			// The fill methods add columns and rows, so the list is cleared of both first.
			this.licenseList.Clear();
			this.problemsBox.Text = "";
			if (this.extendedMode.Checked)
				this.licenses = License.GetInformationForComplexMode(this.licenseList);
			else
				this.licenses = License.GetInformationForSimpleMode(this.licenseList);
		}

		//Запись выбранной строки списка
		License SelectedLicense
		{
			get
			{
				if (this.licenseList.SelectedItems.Count == 0)
					return null;
				int hash = this.licenseList.SelectedItems[0].GetHashCode();
				// Find returns the first record whose HashForSearch equals the row's hash, or
				// null; callers treat null like no selection.
				return this.licenses.Find(lic => lic.HashForSearch == hash);
			}
		}

		void extendedMode_CheckedChanged(object sender, EventArgs e)
		{
			UpdateList();
		}

		void licenseList_SelectedIndexChanged(object sender, EventArgs e)
		{
			License license = this.SelectedLicense;
			// Each problem description goes on its own line; an empty problems list leaves the box
			// empty.
			if (license == null)
				this.problemsBox.Text = "";
			else
				this.problemsBox.Text = string.Join(Environment.NewLine, license.problems.ConvertAll(problem => problem.description).ToArray());
		}

		//Обработчик кнопки ДОБАВИТЬ ЛИЦЕНЗИЮ
		void addButton_Click(object sender, EventArgs e)
		{
			string report = licenseInformation.getInformationAboutAddedLicense(FileManager.AddNewLicenseFile());
			// A null report shows no message, but the list is rebuilt either way.
			if (report != null)
				MessageBox.Show(report, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
			UpdateList();
		}

		//Обработчик кнопки УДАЛИТЬ ЛИЦЕНЗИЮ
		void deleteButton_Click(object sender, EventArgs e)
		{
			License license = this.SelectedLicense;
			// The path text "Нет" counts as no file, like a null or empty path.
			if (license == null || string.IsNullOrEmpty(license.licencePath) || license.licencePath == "Нет")
			{
				MessageBox.Show("У выбранной строки нет файла лицензии.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
				return;
			}
			string fileName = FileManager.DeleteLicense(license.licencePath);
			MessageBox.Show("Файл лицензии \"" + fileName + "\" удален.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
			UpdateList();
		}

		//Обработчик кнопки ПОЛУЧИТЬ ЛИЦЕНЗИЮ
		void getButton_Click(object sender, EventArgs e)
		{
			// Only records not yet licensed are offered; a null TerminalId returns before any
			// request is sent.
			terminalWithoutLicense choice = new terminalWithoutLicense(this.licenses.FindAll(lic => !lic.isLicensed));
			choice.ShowDialog(this);
			string terminalId = choice.TerminalId;
			choice.Dispose();
			if (terminalId == null)
				return;

			string message = "Не удалось получить лицензию для терминала " + terminalId + ".";
			try
			{
				string licenseText = new ExternalServer().GetExistedLicense(License.GetNameOfProduct(), terminalId);
				// An empty or null licence text counts as failure: it is logged and shown, and
				// nothing is saved.
				if (string.IsNullOrEmpty(licenseText))
				{
					Alnotor.Log.Write(message);
					MessageBox.Show(message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
					return;
				}
				FileManager.SaveLicenseFromSite(licenseText, FileManager.GetNameForLicense(terminalId, License.GetNameOfProduct()));
			}
			catch (Exception ex)
			{
				// Any exception from the request or the save is logged with its details, and the
				// list is not rebuilt.
				Alnotor.Log.Write(message, ex);
				MessageBox.Show(message + "\r\n" + ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			UpdateList();
		}
	}
}
