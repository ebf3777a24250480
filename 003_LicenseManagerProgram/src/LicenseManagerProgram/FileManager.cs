using System.Text;

#if COMPACT_FRAMEWORK
using OpenNETCF.Windows.Forms;
#else
using System.Windows.Forms;
#endif

using System.IO;

namespace LicenseManagerProgram
{
	class FileManager
	{
		public static string[] AddNewLicenseFile()
		{
			string[] filesPath = null;
			OpenFileDialog openFileDialog = new OpenFileDialog();
			openFileDialog.Filter = @"Файлы лицензий (*.xml)|*.xml";
			openFileDialog.Multiselect = true;
			openFileDialog.Title = "Установка файла лицензии";
			if (openFileDialog.ShowDialog() == DialogResult.OK)
			{
				string[] paths = openFileDialog.FileNames;
				if (paths.Length == 0)
				{
					MessageBox.Show(@"Ошибка! Файл лицензии не выбран.", "", MessageBoxButtons.OK, MessageBoxIcon.Error);
				}

				string[] licensePaths = licenseInformation.GetLicensePaths();
				filesPath = new string[paths.Length * licensePaths.Length];
				int filesIndex = 0;
				bool wasUpdated = false;

				foreach (string path in paths)
				{
					wasUpdated = false;

					foreach (string licensePath in licensePaths)
					{
						if (licensePath != null && !wasUpdated)
						{
							string fileName = Path.GetFileName(path);
							if (fileName.Length >= 3 && fileName.Substring(0, 3) == "lic")
							{
								File.Copy(path, Path.Combine(licensePath, Path.GetFileName(path)), true);
								filesPath[filesIndex] = path;
								filesIndex++;
								wasUpdated = true;
							}
							else
							{
								string log = @"Неверный формат имени файла лицензии: """ + fileName + @""". Название должно начинаться на ""lic"".";
								Alnotor.Log.Write(log);
								MessageBox.Show(log, "", MessageBoxButtons.OK, MessageBoxIcon.Error);
								return null;
							}
						}
					}
				}
			}

			return filesPath;
		}

		public static string DeleteLicense(string licensePath)
		{
			string fileName = Path.GetFileName(licensePath);
			File.Delete(licensePath);
			return fileName;
		}

		public static string GetNameForLicense(string terminalId, string productName)
		{
			string fileName = "license_";
			fileName += productName + "-";
			if(terminalId.Length > 40)
				fileName += terminalId.Substring(0, 40);
			else
				fileName += terminalId;
			fileName += ".xml";
			return fileName;
		}

		public static void SaveLicenseFromSite(string licenseData, string licenseName)
		{
			string[] licensePaths = licenseInformation.GetLicensePaths();
			
			bool successLicSave = false;
			foreach (var licPath in licensePaths)
				if (licPath != null)
				{
					if (!successLicSave)
					{

						try
						{
							string p = Path.Combine(licPath, licenseName);
							if (!File.Exists(p))
							{
								File.AppendAllText(p, licenseData, Encoding.UTF8);
							}
							else
							{
								File.Delete(p);
								File.AppendAllText(p, licenseData, Encoding.UTF8);
							}
							successLicSave = true;
						}
						catch
						{
							successLicSave = false;
						}
					}
				}			
		}
	}
}
