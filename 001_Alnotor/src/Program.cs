/*
 * Turns on visual styles and GDI text rendering, which must come before any window exists, then
 * runs ConfigForm as the main window.
 */
using System;
using System.Windows.Forms;
using Alnotor.Warehouse.Server;

namespace PrintServer.Config
{
	static class Program
	{
		/// <summary>
		/// Главная точка входа приложения.
		/// </summary>
		[STAThread]
		static void Main()
		{
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);
			Application.Run(new ConfigForm());
		}
	}
}
