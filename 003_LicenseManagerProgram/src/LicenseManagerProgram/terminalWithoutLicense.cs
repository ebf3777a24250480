using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Alnotor.Warehouse;

namespace LicenseManagerProgram
{
	public partial class terminalWithoutLicense : Form
	{
		//Определим поиск строки по хеш коду.
		
		public class HashFromList
		{
			public string terminalId;
			public int HashForSearch;

			public HashFromList()
            {
            }
		}
		/// <summary>
		/// Maps each list item to the terminal id it shows. The key is the item's hash code, taken
		/// when the item was added.
		/// </summary>
		List<HashFromList> curHashTable = new List<HashFromList>();
		
		//Конструктор класса.
		
		public terminalWithoutLicense(List<License> currentLicenses)
		{
			InitializeComponent();	
			UpdateList(currentLicenses);
		}
		
		//Обработчик кнопки ОТМЕНА
		void button2_Click(object sender, EventArgs e)
		{
			terminalId = null;
			// With the table empty, the lookup in CloseWihtId finds nothing, so TerminalId stays
			// null even if a row was selected.
			this.curHashTable.Clear();
			this.Close();
		}
		
		private string terminalId;
		public string TerminalId
		{
			get
			{
				return this.terminalId;
			}
			set
			{
				this.terminalId = value;
			}
		}

		//Функция обновляет список подключенных терминалов
		private void UpdateList(List<License> currentLicenses)
		{
			this.curHashTable.Clear();
            // The predicate accepts every license, so license is null only when currentLicenses is
            // empty, and then only the hint column is shown.
            License license = currentLicenses.Find(delegate(License lic) { return !lic.isLicensed || lic.isLicensed; });
            if (license == null)
            {
                this.terminalList.Columns.Add("Нет доступных терминалов. Подсоедините терминал.", this.terminalList.Size.Width);
            }
            else
            
            {
			this.terminalList.Columns.Add("Выберите терминал терминал", this.terminalList.Size.Width);
			foreach (License tL in currentLicenses)
			{
				ListViewItem newItem = this.terminalList.Items.Add(tL.terminalId);
				HashFromList curHash = new HashFromList();
				curHash.terminalId = tL.terminalId;
				// The hash of this same ListViewItem instance is what CloseWihtId later compares
				// against the selected item.
				curHash.HashForSearch = newItem.GetHashCode();
				this.curHashTable.Add(curHash);
			}
            }
		}
		
		//Функция проверяет элемененты списка на предмет выбора
		private void terminalList_SelectedIndexChanged(object sender, EventArgs e)
		{
			ListView CurrentList = sender as ListView;
			if (CurrentList.SelectedItems.Count > 0)
			{
				//если текущий список выбран, то...
				this.GoSelect.Enabled = true;
			}
			else
			{
				this.GoSelect.Enabled = false;
			}
		}
 
		//Функция проверяет хеши в ходе закрытия формы
		//Если хеши листбокса не выбрано, то возвращается null, который проверяется в основном коде.
		//Если хеши сходятся, то возвращается terminalId, как значение, которое в дальнейшем используется для проверки.
		string CloseWihtId()
		{
			string returnTerminalId = null;
            if (this.terminalList.SelectedItems.Count > 0)
		    {
		        HashFromList CurHash=this.curHashTable.Find( curhash => curhash.HashForSearch == this.terminalList.SelectedItems[0].GetHashCode());
		        if (CurHash != null) returnTerminalId = CurHash.terminalId; 
		         else returnTerminalId = null;
            }
			else
			{
				this.GoSelect.Enabled = false;
			}
			return returnTerminalId;
		}
		
		//Событие которое генерится при закрытии формы.
		//Его лучше всего использовать для возвращения значения.
		void terminalWithoutLicense_FormClosed(object sender, FormClosedEventArgs e)
		{
			// TerminalId is assigned only here, after the form closes, so callers should read it
			// after the form has closed. The select button and double-click only close the form;
			// the selection is read here.
			this.TerminalId = this.CloseWihtId();
		}

		void GoSelect_Click(object sender, EventArgs e)
		{
			this.Close();
		}
		void terminalList_DoubleClick(object sender, EventArgs e)
		{
		    ListView CurrentList = this.terminalList;
			if (CurrentList.SelectedItems.Count > 0)
			{
				//если текущий список выбран, то...
				this.Close();
			}
		}
	}
}
