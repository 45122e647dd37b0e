/*
 * Supplies a fixed program version string through the static read-only Programmversion property.
 */
namespace FilmInfoMaker
{
    internal class _Version
    {
        private static string _cVersion = "FilmInfoMaker 1.5.0.2 (22.11.2012)";

        public static string Programmversion
        {
            get
            {
                return _cVersion;
            }
        }
    }
}
