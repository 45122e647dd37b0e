/*
 * Pairs a name with a number. Both are set once in the constructor and are only exposed through
 * read-only properties, so a LogoValue never changes.
 */
using System.Windows.Forms;


namespace FilmInfoMaker
{
    public class LogoValue
    {
        private string cName;
        private int iNummer;
        public LogoValue(string Name, int Nummer)
        {
            cName = Name;
            iNummer = Nummer;
        }
        public string Name
        {
            get
            {
                return cName;
            }
        }
        public int Nummer
        {
            get
            {
                return iNummer;
            }
        }
    }
}
