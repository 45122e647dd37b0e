using System;
using System.IO;
using System.Xml;
using System.Text;
using System.Text.RegularExpressions;
using System.Collections.Generic;

namespace LanbeRel {
    /// <summary>
    /// Keeps the whole file as a list of lines in memory; every read and edit works on this list,
    /// and only Save writes it back, so comments, blank lines and order survive a round trip.
    /// </summary>
    public class MyIni {

	/// <summary>
	/// Interner Puffer für den Datei-Inhalt 
	/// </summary>
	private List<string> lines = new List<string>();

	/// <summary>
	/// Reguläre Expression, die einen Eintrag von der Form
	/// EIN_WERT = WERT
	/// beschreibt.
	/// </summary>
	private Regex regEntry;

	/// <summary>
	/// Reguläre Expression, die die Überschrift in der Form
	/// [CAPTION]
	/// beschreibt
	/// </summary>
	private Regex regCaption;

	/// <summary>
	/// Beinhaltet den Dateiname der Datei
	/// </summary>
	private string FileName = "";

	/// <summary>
	/// Kommentarzeichen, die als String Carakter abgelegt sind
	/// (Voreinstellung: # oder ; )
	/// </summary>
	private string CommentCharacters = "#;";

	/// <summary>
	/// Schablone für einen Kommentar (für reg. Exp)
	/// </summary>
	private string regCommentStr = "";

	/// <summary>
	/// Leererer Konstruktor 
	/// </summary>
	public MyIni() {

	    // Optional trailing comment: whitespace, one comment character, then the rest of the line
	    // in the group "comment".
	    regCommentStr = @"(\s*[" + CommentCharacters + @"](?<comment>.*))?";
	    // Key is everything up to the first '='. The value stops at the next '=' or comment
	    // character, so "a=b;x" yields value "b" and comment "x", and a value containing '=' does
	    // not match.
	    this.regEntry = new Regex(@"^[ \t]*(?<entry>([^=])+)=(?<value>([^=" + CommentCharacters + "])+)" + regCommentStr + "$");
	    // Caption line: one bracketed name, optionally followed by a comment, e.g. "[main] ;
	    // note".
	    this.regCaption = new Regex(@"^[ \t]*(\[(?<caption>([^\]])+)\]){1}" + regCommentStr + "$");
	}

	/// <summary>
	/// Konstruktor mit FileName
	/// </summary>
	/// <param name="filename">FileName/Path der zu ladenden Datei</param>
	public MyIni(string filename) : this() {

	    // Datei existiert nicht, also neu erstellen
	    if (!File.Exists(filename)) {
		// A missing file is created empty so that the reader below and a later Save always find a
		// file.
		FileStream fs;
		try {
		    fs = new FileStream(filename, FileMode.Create);
		    fs.SetLength(0);
		    fs.Close();
		} catch (IOException ex) {
		    throw new IOException("Fehler beim anlegen der Datei " + filename, ex);
		} catch {
		    throw new IOException("Fehler beim anlegen der Datei " + filename);
		}

	    }

	    this.FileName = filename;

	    // Encoding.Default is the system ANSI code page; Save uses the same encoding so characters
	    // written are read back unchanged.
	    using (StreamReader sr = new StreamReader(this.FileName, Encoding.Default)) {
		// Gesamte Datei in lines Array einlesen
		while (!sr.EndOfStream) {
		    // Trailing whitespace is dropped on load and is therefore not written back by Save.
		    lines.Add(sr.ReadLine().TrimEnd());
		}
	    }

	}


	/// <summary>
	/// Speichert die in der INI-Datei
	/// abgelegten INI-Werte auf der Festplatte ab
	/// </summary>
	/// <returns>true bei Erfolg, Exception bei Fehlern</returns>
	public bool Save() {

	    // Only an instance built without a file name and never given one ends up here.
	    if (this.FileName == "") {
		return false;
	    }

	    try {
		// Overwrites the whole file with the buffer.
		using (StreamWriter sw = new StreamWriter(this.FileName, false, Encoding.Default)) {
		    foreach (string line in lines) {
			sw.WriteLine(line);
		    }
		}
	    } catch (IOException ex) {
		    throw new IOException("Fehler beim Schreiben der Datei " + fileName, ex);
	    } catch {
		    throw new IOException("Fehler beim Schreiben der Datei " + fileName);
	    }

	    return true;
	}


	/// <summary>
	/// Name der Datei von der die Einstellungen gelesen werden
	/// </summary>
	public string fileName {
	    get {
		return FileName;
	    }
	    set {
		FileName = value;
	    }
	}


	/// <summary>
	/// Liefert das Verzeichnis, wo die Datei liegt von
	/// welchen die Werte gelesen werden.
	/// </summary>
	/// <returns></returns>
	public string getDirectory() {
	    return Path.GetDirectoryName(FileName);
	}


	/// <summary>
	/// Sucht nach einem BLOCK
	/// </summary>
	/// <param name="Caption">Name des BLOCK [CAPTION]</param>
	/// <param name="CaseSensitive">true:Groß/Kleinschreibung wird berücksichtigt, false sonst</param>
	/// <returns>Index der Zeile oder -1, falls nicht gefunden wird</returns>
	private int SearchCaptionLine(string Caption, bool CaseSensitive) {

	    // Compares the whole trimmed line, so "[main] ; note" is not found here, though
	    // getAllCaptions lists it.
	    if (!CaseSensitive) {
		Caption = Caption.ToLower();
	    }


	    for (int i = 0; i < lines.Count; i++) {

		string line = lines[i].Trim();

		if (line == "") {
		    continue;
		}

		if (!CaseSensitive) {
		    line = line.ToLower();
		}

		if (line == "[" + Caption + "]") {
		    return i;
		}
	    }

	    return -1;
	}


	/// <summary>
	/// Sucht nach einem Einstellungswert
	/// </summary>
	/// <param name="Caption">BLOCK, also unter welcher Überschrift der Wert gesucht wird</param>
	/// <param name="Entry">Name des EINSTELLUNGSWERTES</param>
	/// <returns>Index der Zeile oder -1, wenn nicht gefunden wird</returns>
	private int SearchEntryLine(string Caption, string Entry, bool CaseSensitive) {

	    // Sections are always matched case-insensitively; only the entry name honours
	    // CaseSensitive.
	    Caption = Caption.ToLower();

	    if (!CaseSensitive) {
		Entry = Entry.ToLower();
	    }

	    int captionLine = SearchCaptionLine(Caption,false);
	    if (captionLine < 0) {
		return -1;
	    }


	    for (int i = captionLine + 1; i < lines.Count; i++) {

		string line = lines[i].Trim();

		if (line == "") {
		    continue;
		}

		if (!CaseSensitive) {
		    line = line.ToLower();
		}

		// The next header ends the section.
		if (line.StartsWith("[")) {
		    break;
		}

		// The entry must be written without whitespace before '=': "name=x" is found, "name = x"
		// is not. Commented lines are skipped.
		if (!Regex.IsMatch(line, @"^[ \t]*[" + CommentCharacters + "]") && line.StartsWith(Entry + "=")) {
		    return i;
		}
	    }

	    return -1;
	}

	/// <summary>
	/// Kommentiert einen Einstellungswert aus
	/// </summary>
	/// <param name="Caption">Name der Überschrift/des Blocks [CAPTION]</param>
	/// <param name="Entry">Einstellungswert</param>
	/// <param name="CaseSensitive">true, falls Groß/Kleinschreibung unterschieden wird</param>
	/// <returns>true, falls erfolgreich</returns>
	public bool commentValue(string Caption, string Entry, bool CaseSensitive) {

	    int line = SearchEntryLine(Caption, Entry, CaseSensitive);
	    if (line <0) {
		return false;
	    }

	    lines[line] = CommentCharacters[0] + lines[line];

	    return true;

	}

	/// <summary>
	/// Löscht einen Einstellungswert
	/// </summary>
	/// <param name="Caption">Name der Überschrift/des Blocks [CAPTION]</param>
	/// <param name="Entry">Einstellungswert</param>
	/// <param name="CaseSensitive">true, falls Groß/Kleinschreibung unterschieden wird</param>
	/// <returns>true, falls erfolgreich</returns>
	public bool deleteValue(string Caption, string Entry, bool CaseSensitive) {

	    int line = SearchEntryLine(Caption, Entry, CaseSensitive);
	    if (line < 0) {
		return false;
	    }

	    lines.RemoveAt(line);

	    return true;
	}


	/// <summary>
	/// Liest den Wert eines Enstellungswert aus
	/// </summary>
	/// <param name="Caption">Name der Überschrift/des Blocks [CAPTION]</param>
	/// <param name="Entry">Einstellungswert</param>
	/// <param name="CaseSensitive">true, falls Groß/Kleinschreibung unterschieden wird</param>
	/// <returns>Wert falls gefunden, leerer String falls nicht gefunden</returns>
	public  string getValue(string Caption, string Entry, bool CaseSensitive) {

	    int line = SearchEntryLine(Caption, Entry, CaseSensitive);
	    if (line < 0) {
		return "";
	    }

	    int iEquals = lines[line].IndexOf("=");

	    if (iEquals < 0) {
		return "";
	    }

	    return lines[line].Substring(iEquals + 1).Trim();
	}

	/// <summary>
	/// Schreibt einen Wert in die Datei, bzw. in den internen Puffer
	/// und schreibt den Puffer erst beim "Save"-Aufruf in die Datei
	/// </summary>
	/// <param name="Caption">Name der Überschrift/des Blocks [CAPTION]</param>
	/// <param name="Entry">Einstellungswert</param>
	/// <param name="Value">Wert der geschrieben werden soll</param>
	/// <param name="CaseSensitive">true, falls Groß/Kleinschreibung unterschieden wird</param>
	/// <returns>true, wenn erfolgreich</returns>
	public bool setValue(string Caption, string Entry, string Value, bool CaseSensitive) {

	    // Lowered here, so a section created below is written as "[main]" even for "Main".
	    Caption = Caption.ToLower();

	    if (!CaseSensitive) {
		Entry = Entry.ToLower();
	    }

	    int commentedAt = -1;

	    int captionLine = SearchCaptionLine(Caption, false);

	    // Unknown section: appended with its entry at the end of the file.
	    if (captionLine < 0) {
		lines.Add("[" + Caption + "]");
		lines.Add(Entry + "=" + Value);
		return true;
	    }

	    int entryLine = SearchEntryLine(Caption, Entry, CaseSensitive);

	    for (int i = captionLine + 1; i < lines.Count; i++) {

		string line = lines[i].Trim();

		if (!CaseSensitive) {
		    line = line.ToLower();
		}

		if (line == "") {
		    continue;
		}


		// Reaching the next header inserts the entry as the last line of this section, before that
		// header.
		if (line.StartsWith("[")) {
		    lines.Insert(i, Entry + "=" + Value);
		    return true;
		}

		// Commented entries are considered only when no active entry exists. Only the first
		// character is stripped, so "#name=5" becomes "name=5".
		if (entryLine < 0 && Regex.IsMatch(line, @"^[ \t]*[" + CommentCharacters + "]")) {
		    string aline = line.Substring(1).Trim();
		    if (aline.StartsWith(Entry + "=")) {
			int iEquals = aline.IndexOf("=");

			// Same value as the commented line: the comment is removed instead of adding a second
			// line.
			if (iEquals > 0 && Value == aline.Substring(iEquals + 1).Trim()) {
			    lines[i] = aline;
			    return true;
			} else {
			    // Different value: remember the commented line so the new entry can follow it.
			    commentedAt = i;
			}
		    }
		} else if (line.StartsWith(Entry + "=")) {
		    lines[i] = Entry + "=" + Value;
		    return true;
		}
	    }

	    // Only reached when the section runs to the end of the file; captionLine + 1 is at least
	    // 1, so a set commentedAt is always greater than 0.
	    if (commentedAt > 0) {
		lines.Insert(commentedAt + 1, Entry + "=" + Value);
	    } else {
		lines.Insert(captionLine + 1, Entry + "=" + Value);
	    }

	    return true;
	}

	/// <summary>
	/// Liest alle Einstellungswerte (Entry und Value) eines Abschnitts (Caption)
	/// </summary>
	/// <param name="Caption">Name der Überschrift/des Blocks [CAPTION]</param>
	/// <returns>Liefert eine SortedList (key=Entry, Value=Einstellungswert) zurück</returns>
	public SortedList<string, string> getCaption(string Caption) {

	    SortedList<string, string> outList = new SortedList<string, string>();

	    bool active = false;

	    for (int i = 0; i < lines.Count; i++) {

		string line = lines[i].Trim();

		if (line == "") {
		    continue;
		}


		if (!active) {
		    // Compared case-insensitively, like SearchCaptionLine.
		    if (line.ToLower() == "[" + Caption.ToLower() + "]") {
			active = true;
		    }
		    continue;
		} else {
		    if (line.StartsWith("[")) {
			break;
		    }
		    if (Regex.IsMatch(line, @"^[ \t]*[" + CommentCharacters + "]")) {
			continue;
		    }

		    int iEquals = line.IndexOf("=");

		    if (iEquals < 0) {
			// A line without '=' becomes a key with an empty value.
			outList.Add(line, "");
			continue;
		    }

		    // SortedList.Add throws on a duplicate key, so a section with the same entry name
		    // twice fails here.
		    outList.Add(line.Substring(0, iEquals).Trim(), line.Substring(iEquals + 1).Trim());
		}

	    }

	    return outList;
	}


	/// <summary>
	/// Sammelt alle BLÖCKE auf
	/// </summary>
	/// <returns>Liefert eine Liste von Überschriften/Blöcken</returns>
	public List<string> getAllCaptions() {

	    List<string> captions = new List<string>();

	    for (int i = 0; i < lines.Count; i++) {

		Match match = regCaption.Match(lines[i]);

		if (match.Success) {
		    captions.Add(match.Groups["caption"].Value.Trim());
		}
		    
	    }

	    return captions;
	}

	/// <summary>
	/// Exportiert die Daten der INI-Datei in ein XML-Dokument
	/// </summary>
	/// <returns>Liefert die INI-Datei in einem XmlDokument zurück</returns>
	public XmlDocument exportToXml() {

	    XmlDocument xDoc = new XmlDocument();

	    // The file name without extension becomes the root element name.
	    XmlElement rootElement = xDoc.CreateElement(Path.GetFileNameWithoutExtension(this.fileName));
	    xDoc.AppendChild(rootElement);

	    XmlElement catElement = null;

	    for (int i = 0; i < lines.Count; i++) {

		Match rEntry = regEntry.Match(lines[i]);
		Match rCaption = regCaption.Match(lines[i]);
		
		// Tested before the entry pattern because "[a=b]" also matches regEntry, as key "[a" with
		// value "b]".
		if (rCaption.Success) {
		    catElement = xDoc.CreateElement(rCaption.Groups["caption"].Value.Trim());
		    rootElement.AppendChild(catElement);
		    continue;
		}

		// Commented entries are skipped, as in getCaption: "#name" is no valid element name.
		if (rEntry.Success && !Regex.IsMatch(lines[i], @"^[ \t]*[" + CommentCharacters + "]")) {
 
			XmlElement valElement = xDoc.CreateElement(rEntry.Groups["entry"].Value.Trim());

			// Set as text, so a value containing '<' or '&' is escaped, not parsed as markup.
			valElement.InnerText = rEntry.Groups["value"].Value.Trim();

			// Entries before the first header are placed directly under the root.
			if (catElement == null) {
			    rootElement.AppendChild(valElement);
			} else {
			    catElement.AppendChild(valElement);
			}

			continue;
		}

	    }

	    return xDoc;
	}

	/// <summary>
	/// Anzahl der Einstellungen
	/// </summary>
	/// <returns>Anzahl der Einstellungen</returns>
	public long Count() {

	    // Counts every buffered line, including headers, comments and blank lines.
	    return lines.Count;

	}
    }
}
