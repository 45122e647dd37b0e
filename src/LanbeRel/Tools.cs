namespace LanbeRel
{
	using System;
	using System.IO;
	using System.Reflection;
	using System.Net;

	/// <summary>
	/// Description of Tools.
	/// </summary>
	public class Tools
	{
		/// <summary>
		/// Ermittelt das Programmverzeichnis
		/// </summary>
		public static string GetAppPath {
			// Uses the file path of the first module of the executing assembly, so the result is
			// the directory of this library's file, not necessarily the entry program's.
			get { return Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName); }
		}

		/// <summary>
		/// Gibt den Programmnamen des aktuell ausgeführten Programms zurück
		/// </summary>
		public static string GetAppName {
			get { return Assembly.GetExecutingAssembly().GetName().Name; }
		}

		/// <summary>
		/// Gibt die IP unseres Rechners zurück
		/// </summary>
		public static string GetMyIP {
			// Returns only the first address the host resolves to, which may be IPv6.
			get { return System.Net.Dns.GetHostEntry(Tools.GetMyHostName).AddressList[0].ToString(); }
		}

		/// <summary>
		/// Gibt den Host-Namen unseres Rechners zurück
		/// </summary>
		public static string GetMyHostName {
			get { return System.Net.Dns.GetHostName(); }
		}
		/// <summary>
		/// Replaces only the two characters shown; all others pass through unchanged.
		/// </summary>
		public static string Ansi2OEM(string cAnsi)
		{
			cAnsi = cAnsi.Replace('Ä', '#');
			cAnsi = cAnsi.Replace('ä', '*');
			return cAnsi;
		}
		
	}
}
