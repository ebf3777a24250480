/*
 * Lists the 1C bases handed to the constructor and reports the one the user picked through
 * SelectedBase. OK starts disabled in the designer and is enabled only while a row is selected, so
 * it cannot be pressed with nothing selected.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Welcome
{
    /// <summary>
    /// Выбор информационной базы 1С 8.1 из списка
    /// </summary>
    public partial class Select1CBaseForm : Form
    {
        public Select1CBaseForm(List<OneCBase> bases)
        {
            InitializeComponent();
            // Each item shows the base's name and keeps the OneCBase itself in Tag, which
            // SelectedBase casts back. Two bases with the same name stay separate items.
            foreach (OneCBase ibase in bases)
                this.basesList.Items.Add(new ListViewItem(ibase.Name) { Tag = ibase });
        }

        /// <summary>
        /// Выбранная база; null, если ничего не выбрано
        /// </summary>
        public OneCBase SelectedBase
        {
            get
            {
                if (this.basesList.SelectedItems.Count == 0)
                    return null;
                return (OneCBase)this.basesList.SelectedItems[0].Tag;
            }
        }

        private void basesList_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.btnOk.Enabled = this.basesList.SelectedItems.Count > 0;
        }
    }
}
