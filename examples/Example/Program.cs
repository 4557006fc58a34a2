using System;
using System.Windows.Forms;
using NorreTec;

namespace NorreTec.Example
{
	/// <summary>
	/// The host's part: a form with TelmeVelUC filling it. Optional arguments: a language index
	/// (0 English, 1 Deutsch, 2 Čeština, 3 Slovenština, 4 Polska) and a name to find.
	/// </summary>
	static class Program
	{
		[STAThread]
		static void Main(string[] args)
		{
			Form form = new Form();
			form.Text = "TelmeVelUC";
			form.ClientSize = new System.Drawing.Size(800, 612);
			TelmeVelUC kalendar = new TelmeVelUC();
			kalendar.Dock = DockStyle.Fill;
			form.Controls.Add(kalendar);

			if (!kalendar.LicOK())
				kalendar.ShowLicense();

			if (args.Length > 0)
			{
				kalendar.SetLang(int.Parse(args[0]));
				kalendar.SetTexts();
			}
			Console.WriteLine(kalendar.IconText);
			if (args.Length > 1)
				Console.WriteLine("FindName(\"" + args[1] + "\"): " + kalendar.FindName(args[1]));
			Console.WriteLine(kalendar.GetInfo());

			Application.Run(form);
		}
	}
}
