/*
 * Builds licence tables for a WinForms ListView in two views: a detailed one with one row per
 * licence file and terminal, and a combined one with one row per terminal. Rows come from local
 * licence files via licenseInformation. They can be matched against terminals and licences
 * reported by a local server, filled with end dates and feature flags from device fields, and
 * rechecked through LicenseManager.CheckLicense. They are then turned into ListView items whose
 * icon and status text follow their problems. The combined view groups detailed rows by terminal
 * id, and the detailed view pulls problems back from it, so building the detailed view reads the
 * licences twice. The fill methods add columns and items to the given ListView without clearing
 * it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Alnotor;
using System.Management;
using Alnotor.Licensing;
using Alnotor.Warehouse;
using System.Windows.Forms;
using Alnotor.DataCollection;
using System.Drawing;

namespace LicenseManagerProgram
{
	/// <summary>
	/// One row of licence state for a terminal: the licence and device records it came from, its
	/// flags, its end date and the problems found for it.
	/// </summary>
	public class License
	{
		/// <summary>
		/// These flags start false and only GetOtherFields raises them from device fields, so rows
		/// without a licence keep them false.
		/// </summary>
		public bool banned = false;
		public bool auto = false;
		public bool rdpEnabled = false;
		public bool rfidEnabled = false;
		/// <summary>
		/// Starts true; only rows added for terminals known solely from the server set it false,
		/// which makes the list show "Нет" for product and term.
		/// </summary>
		public bool isLicensed = true;
		/// <summary>
		/// Kept unique by code when added through TryAddProblem; the highest status in it picks the
		/// row's icon index.
		/// </summary>
		public List<LicenseProblem> problems = new List<LicenseProblem>();

		public string terminalId;
		public bool isDated;
		/// <summary>
		/// For undated licences GetOtherFields sets this to DateTime.MaxValue, so merges that keep
		/// the later end date treat a permanent licence as the latest.
		/// </summary>
		public DateTime endDate;
		public LicensingInfo license;
		public DeviceInfo device;
		/// <summary>
		/// Full path of the licence file, or "Нет" for server-only terminals;
		/// CheckWithNewLicenseManager skips rows with that value.
		/// </summary>
		public string licencePath;
		/// <summary>
		/// Set when the row's ListViewItem is built, to the hash code of that item, so a selected
		/// item can be matched back to its License.
		/// </summary>
		public Int32 HashForSearch;

		/// <summary>
		/// Shared by every call: a failed server request sets it false, and later builds in the
		/// same process no longer query the server or show the error again.
		/// </summary>
		public static bool getTerminalsFromServer = true;
		/// <summary>
		/// Two application names joined by "|", passed as one argument to
		/// LicenseManager.CheckLicense.
		/// </summary>
		private static string licAppCompatibleName = "1С Драйвер ТСД Wi-Fi|1С Драйвер ТСД Wi-Fi ПРОФ";

		public License() { }

		/// <summary>
		/// Adds the problem only when no problem with the same code is present, and returns it;
		/// returns null when that code was already there, leaving the existing one in place.
		/// </summary>
		public LicenseProblem TryAddProblem(LicenseProblem rule)
		{
			LicenseProblem current = null;
			LicenseProblem resultRule = this.problems.Find(curproblem => curproblem.code == rule.code);
			if (resultRule == null)
			{
				this.problems.Add(rule);
				current = this.problems.Find(curproblem => curproblem.code == rule.code);
			}
			return current;
		}

		/// <summary>
		/// The order matters: rows are read first, then problems from the combined view are copied
		/// in, then each licence file is rechecked, and only then are items built so the icons see
		/// every problem.
		/// </summary>
		public static List<License> GetInformationForComplexMode(ListView currentList)
		{
			List<License> currentItems = new List<License>();
			currentItems = GetTerminalsForComplexMode();
			currentItems = GetProblemsForComplexMode(currentItems);
			currentItems = CheckWithNewLicenseManager(currentItems);
			currentItems = FillListForComplexMode(currentList, currentItems);
			return currentItems;
		}

		/// <summary>
		/// Returns the same License objects, now carrying HashForSearch for the items just added.
		/// </summary>
		private static List<License> FillListForComplexMode(ListView currentList, List<License> currentItems)
		{
			SetColumnsForComplexMode(currentList);
			List<License> formedItems = new List<License>();
			List<ListViewItem> listsItems = GetListsItemsForComplexMode(currentItems, out formedItems);
			foreach (ListViewItem item in listsItems)
			{
				currentList.Items.Add(item);
			}
			return formedItems;
		}


		/// <summary>
		/// Copies onto each detailed row the problems that the combined per-terminal view found for
		/// its terminal id. Problems such as the "several licences" rule therefore show on every
		/// file row of that terminal. Returns the list unchanged when the combined view is null.
		/// </summary>
		public static List<License> GetProblemsForComplexMode(List<License> currentList)
		{
			List<License> licensesForSimpleMode = new List<License>();
			licensesForSimpleMode = GetTerminalsForSimpleMode();
			if (licensesForSimpleMode == null)
				return currentList;

			foreach (License currentLicense in currentList)
			{
				// The combined list is built from fresh License objects, so only problems move
				// across, not flags or dates.
				License terminalWithProblems = licensesForSimpleMode.Find(license => license.terminalId == currentLicense.terminalId);
				if (terminalWithProblems != null)
				{
					foreach (LicenseProblem terminalProblem in terminalWithProblems.problems)
					{
						currentLicense.TryAddProblem(terminalProblem);
					}
				}
			}

			return currentList;
		}


		/// <summary>
		/// Builds one ListViewItem per row in input order. The icon index is the highest problem
		/// status, and the subitem order must match the columns made by SetColumnsForComplexMode.
		/// </summary>
		private static List<ListViewItem> GetListsItemsForComplexMode(List<License> currentItems, out List<License> formedItems)
		{
			List<ListViewItem> newLists = new List<ListViewItem>();
			formedItems = new List<License>();

			foreach (License curLic in currentItems)
			{
				int maxStatus = 0;
				ListViewItem itemIn = new ListViewItem();
				if (curLic.problems.Count == 0)
				{
					itemIn = new ListViewItem("", 0);

				}
				else
				{
					// Example: problems with statuses 1 and 3 give maxStatus 3, image index 3.
					foreach (LicenseProblem curLicProblem in curLic.problems)
						if (curLicProblem.status > maxStatus)
							maxStatus = curLicProblem.status;

					itemIn = new ListViewItem("", maxStatus);
				}
				// With no problem above status 0 the item is rebuilt without an image index and
				// drawn in dark green.
				if (maxStatus == 0)
				{
					itemIn = new ListViewItem("  ");
					itemIn.ForeColor = Color.DarkGreen;
				}
				itemIn.SubItems.Add(curLic.terminalId);
				// Rows without a licence object, or marked unlicensed, show "Нет" instead of a
				// short product name.
				if (curLic.license != null && curLic.isLicensed)
					itemIn.SubItems.Add(License.GetNameOfProductForList(curLic.license.Application));
				else
					itemIn.SubItems.Add("Нет");
				
				// The date column shows the end date, "Нет" for unlicensed rows or "постоянная"
				// for undated licensed rows.
				if (curLic.isDated)
					itemIn.SubItems.Add(curLic.endDate.ToString("d"));
				else
					if (!curLic.isLicensed)
					itemIn.SubItems.Add("Нет");
				else
					itemIn.SubItems.Add("постоянная");

				// Each enabled feature is written as "4", otherwise as spaces.
				if (curLic.rdpEnabled)
					itemIn.SubItems.Add("4");
				else
					itemIn.SubItems.Add("   ");

				if (curLic.auto)
					itemIn.SubItems.Add("4");
				else
					itemIn.SubItems.Add("   ");

				if (curLic.rfidEnabled)
					itemIn.SubItems.Add("4");
				else
					itemIn.SubItems.Add("   ");

				// A ban overrides every other status and colours the row pink. Otherwise any
				// status-3 problem shows "Демо режим" before dates are considered.
				if (curLic.banned)
				{
					itemIn.SubItems.Add("Забанен");
					itemIn.BackColor = Color.Pink;
				}
				else
				{
					LicenseProblem NotConfirmedStatus = null;
					LicenseProblem demoStatus = curLic.problems.Find(rule => rule.status == 3);
					if (demoStatus != null)
						itemIn.SubItems.Add("Демо режим");
					else
					{
						// The end date must be strictly after today: a licence ending today
						// already shows "Кончился период".
						if (curLic.isDated && curLic.endDate > DateTime.Today)
							itemIn.SubItems.Add("ОК");
						else
							if (curLic.isDated)
							itemIn.SubItems.Add("Кончился период");
						else
							if (!curLic.isLicensed)
							itemIn.SubItems.Add("Демо режим");
						else
							if (NotConfirmedStatus != null)
							itemIn.SubItems.Add("Не подтверждена");
						else
							itemIn.SubItems.Add("ОК");
					}
				}

				itemIn.SubItems.Add(curLic.licencePath);
				newLists.Add(itemIn);

				// No copy is made: the HashForSearch is written onto the caller's object.
				License formedItem = curLic;
				formedItem.HashForSearch = itemIn.GetHashCode();
				formedItems.Add(formedItem);
			}
			return newLists;
		}



		/// <summary>
		/// The terminal id column takes whatever the fixed columns leave:
		/// 20+100+100+50+50+50+100+200 = 670. For example, a 900-pixel list gives it 230.
		/// </summary>
		public static void SetColumnsForComplexMode(ListView currentList)
		{
			int width = currentList.Size.Width;
			int widthColumns = 670;
			currentList.Columns.Add(" ", 20);
			currentList.Columns[0].Width = 20;
			currentList.Columns[0].TextAlign = HorizontalAlignment.Center;
			currentList.Columns.Add("Код терминала", width - widthColumns);
			currentList.Columns.Add("Продукт", 100);
			currentList.Columns.Add("Срок действия", 100);
			currentList.Columns.Add("RDP", 50);
			currentList.Columns.Add("Авто", 50);
			currentList.Columns.Add("RFID", 50);
			currentList.Columns.Add("Состояние", 100);
			currentList.Columns.Add("Расположение файла", 200);
		}

		/// <summary>
		/// Adds a row for every server device that has no local licence row. Each new row is
		/// unlicensed, has path "Нет" and carries rule 5. Its license field stays null, so
		/// GetOtherFields and the product column skip it.
		/// </summary>
		private static List<License> addTerminalWithoutLicenseWiFi(infoFromServer incomeFromServer, List<License> terminals)
		{
			List<LicenseProblem> rules = LicenseProblem.Generaterules();
			foreach (DeviceInfo currentFromServer in incomeFromServer.devices)
			{
				License currentTerm = terminals.Find(curlic => curlic.terminalId == currentFromServer.DeviceId);
				if (currentTerm == null)
				{
					License newTerm = new License();
					newTerm.banned = false;
					newTerm.device = currentFromServer;
					newTerm.isDated = false;
					newTerm.TryAddProblem(rules[5]);
					newTerm.isLicensed = false;
					newTerm.licencePath = "Нет";
					newTerm.rdpEnabled = false;
					newTerm.terminalId = currentFromServer.DeviceId;
					terminals.Add(newTerm);
				}
			}
			return terminals;
		}


		/// <summary>
		/// Compares rows with the server's licence records by terminal id. A locally licensed row
		/// gets rule 6 unless the server record exists and its "licensed" field is true. An
		/// unlicensed row gets rule 7 when the server has no record for it.
		/// </summary>
		private static List<License> checkLicenseInformation(infoFromServer incomeFromServer, List<License> terminals)
		{
			List<LicenseProblem> rules = LicenseProblem.Generaterules();

			foreach (License curTerminal in terminals)
			{
				DeviceInfo deviceInfoWiFi = incomeFromServer.license.Find(curInfo => curInfo.DeviceId == curTerminal.terminalId);
				if (curTerminal.isLicensed)
				{
					if (deviceInfoWiFi != null)
					{
						// A missing "licensed" field counts the same as false.
						if (deviceInfoWiFi.Fields.Contains("licensed"))
						{
							if (!(bool)deviceInfoWiFi.GetField("licensed"))
								curTerminal.TryAddProblem(rules[6]);
						}
						else
							curTerminal.TryAddProblem(rules[6]);
					}
					else
						curTerminal.TryAddProblem(rules[6]);
				}
				else
				{
					// Appended directly rather than through TryAddProblem, so this entry is not
					// checked against existing codes.
					if (deviceInfoWiFi == null)
						curTerminal.problems.Add(rules[7]);
				}
			}
			return terminals;
		}

		/// <summary>
		/// Makes one row for each device listed in each local licence, removes repeats, optionally
		/// merges in the server's terminal list, then fills dates and flags.
		/// </summary>
		private static List<License> GetTerminalsForComplexMode()
		{
			List<License> currentInformation = new List<License>();
			List<licenseInformation> incomeInformation = licenseInformation.GetCurrentLicense();
			foreach (licenseInformation curLicense in incomeInformation)
			{
				foreach (DeviceInfo currentDevice in curLicense.deviceInformation)
				{
					License outTerminal = new License();
					outTerminal.terminalId = currentDevice.DeviceId;
					outTerminal.license = curLicense.licenceInformation;
					outTerminal.licencePath = curLicense.licencePath;
					outTerminal.device = currentDevice;
					currentInformation.Add(outTerminal);
				}
			}
			// Removing repeats must happen before server merging, since that step looks rows up by
			// terminal id.
			currentInformation = ClearFromEqualLicense(currentInformation);

			infoFromServer incomeFromServer = null;
			// A failure is logged and shown in a message box, and the build continues with local
			// data only.
			if (getTerminalsFromServer)
			{
				LocalServer localServer = new LocalServer();
				try
				{
					incomeFromServer = localServer.GetTerminals();
				}
				catch (Exception ex)
				{
					string message = "Произошла ошибка, получения списка зарегистрированных на сервере (" + localServer.dataStorage.Url +
						") терминалов:\r\n\"" + ex.Message + "\"";
					Log.Write(message);
					DialogResult result = MessageBox.Show(message, "", MessageBoxButtons.OK, MessageBoxIcon.Error);
					getTerminalsFromServer = false;
				}
			}

			// incomeFromServer stays null when the server is disabled or the request failed, and
			// then no server-based rows or problems are added.
			if (incomeFromServer != null)
			{
				currentInformation = addTerminalWithoutLicenseWiFi(incomeFromServer, currentInformation);
				currentInformation = checkLicenseInformation(incomeFromServer, currentInformation);
			}
			// Runs last so server-only rows, which have no licence object, are also passed through
			// and keep their default flags.
			currentInformation = GetOtherFields(currentInformation);
			
			return currentInformation;
		}



		/// <summary>
		/// Keeps the first row for each combination of terminal id, licence data and application,
		/// preserving order; this compares licence fields of every row.
		/// </summary>
		private static List<License> ClearFromEqualLicense(List<License> CurrentInformation)
		{
			List<License> newList = new List<License>();
			foreach (License currentTerminal in CurrentInformation)
			{
				License terminal = newList.Find(curterminal => (currentTerminal.terminalId == curterminal.terminalId) &&
					(currentTerminal.license.LicenseData == curterminal.license.LicenseData) && 
					(currentTerminal.license.Application == curterminal.license.Application)	);
				if (terminal == null)
					newList.Add(currentTerminal);
			}
			return newList;
		}

		/// <summary>
		/// Works only on rows with a licence. isDated reflects whether the licence has an end date.
		/// Each feature flag becomes true only when the device field exists and is true.
		/// </summary>
		private static List<License> GetOtherFields(List<License> CurrentInformation)
		{

			foreach (License item in CurrentInformation)
			{
				if (item.license != null)
				{
					item.isDated = true;
					if (item.license.EndDate.HasValue)
					{
						item.endDate = item.license.EndDate.Value;
					}
					else
					{
						item.isDated = false;
						item.endDate = DateTime.MaxValue;
					}
					if (item.device.Fields.Contains("rdpEnabled") && (bool)item.device.GetField("rdpEnabled"))
						item.rdpEnabled = (bool)item.device.GetField("rdpEnabled");
					else
						item.rdpEnabled = false;

					if (item.device.Fields.Contains("autoExchange") && (bool)item.device.GetField("autoExchange"))
						item.auto = (bool)item.device.GetField("autoExchange");
					else
						item.auto = false;

					if (item.device.Fields.Contains("rfidEnabled") && (bool)item.device.GetField("rfidEnabled"))
						item.rfidEnabled = (bool)item.device.GetField("rfidEnabled");
					else
						item.rfidEnabled = false;


					// banned is only raised here, never cleared, so a row keeps its initial false
					// unless the field is present and true.
					if (item.device.Fields.Contains("banned") && (bool)item.device.GetField("banned"))
						item.banned = (bool)item.device.GetField("banned");
				}

			}

			return CurrentInformation;
		}

		/// <summary>
		/// Same order as the detailed view, minus copying problems back, since the combined rows
		/// already carry them.
		/// </summary>
		public static List<License> GetInformationForSimpleMode(ListView currentList)
		{
			List<License> currentItems = new List<License>();
			currentItems = GetTerminalsForSimpleMode();
			currentItems = CheckWithNewLicenseManager(currentItems);
			currentItems = FillListForSimpleMode(currentList, currentItems);
			return currentItems;
		}


		/// <summary>
		/// Rechecks each row's licence file with LicenseManager and returns a new list holding the
		/// same objects in the same order. Every input row appears once. Rows with path "Нет" pass
		/// through unchecked.
		/// </summary>
		public static List<License> CheckWithNewLicenseManager(List<License> incomeLicenses)
		{
			List<LicenseProblem> rules = LicenseProblem.Generaterules();
			List<License> licenses = new List<License>();
			foreach (License item in incomeLicenses)
			{
				try
				{
					if (item.licencePath != "Нет")
					{

						// The check gets the folder of the licence file, not the file itself.
						List<LicensingInfo> CheckInformation = LicenseManager.CheckLicense(
							Path.GetDirectoryName(item.licencePath), item.terminalId, licAppCompatibleName);
						// An empty result adds rule 8.
						if (CheckInformation.Count > 0)
							licenses.Add(CompareCheckInformation(CheckInformation, item));
						else
						{
							item.TryAddProblem(rules[8]);
							licenses.Add(item);
						}
					}
					else
						licenses.Add(item);
				}
				catch (Exception ex)
				{
					// An exception with a message becomes a new problem built from that message
					// and the numbers 3 and 9. One with an empty message adds rule 8 instead.
					if (ex.Message != null && ex.Message != "")
					{
						LicenseProblem rule = new LicenseProblem(ex.Message, 3, 9);
						item.TryAddProblem(rule);
						licenses.Add(item);
					}
					else
					{
						item.TryAddProblem(rules[8]);
						licenses.Add(item);
					}
				}

			}
			return licenses;
		}


		/// <summary>
		/// Confirms the row's claims against the licences LicenseManager returned. Each feature the
		/// row has enabled must be true for this terminal in at least one returned licence. Any
		/// failed check adds rule 8. The row object itself is returned.
		/// </summary>
		private static License CompareCheckInformation(List<LicensingInfo> incomeCheckInformation, License currentLicense)
		{
			List<LicenseProblem> rules = LicenseProblem.Generaterules();
			License curTerminal = new License();
			bool Isverified = true;
			if (currentLicense.auto)
			{
				// The auto, RDP and RFID checks share a pattern: one confirming licence is enough,
				// and a feature the row has off is never checked.
				bool autoExchange = false;
				foreach (LicensingInfo licInformation in incomeCheckInformation)
				{
					LicensingInfo info = licInformation;
					DeviceLicInfo deviceInformationLicense = info.GetDeviceLicInfo(currentLicense.terminalId);
					if (deviceInformationLicense.GetBoolField("autoExchange"))
						autoExchange = true;
				}
				if (!autoExchange)
					Isverified = false;
			}
			if (currentLicense.rdpEnabled)
			{
				bool rdpEnabled = false;
				foreach (LicensingInfo licInformation in incomeCheckInformation)
				{
					LicensingInfo info = licInformation;
					DeviceLicInfo deviceInformationLicense = info.GetDeviceLicInfo(currentLicense.terminalId);
					if (deviceInformationLicense.GetBoolField("rdpEnabled"))
						rdpEnabled = true;
				}
				if (!rdpEnabled)
					Isverified = false;
			}
			if (currentLicense.rfidEnabled)
			{
				bool rfidEnabled = false;
				foreach (LicensingInfo licInformation in incomeCheckInformation)
				{
					LicensingInfo info = licInformation;
					DeviceLicInfo deviceInformationLicense = info.GetDeviceLicInfo(currentLicense.terminalId);
					if (deviceInformationLicense.GetBoolField("rfidEnabled"))
						rfidEnabled = true;
				}
				if (!rfidEnabled)
					Isverified = false;
			}
			// For dated rows the latest end date among returned licences that use an end date must
			// equal the row's end date. A mismatch only counts for the Wi-Fi product. Example:
			// returned end dates A and a later B pass only if the row's date is B.
			if (currentLicense.isDated)
			{
				DateTime MaxEndDate = DateTime.MinValue;
				foreach (LicensingInfo licInformation in incomeCheckInformation)
				{
					LicensingInfo info = licInformation;
					if (info.UseEndDate && info.EndDate > MaxEndDate)
						MaxEndDate = info.EndDate.Value;
				}
				if (currentLicense.endDate != MaxEndDate && currentLicense.license.Application == GetNameOfProduct())
					Isverified = false;
			}
			if (Isverified)
				curTerminal = currentLicense;
			else
			{
				currentLicense.TryAddProblem(rules[8]);
				curTerminal = currentLicense;
			}
			return curTerminal;
		}

		/// <summary>
		/// Same rules as the detailed builder with fewer columns. Its subitems must match
		/// SetColumnsForSimpleMode: id, term, RDP, status and path.
		/// </summary>
		private static List<ListViewItem> GetListsItemsForSimpleMode(List<License> currentItems, out List<License> formedItems, ListView simpleList)
		{
			List<ListViewItem> newLists = new List<ListViewItem>();
			formedItems = new List<License>();

			foreach (License curLic in currentItems)
			{
				int maxStatus = 0;
				ListViewItem itemIn = new ListViewItem();
				if (curLic.problems.Count == 0)
				{
					itemIn = new ListViewItem("", 0);

				}
				else
				{
					foreach (LicenseProblem curLicProblem in curLic.problems)
						if (curLicProblem.status > maxStatus)
							maxStatus = curLicProblem.status;

					itemIn = new ListViewItem("", maxStatus);
				}
				if (maxStatus == 0)
				{
					itemIn = new ListViewItem("  ");
					itemIn.ForeColor = Color.DarkGreen;
				}
				itemIn.SubItems.Add(curLic.terminalId);

				// Undated licensed rows show "постоянная", unlicensed ones "Нет".
				if (curLic.isDated)
					itemIn.SubItems.Add(curLic.endDate.ToString("d"));
				else
					if (!curLic.isLicensed)
						itemIn.SubItems.Add("Нет");
					else
						itemIn.SubItems.Add("постоянная");

				if (curLic.rdpEnabled)
				{
					itemIn.SubItems.Add("4");
				}
				else
					itemIn.SubItems.Add("   ");

				if (curLic.banned)
				{
					itemIn.SubItems.Add("Забанен");
					itemIn.BackColor = Color.Pink;
				}
				else
				{
					LicenseProblem NotConfirmedStatus = null;
					LicenseProblem demoStatus = curLic.problems.Find(rule => rule.status == 3);
					if (demoStatus != null)
						itemIn.SubItems.Add("Демо режим");
					else
					{
						if (curLic.isDated && curLic.endDate > DateTime.Today)
							itemIn.SubItems.Add("ОК");
						else
							if (curLic.isDated)
							itemIn.SubItems.Add("Кончился период");
						else
							if (!curLic.isLicensed)
							itemIn.SubItems.Add("Демо режим");
						else
							if (NotConfirmedStatus != null)
							itemIn.SubItems.Add("Не подтверждена");
						else
							itemIn.SubItems.Add("ОК");
					}
				}

				itemIn.SubItems.Add(curLic.licencePath);
				newLists.Add(itemIn);

				License formedItem = curLic;
				formedItem.HashForSearch = itemIn.GetHashCode();
				formedItems.Add(formedItem);
			}
			return newLists;
		}
		private static List<License> FillListForSimpleMode(ListView currentList, List<License> currentItems)
		{
			SetColumnsForSimpleMode(currentList);
			List<License> formedItems = new List<License>();
			List<ListViewItem> listsItems = GetListsItemsForSimpleMode(currentItems, out formedItems, currentList);
			foreach (ListViewItem item in listsItems)
			{
				currentList.Items.Add(item);
			}
			return formedItems;
		}



		/// <summary>
		/// The fixed columns sum to 20+100+50+100+250 = 520, so the id column gets the list width
		/// minus 520.
		/// </summary>
		public static void SetColumnsForSimpleMode(ListView currentList)
		{
			int width = currentList.Size.Width;
			int widthColumns = 520;
			currentList.Columns.Add(" ", 20);
			currentList.Columns[0].Width = 20;
			currentList.Columns[0].TextAlign = HorizontalAlignment.Center;
			currentList.Columns.Add("Код терминала", width - widthColumns);
			currentList.Columns.Add("Срок действия", 100);
			currentList.Columns.Add("RDP", 50);
			currentList.Columns.Add("Состояние", 100);
			currentList.Columns.Add("Расположение файла", 250);
		}

		/// <summary>
		/// Merges all rows of one terminal id into at most one row. Only Wi-Fi product licences
		/// count, with a preference order. First come current, non-banned licences. Next come the
		/// current ones plus the non-banned ones, when both sets exist. Last comes every Wi-Fi
		/// licence. An id with no Wi-Fi licence gives an empty list.
		/// </summary>
		private static List<License> CombineLicenseForOneId(List<License> incomeLicenses)
		{
			List<LicenseProblem> rules = LicenseProblem.Generaterules();
			List<License> currentLicense = new List<License>();

			// A single unlicensed row, such as a server-only terminal, is returned as it is.
			if (incomeLicenses.Count == 1 && incomeLicenses[0].isLicensed == false)
				return incomeLicenses;
			if (currentLicense.Count == 0)
			{
				foreach (License incomeLicense in incomeLicenses)
				{
					// "Current" means undated or ending strictly after today.
					List<License> notBannedWiFi = 
						incomeLicenses.FindAll(curterminal => (curterminal.license.Application == "1С Драйвер ТСД Wi-Fi") &&
						(!curterminal.isDated || (curterminal.isDated && curterminal.endDate > DateTime.Today)) && (!curterminal.banned));
					if ((notBannedWiFi == null) || (notBannedWiFi.Count == 0))
					{
						// Despite its name this list holds current Wi-Fi rows regardless of ban,
						// and the next one holds non-banned Wi-Fi rows regardless of date.
						List<License> endedWifiLicenses = 
							incomeLicenses.FindAll(curterminal => (curterminal.license.Application == "1С Драйвер ТСД Wi-Fi") && 
							(!curterminal.isDated || (curterminal.isDated && curterminal.endDate > DateTime.Today)));
						List<License> banedLicenses = incomeLicenses.FindAll(curterminal => (curterminal.license.Application == "1С Драйвер ТСД Wi-Fi") && (!curterminal.banned));
						
						// Falls back to all Wi-Fi rows when either partial set is empty, e.g. when
						// every Wi-Fi row is both banned and expired.
						if ((endedWifiLicenses == null) || (banedLicenses == null) ||
							(endedWifiLicenses.Count == 0) || (banedLicenses.Count == 0))
						{
							List<License> allWiFiLicense =
								incomeLicenses.FindAll(curterminal => (curterminal.license.Application == "1С Драйвер ТСД Wi-Fi"));
							if ((allWiFiLicense == null) || (allWiFiLicense.Count == 0))
							{
								break;
							}
							else
							{
								// A single Wi-Fi row is used directly, not cloned, so its problems
								// are added to that row.
								if (allWiFiLicense.Count == 1)
								{
									License localCurLicense = allWiFiLicense[0];
									if (localCurLicense.banned)
										localCurLicense.TryAddProblem(rules[2]);
									if (localCurLicense.isDated && localCurLicense.endDate < DateTime.Today)
										localCurLicense.TryAddProblem(rules[4]);
									currentLicense.Add(localCurLicense);
								}
								else
								{
									foreach (License curwiLicense in allWiFiLicense)
									{
										License relevantWiFiLicense = curwiLicense;
										if (currentLicense.Count == 0)
										{
											// MemberwiseClone is shallow: the clone shares its
											// problems list with the source row, so problems later
											// added to or removed from the merged row also change
											// that row.
											License localCurLicense = (License)relevantWiFiLicense.MemberwiseClone();
											if (localCurLicense.banned)
												localCurLicense.TryAddProblem(rules[2]);
											if (localCurLicense.isDated && localCurLicense.endDate < DateTime.Today)
												localCurLicense.TryAddProblem(rules[4]);
											currentLicense.Add(localCurLicense);
										}
										else
										{
											if (relevantWiFiLicense.banned)
											{
												currentLicense[0].TryAddProblem(rules[2]);
												currentLicense[0].banned = true;
											}
											// A later row that has expired adds rule 4 only if it
											// ended after the merged row's current end date.
											if ((relevantWiFiLicense.isDated && relevantWiFiLicense.endDate < DateTime.Today) &&
												currentLicense[0].endDate < relevantWiFiLicense.endDate)
												currentLicense[0].TryAddProblem(rules[4]);
											// Only endDate is taken from a later, non-banned row
											// that is undated or ends later; isDated stays as the
											// first row's.
											if ((!relevantWiFiLicense.isDated || (relevantWiFiLicense.endDate > currentLicense[0].endDate)) &&
												!relevantWiFiLicense.banned)
												currentLicense[0].endDate = relevantWiFiLicense.endDate;
											if ((relevantWiFiLicense.rdpEnabled) &&
												(!relevantWiFiLicense.isDated ||
												(relevantWiFiLicense.isDated && relevantWiFiLicense.endDate > DateTime.Today)) &&
												!relevantWiFiLicense.banned)
												currentLicense[0].rdpEnabled = true;
										}
									}
								}
							}
						}
						else
						{

							// Rows that are in both sets are added twice; the merge steps give the
							// same result for a repeated row.
							List<License> marginalLicenses = new List<License>();
							if ((endedWifiLicenses != null) && (endedWifiLicenses.Count != 0))
							{
								foreach (License wifi in endedWifiLicenses)
								{
									License curwiLicense = wifi;
									marginalLicenses.Add(curwiLicense);
								}
							}
							if ((banedLicenses != null) && (banedLicenses.Count != 0))
							{
								foreach (License baned in banedLicenses)
								{
									License curwiLicense = baned;
									marginalLicenses.Add(curwiLicense);
								}
							}

							foreach (License curwiLicense in marginalLicenses)
							{
								License relevantWiFiLicense = curwiLicense;
								if (currentLicense.Count == 0)
								{
									License localCurLicense = (License)relevantWiFiLicense.MemberwiseClone();
									if (localCurLicense.banned)
										localCurLicense.TryAddProblem(rules[2]);
									if (localCurLicense.isDated && localCurLicense.endDate < DateTime.Today)
										localCurLicense.TryAddProblem(rules[4]);
									currentLicense.Add(localCurLicense);
								}
								else
								{
									if (relevantWiFiLicense.banned)
									{
										currentLicense[0].TryAddProblem(rules[2]);
										currentLicense[0].banned = true;
									}
									if ((relevantWiFiLicense.isDated && relevantWiFiLicense.endDate < DateTime.Today) &&
										currentLicense[0].endDate < relevantWiFiLicense.endDate)
										currentLicense[0].TryAddProblem(rules[4]);
									if ((!relevantWiFiLicense.isDated || (relevantWiFiLicense.endDate > currentLicense[0].endDate)) &&
										!relevantWiFiLicense.banned)
										currentLicense[0].endDate = relevantWiFiLicense.endDate;
									if ((relevantWiFiLicense.rdpEnabled) &&
										(!relevantWiFiLicense.isDated ||
										(relevantWiFiLicense.isDated && relevantWiFiLicense.endDate > DateTime.Today)) &&
										!relevantWiFiLicense.banned)
										currentLicense[0].rdpEnabled = true;
								}
							}
						}
					}
					else
					{
						foreach (License curwiLicense in notBannedWiFi)
						{
							License relevantWiFiLicense = curwiLicense;
							if (currentLicense.Count == 0)
							{
								License localCurLicense = (License)relevantWiFiLicense.MemberwiseClone();
								if (localCurLicense.banned)
									localCurLicense.TryAddProblem(rules[2]);
								if (localCurLicense.isDated && localCurLicense.endDate < DateTime.Today)
									localCurLicense.TryAddProblem(rules[4]);
								if (GetNameOfProduct() != localCurLicense.license.Application)
									localCurLicense.TryAddProblem(rules[3]);
								currentLicense.Add(localCurLicense);
							}
							else
							{
								if (relevantWiFiLicense.banned)
								{
									currentLicense[0].TryAddProblem(rules[2]);
									currentLicense[0].banned = true;
								}
								if ((relevantWiFiLicense.isDated && relevantWiFiLicense.endDate < DateTime.Today) &&
									currentLicense[0].endDate < relevantWiFiLicense.endDate)
									currentLicense[0].TryAddProblem(rules[4]);
								if ((!relevantWiFiLicense.isDated || (relevantWiFiLicense.endDate > currentLicense[0].endDate)) &&
									!relevantWiFiLicense.banned)
									currentLicense[0].endDate = relevantWiFiLicense.endDate;
								if ((relevantWiFiLicense.rdpEnabled) &&
									(!relevantWiFiLicense.isDated ||
									(relevantWiFiLicense.isDated && relevantWiFiLicense.endDate > DateTime.Today)) &&
									!relevantWiFiLicense.banned)
									currentLicense[0].rdpEnabled = true;
							}
						}
					}

					// Every pass works on the whole list, so the first one gives the result; an id with
					// no Wi-Fi licence leaves it earlier, with nothing found.
					break;
				}
				// A ban on any row of this id, Wi-Fi or not, marks the merged row banned with rule
				// 2.
				foreach (License curterminal in incomeLicenses)
				{
					License relevantWiFiLicense = curterminal;
					if (currentLicense.Count > 0)
					{
						if (relevantWiFiLicense.banned)
						{
							currentLicense[0].banned = true;
							currentLicense[0].TryAddProblem(rules[2]);
						}
					}
				}
				if (currentLicense.Count  > 0)
				{
					// When the id had several rows, the code-3 problem is dropped and rule 1 is
					// added.
					if (incomeLicenses.Count > 1)
					{
						LicenseProblem curDemoRul = currentLicense[0].problems.Find(curProblem => curProblem.code == 3);
						if (curDemoRul != null)
							currentLicense[0].problems.Remove(curDemoRul);
						currentLicense[0].TryAddProblem(rules[1]);
					}
				}
				
				if (currentLicense.Count > 0)
				{
					// One current, non-banned Wi-Fi licence is enough to clear the ban and its
					// code-2 problem, and any such licence that grants RDP raises rdpEnabled.
					List<License> allNotBaned = incomeLicenses.FindAll(curterminal => (curterminal.license.Application == "1С Драйвер ТСД Wi-Fi") &&
						(!curterminal.isDated || (curterminal.isDated && curterminal.endDate > DateTime.Today)) && (!curterminal.banned));
					if ((allNotBaned != null) && (allNotBaned.Count > 0))
					{
						foreach (License curterminal in allNotBaned)
						{
							License relevantWiFiLicense = curterminal;
							currentLicense[0].banned = false;
							if (relevantWiFiLicense.rdpEnabled)
								currentLicense[0].rdpEnabled = true;
							LicenseProblem curBannedRule = currentLicense[0].problems.Find(curProblem => curProblem.code == 2);
							if (curBannedRule != null)
								currentLicense[0].problems.Remove(curBannedRule);
						}
					}
				}
			}

			return currentLicense;
		}

		/// <summary>
		/// Groups the detailed rows by terminal id and merges each group once through
		/// CombineLicenseForOneId. An id whose merge returns an empty list, for example one holding
		/// only non-Wi-Fi licences, does not appear in the combined list.
		/// </summary>
		private static List<License> GetTerminalsForSimpleMode()
		{
			List<License> currentInformation = new List<License>();
			List<License> combinedLicense = new List<License>();
			List<LicenseProblem> rules = LicenseProblem.Generaterules();

			// This rebuilds the detailed rows, including the server query while the shared flag is
			// still true.
			currentInformation = GetTerminalsForComplexMode();
			string productName = GetNameOfProduct();

			foreach (License currentTerminal in currentInformation)
			{
				License equalLicense = combinedLicense.Find(currentCommon => currentCommon.terminalId == currentTerminal.terminalId);
				if (equalLicense == null)
				{
					// Ids already merged are skipped, so each group is combined only on its first
					// row.
					List<License> searchResult = CombineLicenseForOneId(currentInformation.FindAll(curterminal => curterminal.terminalId == currentTerminal.terminalId));
					foreach (License terminal in searchResult)
					{
						// CombineLicenseForOneId as shown returns at most one row, so the result
						// is added directly.
						if (searchResult.Count == 1)
							combinedLicense.Add(terminal);
						else
						{
							License currentRightTerminal = searchResult.Find(ter => ter.license.Application == GetNameOfProduct());
							License equalTerminal = combinedLicense.Find(ter => ter.terminalId == terminal.terminalId);
							if (currentRightTerminal != null && equalTerminal == null)
							{
								combinedLicense.Add(currentRightTerminal);
							}
							else
								if ((currentRightTerminal == null) && (equalTerminal == null))
							combinedLicense.Add(terminal);
							else
							{
								equalTerminal.TryAddProblem(rules[1]);
								equalTerminal.TryAddProblem(rules[3]);
							}
						}
					}
				}
			}

			return combinedLicense;

		}


		/// <summary>
		/// Name of the Wi-Fi product that the merging, filtering and date checks compare against.
		/// </summary>
		public static string GetNameOfProduct()
		{
			string value = "";
			value = "1С Драйвер ТСД Wi-Fi";
			return value;
		}

		/// <summary>
		/// Maps full application names to short labels for the product column by exact,
		/// case-sensitive match; any other name yields an empty string.
		/// </summary>
		public static string GetNameOfProductForList(string name)
		{
			string value = "";
			if (name == "1С Драйвер ТСД")
				value = "Батч";
			if (name == "1С Драйвер ТСД Wi-Fi ПРОФ")
				value = "Wi-Fi Проф";
			if (name == "1С Драйвер ТСД Wi-Fi")
				value = "Wi-Fi";
			if (name == "1С Драйвер ТСД Инвентаризация ОС")
				value = "Инвен-ция ОС";
			if (name == "Инвентаризация имущества РФИД 1С")
				value = "Инвен-ция РФИД 1С";
			return value;
		}

	}

}
