using System;
using System.Globalization;

namespace LanbeRel {
    public class LanbeRel {

	/// <summary>
	/// Normalisiert/Korrigiert/Wandelt einen Datumsstring
	/// </summary>
	/// <param name="dateString">Datum als String</param>
	/// <param name="bDayMonth">Format ist TT.MM und kein TT.MM.JJJJ</param>
	/// <returns>DateTime-Format des Datums</returns>
	public static DateTime NormalizeDate(string dateString, bool bDayMonth) {
		int iPos;
		string cJahr,cMonat;

		dateString = dateString.Trim();

		string cDateSeparator = CultureInfo.CurrentCulture.DateTimeFormat.DateSeparator;

		// Two separators: first try the current culture as it is.
		if ((dateString.IndexOf(cDateSeparator) > -1) && (dateString.LastIndexOf(cDateSeparator) > dateString.IndexOf(cDateSeparator))) {
			try {
				return DateTime.Parse(dateString);
			} catch {
			}
		}


		if (dateString.IndexOf(cDateSeparator) == -1) {

			if (dateString.Length >= 6 && dateString.Length <= 8) {
				// 6 to 8 digits are read as day, month, rest: "010523" becomes "01.05.23" and
				// "01052023" becomes "01.05.2023".
				dateString = dateString.Substring(0, 2) + "." + dateString.Substring(2, 2) + "." + dateString.Substring(4, dateString.Length - 4);
			} else {
				if (dateString.Length == 4) {

					if (bDayMonth) {
						// Four digits with bDayMonth: "0105" becomes "01.05." plus the current
						// year.
						dateString = dateString.Substring(0, 2) + "."
					             + dateString.Substring(2, 2) + "."
					             + DateTime.Now.Year;
					} else {
						// Four digits otherwise are month and two-digit year, with the last day of
						// that month as the day: "0223" gives DaysInMonth(23, 2) = 28, so
						// "28.02.23".
						dateString = DateTime.DaysInMonth(
						                     Convert.ToInt32(dateString.Substring(2, 2)),
						                     Convert.ToInt32(dateString.Substring(0, 2))
						             ).ToString()
						             + "." + dateString.Substring(0, 2) + "."
						             + dateString.Substring(2, 2);
					}

				} else if (dateString.Length <= 2) {

					// Up to two digits are a day in the current month and year: "5" becomes
					// "05.<month>.<year>".
					if (dateString.Length == 1) {
						dateString = "0" + dateString;
					}
					dateString = dateString.Substring(0, 2) + "."
					             + DateTime.Now.Month + "."
					             + DateTime.Now.Year;


				}
			}
		} else {

			// Trailing separators are removed first, so "12." is handled like "12".
			while (dateString.EndsWith(cDateSeparator)) {
				dateString = dateString.Substring(0, dateString.Length - 1);
			}

			if (dateString.Length <= 2) {

				dateString = dateString + "." + DateTime.Now.Month + "." + DateTime.Now.Year;

			} else {
				if (bDayMonth) {
					dateString += "." + DateTime.Now.Year;
				} else {
					// Here the text before the separator is the month and the text after it is the
					// year: "02.24" gives DaysInMonth(24, 2) = 29, so "29.02.24".
					iPos = dateString.IndexOf(cDateSeparator);
					cJahr = dateString.Substring(iPos + 1, dateString.Length - iPos - 1);
					cMonat = dateString.Substring(0, iPos);

					dateString = (DateTime.DaysInMonth(Convert.ToInt32(cJahr), Convert.ToInt32(cMonat))) + "." + dateString;
				}
			}
		}


		try {
			// Always parsed with German rules, to match the dotted forms built above.
			return DateTime.Parse(dateString, CultureInfo.CreateSpecificCulture("de"));
		} catch {
			// Parsing an empty string throws a FormatException, so a failure leaves this method as
			// that exception.
			return DateTime.Parse("");
		}
	}

	/// <summary>
	/// Check ob der string eine Zahl ist
	/// </summary>
	/// <param name="cString">Zu überprüfender String</param>
	/// <returns>true, wenn cString einen Zahl enthält</returns>
	public static bool IsIntString(string cString) {
		try {
			// Convert returns 0 for null, so null counts as a number; values outside the Int32
			// range return false.
			Convert.ToInt32(cString);

			return true;
		} catch {
			return false;
		}
	}

	/// <summary>
	/// Check ob der string eine LONG Zahl ist
	/// </summary>
	/// <param name="cString">Zu überprüfender String</param>
	/// <returns>true, wenn cString einen Long enthält</returns>
	public static bool IsLongString(string cString) {
		try {
			Convert.ToInt64(cString);

			return true;
		} catch {
			return false;
		}
	}

	/// <summary>
	/// Überprüft, ob der String nur numerische Zeichen enthält
	/// </summary>
	/// <param name="cString">Zu überprüfender String</param>
	/// <returns>true, wenn der String nur aus Zahlen bestehr</returns>
	public static bool IsNumString(string cString) {

		int iLen = cString.Length;
		Boolean bCheck = true;

		// Only ASCII '0' to '9' pass. An empty string returns true.
		for (int i = 0; i < iLen; i++) {
			if (cString[i] < 48 || cString[i] > 57) {
				bCheck = false;
				break;
			}
		}

		return bCheck;
	}

	/// <summary>
	/// Überprüft, ob der String nur nummerische Zeichen enthält
	/// </summary>
	/// <param name="cString">Zu überprüfender String</param>
	/// <returns>true, wenn cString nur aus Zahlen und '-' (Minus) oder '.' (Kommastelle) besteht.</returns>
	public static bool IsFloatString(string cString) {
		int iLen = cString.Length;
		Boolean bCheck = true;

		for (int i = 0; i < iLen; i++) {
			if (cString[i] < 48 || cString[i] > 57) {
				// 45 is '-' and 46 is '.'. Only the characters are checked, not their position or
				// count: "1-2.3." passes, "1,5" does not.
				if (cString[i] != 45 && cString[i] != 46) {
					bCheck = false;
					break;
				}
			}
		}

		return bCheck;
	}

	/// <summary>
	/// Eigene MySubstring Funktion um Index-Exceptions zu
	/// vermeiden
	/// </summary>
	/// <param name="cString">String von dem ein Substring erzeugt wird</param>
	/// <param name="iStartPos">Startposition des zu extrahieren Bereichs</param>
	/// <param name="iLaenge">Länge des zu extrahierenden Bereichs</param>
	/// <returns>Den Teilstring, oder den gesamt String wenn Start-/bzw. Endposition
	/// außerhalb des gültigen Bereichs ist</returns>
	public static string MySubstring(string cString, int iStartPos, int iLaenge)
	{

		try {
			// Any failure, including an out-of-range start or length, returns the input unchanged.
			return cString.Substring(iStartPos, iLaenge);
		} catch {
			return cString;
		}

	}

	/// <summary>
	/// Gibt die letzten Zeichen eines Strings zurück
	/// </summary>
	/// <param name="cString">Ausgangs-String</param>
	/// <param name="iLaenge">Anzahl der zurückzuliefernden Stellen</param>
	/// <returns>Restring mit der entsprechenden Länge. Falls iLaenge größer der Stringlänge
	/// ist wird der gesamte String zurück geliefert</returns>
	public static string MyRight(string cString, int iLaenge)
	{

		string cReturn = "";

		try {
			// If iLaenge exceeds the length, the start index becomes negative and the whole string
			// is returned.
			cReturn = cString.Substring(cString.Length - iLaenge, iLaenge);
		} catch {
			cReturn = cString;
		}

		return cReturn;
	}


	/// <summary>
	/// Gibt die ersten Zeichen eines Strings zurück
	/// </summary>
	/// <param name="cString">Ausgangs-String</param>
	/// <param name="iLaenge">Anzahl der zurückzuliefernden Stellen</param>
	/// <returns>Rechter String mit der entsprechenden Länge.Falls iLaenge größer der Stringlänge
	/// ist wird der gesamte String zurück geliefert</returns>
	public static string MyLeft(string cString, int iLaenge)
	{

		string cReturn = "";

		try {
			cReturn = cString.Substring(0, iLaenge);
		} catch {
			cReturn = cString;
		}

		return cReturn;
	}


	/// <summary>
	/// Konvertiert einen String in einen int-Wert
	/// </summary>
	/// <param name="cString">Konvertiert diesen String in eine Int32</param>
	/// <returns>cString als int, bzw. 0, falls Konvertierung fehlschlägt</returns>
	public static int MyValInt32(string cString)
	{

		try {
			// Null gives 0; text that is not a number or is out of range also gives 0.
			return Convert.ToInt32(cString);
		} catch {
			return 0;
		}

	}

	/// <summary>
	/// Konvertiert einen String in einen double-Wert
	/// </summary>
	/// <param name="cString">Konvertiert diesen String in ein double</param>
	/// <returns>cString als double-Zahl, bzw. 0, falls Konvertierung fehlschlägt</returns>
	public static double MyValDouble(string cString)
	{

		try {
			// Parsed with the current culture, so whether "1,5" or "1.5" is read as one and a half
			// depends on the system settings.
			return Convert.ToDouble(cString);
		} catch {
			return 0;
		}
	}

	/// <summary>
	/// Pürft jede einzelne Stelle eines strings auf den Wert "1"
	/// </summary>
	/// <param name="cString">Zu prüfender String</param>
	/// <param name="iStelle">Stelle im String</param>
	/// <returns>true, wenn die entsprechende Stelle gesetzt ist</returns>
	public static Boolean CheckFlag(string cString, int iStelle) {
		try {

			// iStelle is 1-based: CheckFlag("0100", 2) is true. A position outside the string
			// returns false.
			iStelle = iStelle - 1;

			if (cString.Substring(iStelle, 1) == "1") {
				return true;
			} else {
				return false;
			}
		} catch {
			return false;
		}
	}
    }
}
