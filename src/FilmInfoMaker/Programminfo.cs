/*
 * Shows an about dialog with credits text, a contact link and icon-source links, plus buttons that
 * hand work to the shell. Each link or button starts the matching URL, mail address or editor, and
 * OK closes the dialog. The form stays on top, is fixed at 300 by 440 pixels and opens centred on
 * its parent.
 */
namespace FilmInfoMaker
{
	using System;
	using System.Windows.Forms;
	using LanbeRel;
	
	/// <summary>
	/// Description of Programminfo.
	/// </summary>
	public class Programminfo : System.Windows.Forms.Form
	{
		/// <summary>
		/// Owns toolTip1, so disposing the form also releases the tooltip.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label lbText1;
		private System.Windows.Forms.Button btPayPal;
		private System.Windows.Forms.Button btOK;
		private System.Windows.Forms.Button btConfig;
		private System.Windows.Forms.Label lbKontakt;
		private System.Windows.Forms.LinkLabel llEMail;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.Label lbIcons;
		private System.Windows.Forms.LinkLabel llFatCow;
		private System.Windows.Forms.ToolTip toolTip1;
		private System.Windows.Forms.LinkLabel llVcsKicks;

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
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Programminfo));
			this.lbText1 = new System.Windows.Forms.Label();
			this.btOK = new System.Windows.Forms.Button();
			this.btConfig = new System.Windows.Forms.Button();
			this.lbKontakt = new System.Windows.Forms.Label();
			this.llEMail = new System.Windows.Forms.LinkLabel();
			this.lbIcons = new System.Windows.Forms.Label();
			this.llFatCow = new System.Windows.Forms.LinkLabel();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.btPayPal = new System.Windows.Forms.Button();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.llVcsKicks = new System.Windows.Forms.LinkLabel();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			this.SuspendLayout();
			// 
			// lbText1
			// 
			this.lbText1.AutoSize = true;
			this.lbText1.Location = new System.Drawing.Point(2, 3);
			this.lbText1.Name = "lbText1";
			this.lbText1.Size = new System.Drawing.Size(270, 286);
			this.lbText1.TabIndex = 0;
			this.lbText1.Text = resources.GetString("lbText1.Text");
			// 
			// btOK
			// 
			this.btOK.Location = new System.Drawing.Point(197, 375);
			this.btOK.Name = "btOK";
			this.btOK.Size = new System.Drawing.Size(75, 23);
			this.btOK.TabIndex = 9;
			this.btOK.Text = "&OK";
			this.btOK.UseVisualStyleBackColor = true;
			this.btOK.Click += new System.EventHandler(this.btOK_Click);
			// 
			// btConfig
			// 
			this.btConfig.Location = new System.Drawing.Point(105, 375);
			this.btConfig.Name = "btConfig";
			this.btConfig.Size = new System.Drawing.Size(75, 23);
			this.btConfig.TabIndex = 8;
			this.btConfig.Text = "&Co&nfig";
			this.toolTip1.SetToolTip(this.btConfig, "Konfigurations-INI editieren");
			this.btConfig.UseVisualStyleBackColor = true;
			this.btConfig.Click += new System.EventHandler(this.btConfig_Click);
			// 
			// lbKontakt
			// 
			this.lbKontakt.AutoSize = true;
			this.lbKontakt.Location = new System.Drawing.Point(2, 334);
			this.lbKontakt.Name = "lbKontakt";
			this.lbKontakt.Size = new System.Drawing.Size(97, 13);
			this.lbKontakt.TabIndex = 5;
			this.lbKontakt.Text = "Kontakt zum Autor:";
			// 
			// llEMail
			// 
			this.llEMail.AutoSize = true;
			this.llEMail.Location = new System.Drawing.Point(102, 334);
			this.llEMail.Name = "llEMail";
			this.llEMail.Size = new System.Drawing.Size(129, 13);
			this.llEMail.TabIndex = 6;
			this.llEMail.TabStop = true;
			this.llEMail.Text = "filminfomaker@author.example";
			this.llEMail.Click += new System.EventHandler(this.llEMail_Click);
			// 
			// lbIcons
			// 
			this.lbIcons.AutoSize = true;
			this.lbIcons.Location = new System.Drawing.Point(2, 311);
			this.lbIcons.Name = "lbIcons";
			this.lbIcons.Size = new System.Drawing.Size(57, 13);
			this.lbIcons.TabIndex = 3;
			this.lbIcons.Text = "Icons von:";
			// 
			// llFatCow
			// 
			this.llFatCow.AutoSize = true;
			this.llFatCow.Location = new System.Drawing.Point(65, 311);
			this.llFatCow.Name = "llFatCow";
			this.llFatCow.Size = new System.Drawing.Size(140, 13);
			this.llFatCow.TabIndex = 4;
			this.llFatCow.TabStop = true;
			this.llFatCow.Text = "www.fatcow.com/free-icons";
			this.llFatCow.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.llFatCow_LinkClicked);
			// 
			// pictureBox1
			// 
			this.pictureBox1.Image = global::FilmInfoMaker.Properties.Resources.movies;
			this.pictureBox1.Location = new System.Drawing.Point(250, 3);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(32, 32);
			this.pictureBox1.TabIndex = 6;
			this.pictureBox1.TabStop = false;
			// 
			// btPayPal
			// 
			this.btPayPal.Image = ((System.Drawing.Image)(resources.GetObject("btPayPal.Image")));
			this.btPayPal.Location = new System.Drawing.Point(5, 358);
			this.btPayPal.Name = "btPayPal";
			this.btPayPal.Size = new System.Drawing.Size(75, 40);
			this.btPayPal.TabIndex = 7;
			this.toolTip1.SetToolTip(this.btPayPal, "Eine Spende per PayPal tätigen (Empfänger: spende@author.example)");
			this.btPayPal.UseVisualStyleBackColor = true;
			this.btPayPal.Click += new System.EventHandler(this.btPayPal_Click);
			// 
			// llVcsKicks
			// 
			this.llVcsKicks.AutoSize = true;
			this.llVcsKicks.Location = new System.Drawing.Point(2, 289);
			this.llVcsKicks.Name = "llVcsKicks";
			this.llVcsKicks.Size = new System.Drawing.Size(229, 13);
			this.llVcsKicks.TabIndex = 2;
			this.llVcsKicks.TabStop = true;
			this.llVcsKicks.Text = "http://www.vcskicks.com/image-distortion.php";
			this.llVcsKicks.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.llVcsKicks_LinkClicked);
			// 
			// Programminfo
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(284, 402);
			this.Controls.Add(this.llVcsKicks);
			this.Controls.Add(this.llFatCow);
			this.Controls.Add(this.lbIcons);
			this.Controls.Add(this.pictureBox1);
			this.Controls.Add(this.llEMail);
			this.Controls.Add(this.lbKontakt);
			this.Controls.Add(this.btConfig);
			this.Controls.Add(this.btOK);
			this.Controls.Add(this.btPayPal);
			this.Controls.Add(this.lbText1);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MaximumSize = new System.Drawing.Size(300, 440);
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(300, 440);
			this.Name = "Programminfo";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Programminfo";
			this.TopMost = true;
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		
		public Programminfo()
		{
			//
			// The InitializeComponent() call is required for Windows Forms designer support.
			//
			InitializeComponent();
		}
		void btOK_Click(object sender, System.EventArgs e)
		{
			Close();
		}
		void btPayPal_Click(object sender, System.EventArgs e)
		{
			// Passes the donation URL to the shell, which opens it in the default browser.
			System.Diagnostics.Process.Start("https://www.paypal.com/cgi-bin/webscr?cmd=_xclick&business=spende@author.example&item_name=Spende FilmInfoMaker&currency_code=EUR");
		}
		void btConfig_Click(object sender, System.EventArgs e)
		{
			try {
				// Opens the INI file in the program's own folder with Notepad. Any failure, such
				// as a missing editor, is swallowed, so the dialog stays open and shows no
				// message.
				System.Diagnostics.Process.Start("Notepad.exe", Tools.GetAppPath + "\\FilmInfoMaker.ini");
			} catch (Exception) {
			}
		}
		void llEMail_Click(object sender, System.EventArgs e)
		{
			// The mailto target makes the shell open the default mail client.
			System.Diagnostics.Process.Start("mailto:filminfomaker@author.example");
		}
		void llFatCow_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			System.Diagnostics.Process.Start("http://www.fatcow.com/free-icons");
		}
		void llVcsKicks_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			System.Diagnostics.Process.Start("http://www.vcskicks.com/image-distortion.php");
		}
	}
}
