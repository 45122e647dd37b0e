/*
 * Lists every section and entry of the INI file named by the first argument. It then sets the
 * value given by arguments two to four, saves the file and prints it as XML. Finally it reads the
 * fifth argument as a date and prints it as day.month.year.
 */
namespace LanbeRelExample
{
	using System;
	using LanbeRel;
	
	/// <summary>
	/// Beispiel für LanbeRel: LanbeRelExample.exe datei.ini abschnitt eintrag wert datum
	/// </summary>
	class Program
	{
		static void Main(string[] args)
		{
			MyIni oIni = new MyIni(args[0]);
			foreach (string cCaption in oIni.getAllCaptions()) {
				Console.WriteLine("[" + cCaption + "]");
				foreach (var oEintrag in oIni.getCaption(cCaption)) {
					Console.WriteLine("  " + oEintrag.Key + " = " + oEintrag.Value);
				}
			}
			
			oIni.setValue(args[1], args[2], args[3], true);
			oIni.Save();
			Console.WriteLine(oIni.exportToXml().OuterXml);
			
			Console.WriteLine(LanbeRel.NormalizeDate(args[4], false).ToString("dd.MM.yyyy"));
		}
	}
}
