using System;
using System.IO;
using System.Windows.Forms;

namespace Welcome
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Документация драйвера, лежащая рядом с программой
        /// </summary>
        public static string DocFileName = "Руководство пользователя.pdf";

        public MainForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Нажата кнопка настройки драйвера в 1С
        /// </summary>
        private void btnSetup1C_Click(object sender, EventArgs e)
        {
            using (Setup1CForm setup = new Setup1CForm())
            {
                setup.DocPath = Path.Combine(Application.StartupPath, DocFileName);
                // Initialize reports "none found" and starts a single platform itself; only a
                // choice between several needs the dialog.
                if (setup.Initialize())
                    setup.ShowDialog(this);
            }
        }
    }
}
