/*
 * Lets the user edit the wallpaper gradient settings and shows a live preview. The checkbox and
 * slider events write straight into the shared Einstellungen object and invalidate the preview
 * panel. The panel's Paint handler then draws a gradient from those same settings. The constructor
 * first takes a snapshot of the four edited values, so that Abbrechen can write them back. OK
 * keeps whatever was already written during editing.
 */
namespace FilmInfoMaker
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;
	
	/// <summary>
	/// Description of Verlauf.
	/// </summary>
	public class Verlauf : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.TrackBar tbarVerlaufEnde;
		private System.Windows.Forms.TrackBar tbarVerlaufStart;
		private System.Windows.Forms.TrackBar tbarVerlaufWinkel;
		private System.Windows.Forms.CheckBox chkVerlaufAktiv;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label lbWinkel;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label lbStart;
		private System.Windows.Forms.Label lbEnde;
		private System.Windows.Forms.Button btAbbrechen;
		private System.Windows.Forms.Button btOK;
		private System.Windows.Forms.Panel pnVerlauf;
		/// <summary>
		/// Shared settings object; each change lands here as soon as it is made, not when OK is
		/// pressed.
		/// </summary>
		private Einstellungen _oEinstellungen;
		/// <summary>
		/// These four fields hold the snapshot taken in the constructor; only Abbrechen restores
		/// them.
		/// </summary>
		private bool _bAltVerlauf;
		private int _iAltVonAlpha;
		private int _iAltBisAlpha;
		private int _iAltWinkel;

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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Verlauf));
			this.tbarVerlaufEnde = new System.Windows.Forms.TrackBar();
			this.tbarVerlaufStart = new System.Windows.Forms.TrackBar();
			this.tbarVerlaufWinkel = new System.Windows.Forms.TrackBar();
			this.chkVerlaufAktiv = new System.Windows.Forms.CheckBox();
			this.label1 = new System.Windows.Forms.Label();
			this.lbWinkel = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.lbStart = new System.Windows.Forms.Label();
			this.lbEnde = new System.Windows.Forms.Label();
			this.btAbbrechen = new System.Windows.Forms.Button();
			this.btOK = new System.Windows.Forms.Button();
			this.pnVerlauf = new System.Windows.Forms.Panel();
			((System.ComponentModel.ISupportInitialize)(this.tbarVerlaufEnde)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.tbarVerlaufStart)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.tbarVerlaufWinkel)).BeginInit();
			this.SuspendLayout();
			// 
			// tbarVerlaufEnde
			// 
			this.tbarVerlaufEnde.Location = new System.Drawing.Point(157, 82);
			this.tbarVerlaufEnde.Maximum = 255;
			this.tbarVerlaufEnde.Name = "tbarVerlaufEnde";
			this.tbarVerlaufEnde.Orientation = System.Windows.Forms.Orientation.Vertical;
			this.tbarVerlaufEnde.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
			this.tbarVerlaufEnde.RightToLeftLayout = true;
			this.tbarVerlaufEnde.Size = new System.Drawing.Size(45, 120);
			this.tbarVerlaufEnde.TabIndex = 3;
			this.tbarVerlaufEnde.TickStyle = System.Windows.Forms.TickStyle.None;
			this.tbarVerlaufEnde.Scroll += new System.EventHandler(this.tbarVerlaufEnde_Scroll);
			// 
			// tbarVerlaufStart
			// 
			this.tbarVerlaufStart.Location = new System.Drawing.Point(28, 82);
			this.tbarVerlaufStart.Maximum = 255;
			this.tbarVerlaufStart.Name = "tbarVerlaufStart";
			this.tbarVerlaufStart.Orientation = System.Windows.Forms.Orientation.Vertical;
			this.tbarVerlaufStart.Size = new System.Drawing.Size(45, 120);
			this.tbarVerlaufStart.TabIndex = 1;
			this.tbarVerlaufStart.TickStyle = System.Windows.Forms.TickStyle.None;
			this.tbarVerlaufStart.Scroll += new System.EventHandler(this.tbarVerlaufStart_Scroll);
			// 
			// tbarVerlaufWinkel
			// 
			this.tbarVerlaufWinkel.Location = new System.Drawing.Point(55, 53);
			this.tbarVerlaufWinkel.Maximum = 365;
			this.tbarVerlaufWinkel.Name = "tbarVerlaufWinkel";
			this.tbarVerlaufWinkel.Size = new System.Drawing.Size(120, 45);
			this.tbarVerlaufWinkel.TabIndex = 2;
			this.tbarVerlaufWinkel.TickStyle = System.Windows.Forms.TickStyle.None;
			this.tbarVerlaufWinkel.Scroll += new System.EventHandler(this.tbarVerlaufWinkel_Scroll);
			// 
			// chkVerlaufAktiv
			// 
			this.chkVerlaufAktiv.AutoSize = true;
			this.chkVerlaufAktiv.Location = new System.Drawing.Point(12, 12);
			this.chkVerlaufAktiv.Name = "chkVerlaufAktiv";
			this.chkVerlaufAktiv.Size = new System.Drawing.Size(86, 17);
			this.chkVerlaufAktiv.TabIndex = 0;
			this.chkVerlaufAktiv.Text = "Verlauf Aktiv";
			this.chkVerlaufAktiv.UseVisualStyleBackColor = true;
			this.chkVerlaufAktiv.CheckedChanged += new System.EventHandler(this.chkVerlaufAktiv_CheckedChanged);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(71, 37);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(43, 13);
			this.label1.TabIndex = 7;
			this.label1.Text = "Winkel:";
			// 
			// lbWinkel
			// 
			this.lbWinkel.AutoSize = true;
			this.lbWinkel.Location = new System.Drawing.Point(110, 37);
			this.lbWinkel.Name = "lbWinkel";
			this.lbWinkel.Size = new System.Drawing.Size(51, 13);
			this.lbWinkel.TabIndex = 8;
			this.lbWinkel.Text = "365 Grad";
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(86, 206);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(66, 13);
			this.label4.TabIndex = 10;
			this.label4.Text = "Transparenz";
			// 
			// lbStart
			// 
			this.lbStart.AutoSize = true;
			this.lbStart.Location = new System.Drawing.Point(25, 206);
			this.lbStart.Name = "lbStart";
			this.lbStart.Size = new System.Drawing.Size(25, 13);
			this.lbStart.TabIndex = 9;
			this.lbStart.Text = "255";
			// 
			// lbEnde
			// 
			this.lbEnde.AutoSize = true;
			this.lbEnde.Location = new System.Drawing.Point(177, 206);
			this.lbEnde.Name = "lbEnde";
			this.lbEnde.Size = new System.Drawing.Size(25, 13);
			this.lbEnde.TabIndex = 11;
			this.lbEnde.Text = "255";
			// 
			// btAbbrechen
			// 
			this.btAbbrechen.Location = new System.Drawing.Point(12, 234);
			this.btAbbrechen.Name = "btAbbrechen";
			this.btAbbrechen.Size = new System.Drawing.Size(75, 23);
			this.btAbbrechen.TabIndex = 5;
			this.btAbbrechen.Text = "A&bbrechen";
			this.btAbbrechen.UseVisualStyleBackColor = true;
			this.btAbbrechen.Click += new System.EventHandler(this.btAbbrechen_Click);
			// 
			// btOK
			// 
			this.btOK.Location = new System.Drawing.Point(147, 234);
			this.btOK.Name = "btOK";
			this.btOK.Size = new System.Drawing.Size(75, 23);
			this.btOK.TabIndex = 6;
			this.btOK.Text = "&OK";
			this.btOK.UseVisualStyleBackColor = true;
			this.btOK.Click += new System.EventHandler(this.btOK_Click);
			// 
			// pnVerlauf
			// 
			this.pnVerlauf.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pnVerlauf.Location = new System.Drawing.Point(55, 82);
			this.pnVerlauf.Name = "pnVerlauf";
			this.pnVerlauf.Size = new System.Drawing.Size(120, 120);
			this.pnVerlauf.TabIndex = 4;
			this.pnVerlauf.Paint += new System.Windows.Forms.PaintEventHandler(this.pnVerlauf_Paint);
			// 
			// Verlauf
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(234, 262);
			this.Controls.Add(this.pnVerlauf);
			this.Controls.Add(this.btOK);
			this.Controls.Add(this.btAbbrechen);
			this.Controls.Add(this.lbEnde);
			this.Controls.Add(this.lbStart);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.lbWinkel);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.chkVerlaufAktiv);
			this.Controls.Add(this.tbarVerlaufEnde);
			this.Controls.Add(this.tbarVerlaufStart);
			this.Controls.Add(this.tbarVerlaufWinkel);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MaximumSize = new System.Drawing.Size(250, 300);
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(250, 300);
			this.Name = "Verlauf";
			this.Text = "Verlauf";
			((System.ComponentModel.ISupportInitialize)(this.tbarVerlaufEnde)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.tbarVerlaufStart)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.tbarVerlaufWinkel)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		
		
		/// <summary>
		/// Edits act directly on the passed settings object as the sliders move; Abbrechen restores
		/// the values it had when the dialog opened.
		/// </summary>
		public Verlauf(Einstellungen oEinstellungen)
		{
			//
			// The InitializeComponent() call is required for Windows Forms designer support.
			//
			InitializeComponent();
			// This must be assigned before the controls are set below, because setting Checked can
			// raise CheckedChanged, and that handler reads this field.
			_oEinstellungen = oEinstellungen;
			_bAltVerlauf = _oEinstellungen.WallpaperVerlauf;
			_iAltVonAlpha = _oEinstellungen.WallpaperVerlaufFarbeVonAlpha;
			_iAltBisAlpha = _oEinstellungen.WallpaperVerlaufFarbeBisAlpha;
			_iAltWinkel = _oEinstellungen.WallpaperVerlaufWinkel;
			
			chkVerlaufAktiv.Checked = _oEinstellungen.WallpaperVerlauf;
			// TrackBar rejects values outside its range, so the stored alphas must lie in 0–255
			// and the angle in 0–365, or these assignments throw. Setting Value in code does not
			// raise Scroll, so nothing is written back to the settings here.
			tbarVerlaufStart.Value = _oEinstellungen.WallpaperVerlaufFarbeVonAlpha;
			lbStart.Text = _oEinstellungen.WallpaperVerlaufFarbeVonAlpha.ToString();
			tbarVerlaufEnde.Value = _oEinstellungen.WallpaperVerlaufFarbeBisAlpha;
			lbEnde.Text = _oEinstellungen.WallpaperVerlaufFarbeBisAlpha.ToString();
			tbarVerlaufWinkel.Value = _oEinstellungen.WallpaperVerlaufWinkel;
			lbWinkel.Text = _oEinstellungen.WallpaperVerlaufWinkel.ToString() + " Grad";
		}
		
		void btOK_Click(object sender, System.EventArgs e)
		{
			DialogResult = System.Windows.Forms.DialogResult.OK;
			Close();
		}
		
		void btAbbrechen_Click(object sender, System.EventArgs e)
		{
			// Restores the snapshot. The edits were applied to the same object as they happened,
			// so cancelling must undo them there.
			_oEinstellungen.WallpaperVerlauf = _bAltVerlauf;
			_oEinstellungen.WallpaperVerlaufFarbeVonAlpha = _iAltVonAlpha;
			_oEinstellungen.WallpaperVerlaufFarbeBisAlpha = _iAltBisAlpha;
			_oEinstellungen.WallpaperVerlaufWinkel = _iAltWinkel;
			DialogResult = System.Windows.Forms.DialogResult.Cancel;
			Close();
		}
		
		void tbarVerlaufWinkel_Scroll(object sender, System.EventArgs e)
		{
			// The angle goes into the settings at once, and Invalidate queues a repaint of the
			// preview with the new value.
			_oEinstellungen.WallpaperVerlaufWinkel = tbarVerlaufWinkel.Value;
			pnVerlauf.Invalidate();
			lbWinkel.Text = tbarVerlaufWinkel.Value.ToString() + " Grad";
		}
		
		void tbarVerlaufStart_Scroll(object sender, System.EventArgs e)
		{
			_oEinstellungen.WallpaperVerlaufFarbeVonAlpha = tbarVerlaufStart.Value;
			pnVerlauf.Invalidate();
			lbStart.Text = tbarVerlaufStart.Value.ToString();
		}
		
		void tbarVerlaufEnde_Scroll(object sender, System.EventArgs e)
		{
			_oEinstellungen.WallpaperVerlaufFarbeBisAlpha = tbarVerlaufEnde.Value;
			pnVerlauf.Invalidate();
			lbEnde.Text = tbarVerlaufEnde.Value.ToString();
		}
		
		void chkVerlaufAktiv_CheckedChanged(object sender, System.EventArgs e)
		{
			// When the gradient is switched off, the preview is cleared to the form colour instead
			// of drawn.
			_oEinstellungen.WallpaperVerlauf = chkVerlaufAktiv.Checked;
			pnVerlauf.Invalidate();
		}
		
		void pnVerlauf_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			if (_oEinstellungen.WallpaperVerlauf) {
				// The angle is in degrees, measured clockwise from the x axis. At 0 the gradient
				// runs from Von to Bis left to right across the panel's client area; at 90 it runs
				// top to bottom.
				using (System.Drawing.Drawing2D.LinearGradientBrush brush = 
				       new System.Drawing.Drawing2D.LinearGradientBrush(pnVerlauf.ClientRectangle, 
				                                                         _oEinstellungen.WallpaperVerlaufFarbeVon, 
				                                                         _oEinstellungen.WallpaperVerlaufFarbeBis, 
				                                                         _oEinstellungen.WallpaperVerlaufWinkel)) {
					e.Graphics.FillRectangle(brush, pnVerlauf.ClientRectangle);
				}
			} else {
				// Clearing to BackColor erases a gradient drawn earlier once the checkbox is
				// turned off.
				e.Graphics.Clear(BackColor);
			}
		}
	}
}
