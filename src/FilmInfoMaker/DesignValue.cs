namespace FilmInfoMaker {
    /// <summary>
    /// Definiert einen Wert der im Design ausgetauscht werden kann
    /// (XmlFilme.Design)
    /// </summary>
    public class DesignValue {

	private string cName;
	private string cPfad;

	/// <summary>
	/// Both values are set only here and are exposed read-only.
	/// </summary>
	public DesignValue(string Name, string Pfad) {
	    cName = Name;
	    cPfad = Pfad;
	}

	/// <summary>
	/// Name des Wertes (X)
	/// </summary>
	public string Name {
	    get { return cName; }
	}

	/// <summary>
	/// Pfad des Wertes (value1)
	/// </summary>
	public string Pfad {
	    get { return cPfad; }
	}
    }
}
