[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace FilmInfoMaker.Tests
{
	using System.IO;
	using System.Reflection;
	
	/// <summary>
	/// Reaches the forms' private handlers and controls, as the designer wiring does.
	/// </summary>
	static class Hilfe
	{
		const BindingFlags Privat = BindingFlags.NonPublic | BindingFlags.Instance;
		
		public static T Feld<T>(object o, string cName)
		{
			return (T)o.GetType().GetField(cName, Privat).GetValue(o);
		}
		
		public static void Rufe(object o, string cName, params object[] args)
		{
			o.GetType().GetMethod(cName, Privat).Invoke(o, args);
		}
		
		/// <summary>
		/// A new file name in the temp folder; the file does not exist yet.
		/// </summary>
		public static string TempPfad(string cEndung)
		{
			return Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + cEndung);
		}
		
		/// <summary>
		/// Writes the lines to a new file in the temp folder and returns its path.
		/// </summary>
		public static string TempIni(params string[] lines)
		{
			string cPfad = TempPfad(".ini");
			File.WriteAllLines(cPfad, lines);
			return cPfad;
		}
	}
}
