/*
 * Drives the forms through Hilfe's reflection, setting private fields and calling private handlers
 * directly instead of raising real UI events. Lies builds settings from a temporary INI file. Bild
 * makes a white picture with one black rectangle whose position the tests can predict. Drop wraps
 * a one-file list the way a file drop would.
 */
namespace FilmInfoMaker.Tests
{
	using System;
	using System.Drawing;
	using System.IO;
	using System.Windows.Forms;
	using LanbeRel;
	using Xunit;
	
	public class FormTests
	{
		static Einstellungen Lies(params string[] lines)
		{
			Einstellungen oEinstellungen = new Einstellungen();
			oEinstellungen.ReadFromIni(new MyIni(Hilfe.TempIni(lines)));
			return oEinstellungen;
		}
		
		/// <summary>
		/// A white picture with one black rectangle.
		/// </summary>
		static Bitmap Bild(int iBreite, int iHoehe, Rectangle rect)
		{
			Bitmap bmp = new Bitmap(iBreite, iHoehe);
			using (Graphics g = Graphics.FromImage(bmp)) {
				g.Clear(Color.White);
				g.FillRectangle(Brushes.Black, rect);
			}
			return bmp;
		}
		
		static DragEventArgs Drop(string cDatei)
		{
			// Key state and position are 0 because LadeBild only reads the file list.
			return new DragEventArgs(new DataObject(DataFormats.FileDrop, new[] { cDatei }), 0, 0, 0, DragDropEffects.Copy, DragDropEffects.Copy);
		}
		
		[Fact]
		public void ReadFromIniReadsFlagNumbersAndColours()
		{
			// "J" sets the flag and three parts give an opaque colour. An empty FarbeBis falls
			// back to gray.
			Einstellungen o = Lies("[FILMINFO]", "WallpaperVerlauf=J", "WallpaperVerlaufBreite=300",
			                       "WallpaperVerlaufFarbeVon=255,128,0", "WallpaperVerlaufFarbeBis=");
			Assert.True(o.WallpaperVerlauf);
			Assert.Equal(300, o.WallpaperVerlaufBreite);
			Assert.Equal(Color.FromArgb(255, 255, 128, 0), o.WallpaperVerlaufFarbeVon);
			// Compared with ToArgb because Color.Equals also compares whether a colour is named,
			// so Color.Gray would not equal a colour built from the same values.
			Assert.Equal(Color.Gray.ToArgb(), o.WallpaperVerlaufFarbeBis.ToArgb());
			// Lowercase "j" does not set the flag; the comparison is case-sensitive.
			Assert.False(Lies("[FILMINFO]", "WallpaperVerlauf=j").WallpaperVerlauf);
		}
		
		[Fact]
		public void ReadFromIniTakesAlphaAsFourthPart()
		{
			// The fourth part is alpha, which Color.FromArgb takes first.
			Assert.Equal(Color.FromArgb(255, 0, 0, 0), Lies("[FILMINFO]", "WallpaperVerlaufFarbeBis=0,0,0,255").WallpaperVerlaufFarbeBis);
		}
		
		[Fact]
		public void MainFormReadsTheIniBesideTheProgram()
		{
			using (MainForm oForm = new MainForm()) {
				// A static property read by reflection, so GetValue gets null as its target.
				object cVersion = typeof(MainForm).Assembly.GetType("FilmInfoMaker._Version").GetProperty("Programmversion").GetValue(null);
				Assert.Equal(cVersion, oForm.Text);
				Einstellungen o = Hilfe.Feld<Einstellungen>(oForm, "_oEinstellungen");
				// Reads the same INI that MainForm read and compares the strings, so the test does
				// not depend on what values that file holds.
				MyIni oIni = new MyIni(Path.Combine(Path.GetDirectoryName(typeof(MyIni).Assembly.Location), "FilmInfoMaker.ini"));
				Assert.Equal(oIni.getValue("FILMINFO", "WallpaperVerlaufHoehe", false), o.WallpaperVerlaufHoehe.ToString());
				Assert.Equal(oIni.getValue("FILMINFO", "WallpaperVerlaufWinkel", false), o.WallpaperVerlaufWinkel.ToString());
			}
		}
		
		[Fact]
		public void DroppedWallpaperGetsTheGradientOnlyInsideItsArea()
		{
			string cDatei = Hilfe.TempPfad(".png");
			// A flat gray image, so any pixel that is not gray must come from the gradient.
			using (Bitmap bmp = new Bitmap(1920, 1080)) {
				using (Graphics g = Graphics.FromImage(bmp)) {
					g.Clear(Color.FromArgb(200, 200, 200));
				}
				bmp.Save(cDatei);
			}
			using (MainForm oForm = new MainForm()) {
				Einstellungen o = Hilfe.Feld<Einstellungen>(oForm, "_oEinstellungen");
				o.WallpaperVerlauf = true;
				o.WallpaperVerlaufX = 100;
				o.WallpaperVerlaufY = 600;
				o.WallpaperVerlaufBreite = 1000;
				o.WallpaperVerlaufHoehe = 400;
				o.WallpaperVerlaufWinkel = 90;
				// Both ends are opaque black, so every pixel inside the area is exactly black
				// whatever the angle.
				o.WallpaperVerlaufFarbeVon = Color.FromArgb(255, 0, 0, 0);
				o.WallpaperVerlaufFarbeBis = Color.FromArgb(255, 0, 0, 0);
				Hilfe.Rufe(oForm, "pbWallpaper_DragDrop", null, Drop(cDatei));
				Bitmap bmpFertig = (Bitmap)Hilfe.Feld<PictureBox>(oForm, "pbWallpaper").Image;
				// (500,800) lies inside x 100 to 1099 and y 600 to 999; (50,800) lies to the left
				// of the area and (500,500) above it.
				Assert.Equal(Color.FromArgb(255, 0, 0, 0), bmpFertig.GetPixel(500, 800));
				Assert.Equal(Color.FromArgb(255, 200, 200, 200), bmpFertig.GetPixel(50, 800));
				Assert.Equal(Color.FromArgb(255, 200, 200, 200), bmpFertig.GetPixel(500, 500));
				
				o.WallpaperVerlauf = false;
				// With the flag off, a new drop gives the plain copy.
				Hilfe.Rufe(oForm, "pbWallpaper_DragDrop", null, Drop(cDatei));
				bmpFertig = (Bitmap)Hilfe.Feld<PictureBox>(oForm, "pbWallpaper").Image;
				Assert.Equal(Color.FromArgb(255, 200, 200, 200), bmpFertig.GetPixel(500, 800));
			}
		}
		
		[Fact]
		public void CropWindowSuggestsTheDarkContent()
		{
			using (CropWindow oCrop = new CropWindow(Bild(300, 400, new Rectangle(50, 60, 200, 280)), 300)) {
				// The black rectangle is 200x280 and the suggested crop is 199x279, one pixel less
				// in each direction.
				Assert.Equal(new Size(199, 279), oCrop.CropPicture.Size);
			}
		}
		
		[Fact]
		public void KantenFindenFindsContentAwayFromTheMiddleLines()
		{
			// The rectangle covers x 20 to 99 and y 30 to 119, so it does not cross the picture's
			// middle column 150 or middle row 200.
			using (CropWindow oCrop = new CropWindow(Bild(300, 400, new Rectangle(20, 30, 80, 90)), 300)) {
				Hilfe.Rufe(oCrop, "btFindEdge_Click", null, EventArgs.Empty);
				Assert.Equal(new Size(79, 89), oCrop.CropPicture.Size);
			}
		}
		
		[Fact]
		public void CropWindowCropsToTheDraggedRectangle()
		{
			using (CropWindow oCrop = new CropWindow(Bild(300, 400, new Rectangle(50, 60, 200, 280)), 300)) {
				// Two left-button moves mark the corners (10,20) and (110,220), and a move with no
				// button ends the drag. The crop is 110-10 by 220-20, which is 100x200.
				Hilfe.Rufe(oCrop, "pbCover_MouseMove", null, new MouseEventArgs(MouseButtons.Left, 0, 10, 20, 0));
				Hilfe.Rufe(oCrop, "pbCover_MouseMove", null, new MouseEventArgs(MouseButtons.Left, 0, 110, 220, 0));
				Hilfe.Rufe(oCrop, "pbCover_MouseMove", null, new MouseEventArgs(MouseButtons.None, 0, 110, 220, 0));
				Assert.Equal(new Size(100, 200), oCrop.CropPicture.Size);
				
				// Dragged up and to the left: the whole scaled picture.
				Hilfe.Rufe(oCrop, "pbCover_MouseMove", null, new MouseEventArgs(MouseButtons.Left, 0, 110, 220, 0));
				Hilfe.Rufe(oCrop, "pbCover_MouseMove", null, new MouseEventArgs(MouseButtons.Left, 0, 10, 20, 0));
				Hilfe.Rufe(oCrop, "pbCover_MouseMove", null, new MouseEventArgs(MouseButtons.None, 0, 10, 20, 0));
				Assert.Equal(new Size(300, 400), oCrop.CropPicture.Size);
			}
		}
		
		/// <summary>
		/// Moves a track bar as the user does: the value changes, then Scroll is raised.
		/// </summary>
		static void Schiebe(Verlauf oVerlauf, string cTrackBar, int iWert)
		{
			Hilfe.Feld<TrackBar>(oVerlauf, cTrackBar).Value = iWert;
			Hilfe.Rufe(oVerlauf, cTrackBar + "_Scroll", null, EventArgs.Empty);
		}
		
		[Fact]
		public void VerlaufChangesTheSettingsAndOkKeepsThem()
		{
			// The alphas start at 0 and 255; the Start and Ende track bars feed FarbeVonAlpha and
			// FarbeBisAlpha.
			Einstellungen o = Lies("[FILMINFO]", "WallpaperVerlauf=J", "WallpaperVerlaufWinkel=90", "WallpaperVerlaufFarbeVon=0,0,0,0", "WallpaperVerlaufFarbeBis=0,0,0,255");
			using (Verlauf oVerlauf = new Verlauf(o)) {
				Schiebe(oVerlauf, "tbarVerlaufWinkel", 45);
				Schiebe(oVerlauf, "tbarVerlaufStart", 100);
				Schiebe(oVerlauf, "tbarVerlaufEnde", 200);
				// Unticking the box turns the gradient flag off once OK is taken.
				Hilfe.Feld<CheckBox>(oVerlauf, "chkVerlaufAktiv").Checked = false;
				Hilfe.Rufe(oVerlauf, "btOK_Click", null, EventArgs.Empty);
				// btOK_Click sets DialogResult even though the dialog was never shown.
				Assert.Equal(DialogResult.OK, oVerlauf.DialogResult);
			}
			Assert.Equal(45, o.WallpaperVerlaufWinkel);
			Assert.Equal(100, o.WallpaperVerlaufFarbeVonAlpha);
			Assert.Equal(200, o.WallpaperVerlaufFarbeBisAlpha);
			Assert.False(o.WallpaperVerlauf);
		}
		
		[Fact]
		public void VerlaufAbbrechenRestoresTheSettings()
		{
			Einstellungen o = Lies("[FILMINFO]", "WallpaperVerlauf=J", "WallpaperVerlaufWinkel=90", "WallpaperVerlaufFarbeBis=0,0,0,255");
			using (Verlauf oVerlauf = new Verlauf(o)) {
				Schiebe(oVerlauf, "tbarVerlaufWinkel", 45);
				Schiebe(oVerlauf, "tbarVerlaufEnde", 200);
				Hilfe.Feld<CheckBox>(oVerlauf, "chkVerlaufAktiv").Checked = false;
				Hilfe.Rufe(oVerlauf, "btAbbrechen_Click", null, EventArgs.Empty);
			}
			// After cancelling, the INI values 90, 255 and J are back in place.
			Assert.Equal(90, o.WallpaperVerlaufWinkel);
			Assert.Equal(255, o.WallpaperVerlaufFarbeBisAlpha);
			Assert.True(o.WallpaperVerlauf);
		}
		
		[Fact]
		public void ProgramminfoShowsItsTextAndPicture()
		{
			using (Programminfo oInfo = new Programminfo()) {
				Assert.Contains("FilmInfoMaker", Hilfe.Feld<Label>(oInfo, "lbText1").Text);
				Assert.NotNull(Hilfe.Feld<PictureBox>(oInfo, "pictureBox1").Image);
				Assert.NotNull(oInfo.Icon);
			}
		}
		
		[Fact]
		public void ImageComboBoxDrawsTheImageOfAnImageComboItem()
		{
			using (ImageComboBox oCombo = new ImageComboBox())
			using (Bitmap bmp = new Bitmap(200, 20)) {
				oCombo.ImageList = new ImageList();
				oCombo.ImageList.Images.Add(Bild(16, 16, new Rectangle(0, 0, 16, 16)));
				oCombo.Items.Add(new ImageComboItem("Bild", oCombo.Font, Color.Black, 0));
				oCombo.Items.Add("Text");
				using (Graphics g = Graphics.FromImage(bmp)) {
					// Draws item 0, the picture entry, straight into a 200x20 bitmap.
					Hilfe.Rufe(oCombo, "OnDrawItem", new DrawItemEventArgs(g, oCombo.Font, new Rectangle(0, 0, 200, 20), 0, DrawItemState.None));
				}
				// Exactly 256 of the 320 pixels in the first 16 columns are dark, which is the
				// all-black 16x16 picture and nothing else there.
				Assert.Equal(16 * 16, Dunkle(bmp, 16));
				
				using (Graphics g = Graphics.FromImage(bmp)) {
					Hilfe.Rufe(oCombo, "OnDrawItem", new DrawItemEventArgs(g, oCombo.Font, new Rectangle(0, 0, 200, 20), 1, DrawItemState.None));
				}
				// Drawing the plain string over the same bitmap leaves some dark text pixels but
				// not the full black square, so the area was repainted.
				Assert.InRange(Dunkle(bmp, 16), 1, 16 * 16 - 1);
			}
		}
		
		/// <summary>
		/// Counts the dark pixels left of column iBis.
		/// </summary>
		static int Dunkle(Bitmap bmp, int iBis)
		{
			int n = 0;
			for (int x = 0; x < iBis; x++) {
				for (int y = 0; y < bmp.Height; y++) {
					// Only the red channel is checked, which is enough for black and white
					// pictures.
					if (bmp.GetPixel(x, y).R < 128) {
						n++;
					}
				}
			}
			return n;
		}
	}
}
