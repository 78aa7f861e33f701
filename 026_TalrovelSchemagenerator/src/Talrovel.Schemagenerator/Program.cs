using System;
using System.IO;
using System.Windows.Forms;

namespace Talrovel.Schemagenerator
{
	/// <summary>
	/// Start des Schemagenerators ohne Host:
	/// Talrovel.Schemagenerator.exe TW|AW|HZ|NG [Hersteller] [Symbolpfad]
	/// Das Arbeitsverzeichnis ist das Projektverzeichnis; nach einer Übergabe legt der Start die Dokumente
	/// dort als schema.cpw und schema.upw ab (wie es sonst der Host mit GetCPWDoc/GetUPWDoc tut).
	/// </summary>
	internal static class Program
	{
		[STAThread]
		private static void Main(string[] args)
		{
			string strModul;
			switch (args.Length > 0 ? args[0].ToUpper() : "TW")
			{
				case "AW": strModul = "2"; break;
				case "HZ": strModul = "3"; break;
				case "NG": strModul = "6"; break;
				default: strModul = "1"; break;
			}
			string strManufacturer = args.Length > 1 ? args[1] : "";
			string strSymbolPath = args.Length > 2 ? args[2] : Application.StartupPath;
			string strProjectPath = Environment.CurrentDirectory;

			Application.EnableVisualStyles();
			AMainForm form = new AMainForm(strProjectPath + "\\" + "schema.sg2", strModul, strManufacturer, strSymbolPath, Application.StartupPath);
			Application.Run(form);

			if (form.GetCPWDoc() != null)
				form.GetCPWDoc().SaveToFile(Path.Combine(strProjectPath, "schema.cpw"));
			if (form.GetUPWDoc() != null)
				form.GetUPWDoc().Save(Path.Combine(strProjectPath, "schema.upw"));
		}
	}
}
