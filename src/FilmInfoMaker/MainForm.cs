/*
 * A fixed-size window takes a cover image and a wallpaper image dropped as files onto two picture
 * boxes. The startup settings, read from FilmInfoMaker.ini in the program folder, are shared with
 * the Verlauf dialog, which edits that one Einstellungen object in place. After each drop or
 * gradient edit, the wallpaper is rebuilt from the unchanged dropped image. Crop replaces the
 * cover with the CropWindow result. Save writes the cover and the shown wallpaper as JPEG files.
 */
namespace FilmInfoMaker
{
	using System;
	using System.Drawing;
	using System.Drawing.Drawing2D;
	using System.Drawing.Imaging;
	using System.Windows.Forms;
	using LanbeRel;
	
	/// <summary>
	/// Hauptfenster: Cover und Wallpaper per Drag &amp; Drop, Zuschneiden, Verlauf, Programminfo
	/// und Speichern.
	/// </summary>
	public class MainForm : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.PictureBox pbCover;
		private System.Windows.Forms.PictureBox pbWallpaper;
		private System.Windows.Forms.Button btCrop;
		private System.Windows.Forms.Button btVerlauf;
		private System.Windows.Forms.Button btInfo;
		private System.Windows.Forms.Button btSpeichern;
		private Einstellungen _oEinstellungen;
		/// <summary>
		/// Stays null until a cover is dropped; the crop and save handlers return early or skip the
		/// cover while it is null.
		/// </summary>
		private Image _oCover;
		/// <summary>
		/// Holds the dropped wallpaper without the gradient, so a redraw starts from a fresh copy
		/// and gradients never stack up.
		/// </summary>
		private Image _oWallpaper;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing) {
				if (components != null) {
					components.Dispose();
				}
			}
			
			base.Dispose(disposing);
		}
		
		/// <summary>
		/// This method is required for Windows Forms designer support.
		/// Do not change the method contents inside the source code editor. The Forms designer might
		/// not be able to load this method if it was changed manually.
		/// </summary>
		private void InitializeComponent()
		{
			this.pbCover = new System.Windows.Forms.PictureBox();
			this.pbWallpaper = new System.Windows.Forms.PictureBox();
			this.btCrop = new System.Windows.Forms.Button();
			this.btVerlauf = new System.Windows.Forms.Button();
			this.btInfo = new System.Windows.Forms.Button();
			this.btSpeichern = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.pbCover)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pbWallpaper)).BeginInit();
			this.SuspendLayout();
			// 
			// pbCover
			// 
			this.pbCover.AllowDrop = true;
			this.pbCover.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pbCover.Image = global::FilmInfoMaker.Properties.Resources.DragDropCover;
			this.pbCover.Location = new System.Drawing.Point(12, 12);
			this.pbCover.Name = "pbCover";
			this.pbCover.Size = new System.Drawing.Size(200, 280);
			this.pbCover.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.pbCover.TabIndex = 0;
			this.pbCover.TabStop = false;
			this.pbCover.DragEnter += new System.Windows.Forms.DragEventHandler(this.pb_DragEnter);
			this.pbCover.DragDrop += new System.Windows.Forms.DragEventHandler(this.pbCover_DragDrop);
			// 
			// pbWallpaper
			// 
			this.pbWallpaper.AllowDrop = true;
			this.pbWallpaper.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pbWallpaper.Image = global::FilmInfoMaker.Properties.Resources.DragDropWallpaper;
			this.pbWallpaper.Location = new System.Drawing.Point(224, 12);
			this.pbWallpaper.Name = "pbWallpaper";
			this.pbWallpaper.Size = new System.Drawing.Size(480, 280);
			this.pbWallpaper.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.pbWallpaper.TabIndex = 1;
			this.pbWallpaper.TabStop = false;
			this.pbWallpaper.DragEnter += new System.Windows.Forms.DragEventHandler(this.pb_DragEnter);
			this.pbWallpaper.DragDrop += new System.Windows.Forms.DragEventHandler(this.pbWallpaper_DragDrop);
			// 
			// btCrop
			// 
			this.btCrop.Image = global::FilmInfoMaker.Properties.Resources.transform_crop;
			this.btCrop.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btCrop.Location = new System.Drawing.Point(12, 304);
			this.btCrop.Name = "btCrop";
			this.btCrop.Size = new System.Drawing.Size(100, 23);
			this.btCrop.TabIndex = 2;
			this.btCrop.Text = "Zuschneiden";
			this.btCrop.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.btCrop.UseVisualStyleBackColor = true;
			this.btCrop.Click += new System.EventHandler(this.btCrop_Click);
			// 
			// btVerlauf
			// 
			this.btVerlauf.Location = new System.Drawing.Point(224, 304);
			this.btVerlauf.Name = "btVerlauf";
			this.btVerlauf.Size = new System.Drawing.Size(100, 23);
			this.btVerlauf.TabIndex = 3;
			this.btVerlauf.Text = "&Verlauf";
			this.btVerlauf.UseVisualStyleBackColor = true;
			this.btVerlauf.Click += new System.EventHandler(this.btVerlauf_Click);
			// 
			// btInfo
			// 
			this.btInfo.Image = global::FilmInfoMaker.Properties.Resources.movies;
			this.btInfo.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btInfo.Location = new System.Drawing.Point(492, 304);
			this.btInfo.Name = "btInfo";
			this.btInfo.Size = new System.Drawing.Size(100, 23);
			this.btInfo.TabIndex = 4;
			this.btInfo.Text = "&Info";
			this.btInfo.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.btInfo.UseVisualStyleBackColor = true;
			this.btInfo.Click += new System.EventHandler(this.btInfo_Click);
			// 
			// btSpeichern
			// 
			this.btSpeichern.Image = global::FilmInfoMaker.Properties.Resources.accept;
			this.btSpeichern.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btSpeichern.Location = new System.Drawing.Point(604, 304);
			this.btSpeichern.Name = "btSpeichern";
			this.btSpeichern.Size = new System.Drawing.Size(100, 23);
			this.btSpeichern.TabIndex = 5;
			this.btSpeichern.Text = "&Speichern";
			this.btSpeichern.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.btSpeichern.UseVisualStyleBackColor = true;
			this.btSpeichern.Click += new System.EventHandler(this.btSpeichern_Click);
			// 
			// MainForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(716, 339);
			this.Controls.Add(this.btSpeichern);
			this.Controls.Add(this.btInfo);
			this.Controls.Add(this.btVerlauf);
			this.Controls.Add(this.btCrop);
			this.Controls.Add(this.pbWallpaper);
			this.Controls.Add(this.pbCover);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.Name = "MainForm";
			((System.ComponentModel.ISupportInitialize)(this.pbCover)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pbWallpaper)).EndInit();
			this.ResumeLayout(false);
		}
		
		/// <summary>
		/// Reads the settings from FilmInfoMaker.ini beside the program, the file that
		/// Programminfo's Config button opens.
		/// </summary>
		public MainForm()
		{
			//
			// The InitializeComponent() call is required for Windows Forms designer support.
			//
			InitializeComponent();
			this.Text = _Version.Programmversion;
			_oEinstellungen = new Einstellungen();
			// Tools.GetAppPath is the folder of the LanbeRel assembly, as LanbeRelTests checks, so
			// the INI is read from beside the program.
			_oEinstellungen.ReadFromIni(new MyIni(Tools.GetAppPath + "\\FilmInfoMaker.ini"));
		}
		
		void pb_DragEnter(object sender, System.Windows.Forms.DragEventArgs e)
		{
			if (e.Data.GetDataPresent(DataFormats.FileDrop)) {
				// Setting Copy is what lets the picture boxes accept a dropped file list.
				e.Effect = DragDropEffects.Copy;
			}
		}
		
		/// <summary>
		/// Only the first of several dropped files is taken.
		/// </summary>
		Image LadeBild(System.Windows.Forms.DragEventArgs e)
		{
			return Image.FromFile(((string[])e.Data.GetData(DataFormats.FileDrop))[0]);
		}
		
		void pbCover_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
		{
			_oCover = LadeBild(e);
			pbCover.Image = _oCover;
		}
		
		void pbWallpaper_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
		{
			_oWallpaper = LadeBild(e);
			ZeichneWallpaper();
		}
		
		/// <summary>
		/// Draws the finished wallpaper on a copy of the dropped image, with the brush that
		/// Verlauf's preview paints, over the gradient area of the settings.
		/// </summary>
		void ZeichneWallpaper()
		{
			// Drawing goes onto this copy, never onto _oWallpaper itself.
			Bitmap bmpWallpaper = new Bitmap(_oWallpaper);
			
			if (_oEinstellungen.WallpaperVerlauf) {
				// The rectangle is in pixels of the wallpaper image, not of the zoomed picture
				// box. For example, X=100, Y=600, width 1000 and height 400 on a 1920x1080 image
				// cover x 100 to 1099 and y 600 to 999.
				Rectangle rect = new Rectangle(_oEinstellungen.WallpaperVerlaufX, _oEinstellungen.WallpaperVerlaufY,
				                               _oEinstellungen.WallpaperVerlaufBreite, _oEinstellungen.WallpaperVerlaufHoehe);
				using (Graphics g = Graphics.FromImage(bmpWallpaper))
				using (LinearGradientBrush brush = new LinearGradientBrush(rect,
				                                                           _oEinstellungen.WallpaperVerlaufFarbeVon,
				                                                           _oEinstellungen.WallpaperVerlaufFarbeBis,
				                                                           _oEinstellungen.WallpaperVerlaufWinkel)) {
					g.FillRectangle(brush, rect);
				}
			}
			pbWallpaper.Image = bmpWallpaper;
		}
		
		void btCrop_Click(object sender, System.EventArgs e)
		{
			if (_oCover == null) {
				return;
			}
			
			CropWindow oCropWindow = new CropWindow(_oCover, 600);
			if (oCropWindow.ShowDialog(this) == DialogResult.OK) {
				// The crop works on the current cover, so cropping twice narrows it further.
				_oCover = oCropWindow.CropPicture;
				pbCover.Image = _oCover;
			}
			oCropWindow.Dispose();
		}
		
		void btVerlauf_Click(object sender, System.EventArgs e)
		{
			// No dialog result is checked, because the dialog itself keeps or restores the
			// settings (see the Verlauf tests). The redraw is skipped when there is no wallpaper,
			// since ZeichneWallpaper copies _oWallpaper.
			new Verlauf(_oEinstellungen).ShowDialog(this);
			if (_oWallpaper != null) {
				ZeichneWallpaper();
			}
		}
		
		void btInfo_Click(object sender, System.EventArgs e)
		{
			new Programminfo().ShowDialog(this);
		}
		
		void btSpeichern_Click(object sender, System.EventArgs e)
		{
			if (_oCover != null) {
				Speichern(_oCover, "Cover speichern");
			}
			if (_oWallpaper != null) {
				// Saves the shown image with the gradient, not the plain _oWallpaper.
				Speichern(pbWallpaper.Image, "Wallpaper speichern");
			}
		}
		
		void Speichern(Image oBild, string cTitel)
		{
			using (SaveFileDialog oDialog = new SaveFileDialog()) {
				oDialog.Title = cTitel;
				oDialog.Filter = "JPEG-Bild (*.jpg)|*.jpg";
				if (oDialog.ShowDialog(this) == DialogResult.OK) {
					// Writes JPEG data whatever extension the user types.
					oBild.Save(oDialog.FileName, ImageFormat.Jpeg);
				}
			}
		}
	}
}
