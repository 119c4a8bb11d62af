using System;
using System.Windows.Forms;

namespace Cytelor
{
	static class Program
	{
		/// <summary>
		/// The program's start: visual styles on, then the main window runs until it closes.
		/// </summary>
		[STAThread]
		static void Main()
		{
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);
			Application.Run(new MainForm());
		}
	}
}
