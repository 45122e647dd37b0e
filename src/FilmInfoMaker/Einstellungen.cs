/*
 * Holds wallpaper gradient settings from the FILMINFO section of an INI file as public integer and
 * boolean fields. ReadFromIni fills every field from MyIni.getValue: numbers are converted with
 * LanbeRel.MyValInt32, the on/off flag comes from the text "J", and the two colours are parsed
 * from comma-separated channel lists by CreateColorFromValue. Each colour is stored as four
 * channel integers. The WallpaperVerlaufFarbeVon and WallpaperVerlaufFarbeBis properties split a
 * Color into those integers on set and rebuild it on get.
 */
namespace FilmInfoMaker
{
    using LanbeRel;
    using System;
    using System.Drawing;    

    public class Einstellungen
    {
        /// <summary>
        /// Read as an integer from the key of the same name, with no range check here.
        /// </summary>
        public int WallpaperTransparenz;
        public bool WallpaperVerlauf;        
        /// <summary>
        /// Position, size, start point and angle of the gradient are each read unchanged from their
        /// own key.
        /// </summary>
        public int WallpaperVerlaufX;
        public int WallpaperVerlaufY;        
        public int WallpaperVerlaufBreite;
        public int WallpaperVerlaufHoehe;        
        public int WallpaperVerlaufStartX;
        public int WallpaperVerlaufStartY;
        public int WallpaperVerlaufWinkel;                
        /// <summary>
        /// Channel fields behind WallpaperVerlaufFarbeVon. They are meant to hold 0 to 255, since
        /// the property getter passes them straight to Color.FromArgb.
        /// </summary>
        public int WallpaperVerlaufFarbeVonAlpha;
        public int WallpaperVerlaufFarbeVonRot;
        public int WallpaperVerlaufFarbeVonGruen;
        public int WallpaperVerlaufFarbeVonBlau;
        /// <summary>
        /// Channel fields behind WallpaperVerlaufFarbeBis, with the same 0 to 255 rule as the Von
        /// channels.
        /// </summary>
        public int WallpaperVerlaufFarbeBisAlpha;
        public int WallpaperVerlaufFarbeBisRot;
        public int WallpaperVerlaufFarbeBisGruen;
        public int WallpaperVerlaufFarbeBisBlau;


        /// <summary>
        /// Overwrites every setting from section FILMINFO. The reads are independent of each other,
        /// and an empty colour value ends up as Gray.
        /// </summary>
        public void ReadFromIni(MyIni oIni)
        {
            WallpaperTransparenz = LanbeRel.MyValInt32(oIni.getValue("FILMINFO", "WallpaperTransparenz", false));
                        
            // Only the exact, case-sensitive text "J" turns the gradient on; "j", "Ja" or an empty
            // value all leave it false.
            WallpaperVerlauf = ((oIni.getValue("FILMINFO", "WallpaperVerlauf", false) == "J") ? true : false);
            
            WallpaperVerlaufX = LanbeRel.MyValInt32(oIni.getValue("FILMINFO", "WallpaperVerlaufX", false));
            WallpaperVerlaufY = LanbeRel.MyValInt32(oIni.getValue("FILMINFO", "WallpaperVerlaufY", false));
                        
            WallpaperVerlaufBreite = LanbeRel.MyValInt32(oIni.getValue("FILMINFO", "WallpaperVerlaufBreite", false));
            WallpaperVerlaufHoehe = LanbeRel.MyValInt32(oIni.getValue("FILMINFO", "WallpaperVerlaufHoehe", false));
                        
            WallpaperVerlaufStartX = LanbeRel.MyValInt32(oIni.getValue("FILMINFO", "WallpaperVerlaufStartX", false));
            WallpaperVerlaufStartY = LanbeRel.MyValInt32(oIni.getValue("FILMINFO", "WallpaperVerlaufStartY", false));
            WallpaperVerlaufWinkel = LanbeRel.MyValInt32(oIni.getValue("FILMINFO", "WallpaperVerlaufWinkel", false));

            // Assigning through the property stores the parsed colour's A, R, G and B in the four
            // channel fields. For example, "10,20" stores Gray's channels.
            this.WallpaperVerlaufFarbeVon = CreateColorFromValue(oIni.getValue("FILMINFO", "WallpaperVerlaufFarbeVon", false));
            this.WallpaperVerlaufFarbeBis = CreateColorFromValue(oIni.getValue("FILMINFO", "WallpaperVerlaufFarbeBis", false));
         }



        public System.Drawing.Color WallpaperVerlaufFarbeVon
        {
            get
            {
                // The colour is rebuilt on every read. Color.FromArgb throws ArgumentException if
                // any channel field was set directly outside 0 to 255.
                return System.Drawing.Color.FromArgb(WallpaperVerlaufFarbeVonAlpha, WallpaperVerlaufFarbeVonRot, WallpaperVerlaufFarbeVonGruen, WallpaperVerlaufFarbeVonBlau);
            }
            set
            {
                // Color's byte channels widen to int, so values stored here always stay within 0
                // to 255 and the getter rebuilds the same ARGB value.
                WallpaperVerlaufFarbeVonAlpha = value.A;
                WallpaperVerlaufFarbeVonRot = value.R;
                WallpaperVerlaufFarbeVonGruen = value.G;
                WallpaperVerlaufFarbeVonBlau = value.B;
            }
        }

        public System.Drawing.Color WallpaperVerlaufFarbeBis
        {
            get
            {
                // Built the same way as WallpaperVerlaufFarbeVon, from the four Bis channel
                // fields.
                return System.Drawing.Color.FromArgb(WallpaperVerlaufFarbeBisAlpha, WallpaperVerlaufFarbeBisRot, WallpaperVerlaufFarbeBisGruen, WallpaperVerlaufFarbeBisBlau);
            }
            set
            {
                WallpaperVerlaufFarbeBisAlpha = value.A;
                WallpaperVerlaufFarbeBisRot = value.R;
                WallpaperVerlaufFarbeBisGruen = value.G;
                WallpaperVerlaufFarbeBisBlau = value.B;
            }
        }

        //Für die Farbeigenschaften
        private Color CreateColorFromValue(string cColor) {
            // Parses "R,G,B": for example, "255,128,0" gives that colour fully opaque, with alpha
            // 255; "R,G,B,A" gives it with alpha A. Empty text or any other number of parts gives
            // Gray.
            Color Farbe = new Color();



            if (cColor.Length > 0) {

                // Split keeps empty entries, so "1,2," counts as three parts and its empty third
                // part is passed to MyValInt32.
                if (cColor.Split(new char[] { ',' }).Length == 3) {
                    int iR = LanbeRel.MyValInt32(cColor.Split(new char[] { ',' })[0]);
                    int iG = LanbeRel.MyValInt32(cColor.Split(new char[] { ',' })[1]);
                    int iB = LanbeRel.MyValInt32(cColor.Split(new char[] { ',' })[2]);
                    Farbe = Color.FromArgb(iR, iG, iB);
                } else {
                    if (cColor.Split(new char[] { ',' }).Length == 4) {
                        int iR = LanbeRel.MyValInt32(cColor.Split(new char[] { ',' })[0]);
                        int iG = LanbeRel.MyValInt32(cColor.Split(new char[] { ',' })[1]);
                        int iB = LanbeRel.MyValInt32(cColor.Split(new char[] { ',' })[2]);
                        int iA = LanbeRel.MyValInt32(cColor.Split(new char[] { ',' })[3]);
                        // Alpha comes last in the text but first in FromArgb. For example,
                        // "10,20,30,40" gives A=40, R=10, G=20, B=30.
                        Farbe = Color.FromArgb(iA, iR, iG, iB);
                    } else { Farbe = Color.Gray; }
                }
            } else { Farbe = Color.Gray; }


            return Farbe;
        }
    }
}
