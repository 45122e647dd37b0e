/*
 * Shows an image scaled to a requested width, further narrowed so its height fits the primary
 * screen, and lets the user mark a crop rectangle. The rectangle is first guessed automatically by
 * scanning for pixels that are not near-white; the user can redo that guess with a slower
 * whole-image scan, or drag a new rectangle with the left mouse button. The corner points first
 * and second are shared by the mouse handler, the paint handler, both edge searches and
 * CropPicture. After the OK button closes the form, callers read CropPicture to get the cut-out of
 * the scaled image.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Resources;
using System.Drawing.Drawing2D;

namespace FilmInfoMaker {
    public class CropWindow : System.Windows.Forms.Form {
	private Pen oLinePen = new Pen(Brushes.LightGray, 2);

	/// <summary>
	/// Top-left and bottom-right crop corners, in the coordinates of the scaled bitmap.
	/// </summary>
	PointF first;
	PointF second;
	int row;
	int col;
	/// <summary>
	/// True while a left-button drag is in progress, after its start corner has been recorded.
	/// </summary>
	bool secondPoint;

	private System.ComponentModel.IContainer components;
	private System.Windows.Forms.PictureBox pbPicture;
	private System.Windows.Forms.Button btCoverCrop;
	private System.Windows.Forms.Button btZurueck;
	private System.Windows.Forms.Label label1;
	private System.Windows.Forms.Button btFindEdge;
	private System.Windows.Forms.ToolTip toolTip1;

	public CropWindow(Image img, int width) {
	    //
	    // Required for Windows Form Designer support
	    //
	    InitializeComponent();

	    // FindRezise may lower the requested width, and ResizeMe then scales to that width while
	    // keeping the aspect ratio.
	    pbPicture.Image = ResizeMe(img, FindRezise(img, width));

	    // Sizing the box to the bitmap makes control and image coordinates equal, so the rescaling
	    // in pbCover_MouseMove has a factor of 1 unless the box is resized.
	    pbPicture.Width = pbPicture.Image.Width;
	    pbPicture.Height = pbPicture.Image.Height;

	    this.Width  = pbPicture.Width + 20;
	    this.Height = pbPicture.Height + 100;

	    // Needs pbPicture.Image to be set already, because it scans that bitmap.
	    FindCrop();
	}


	/// <summary>
	/// Verkleinert das Bild
	/// </summary>
	/// <param name="srcImg">Ausgangsbild</param>
	/// <param name="dblWidth">Neue Breite</param>
	/// <returns>Neues, verkleintertes Bild</returns>
	private Bitmap ResizeMe(Image srcImg, double dblWidth) {

            // Example: a 1000x1500 source at width 500 gives factor 0.5 and a 500x750 bitmap; the
            // int casts truncate fractional sizes.
            double dblFactor = dblWidth / srcImg.Width;
            double dblNewHeight = dblFactor * srcImg.Height;

            Bitmap bmpImg = new Bitmap((int)dblWidth, (int)dblNewHeight);

            using (Graphics grpResized = Graphics.FromImage(bmpImg)) {

                grpResized.InterpolationMode = InterpolationMode.HighQualityBicubic;
                grpResized.DrawImage(srcImg, new Rectangle(0, 0, (int)dblWidth, (int)dblNewHeight));
            }


            return bmpImg;
        }

	/// <summary>
	/// Ermittelt die neue Größe wenn das Bildschirm-Limit überschritten wird
	/// </summary>
	/// <param name="srcImg">Ausgangsbild</param>
	/// <param name="dblWidth">Gewünschte Breite</param>
	/// <returns>Tatsächliche Breite falls Bildschirm-Limit bei gewünschter Breite überschritten wird</returns>
	private double FindRezise(Image srcImg, double dblWidth) {
            double dblFactor = dblWidth / srcImg.Width;
            double dblNewHeight = dblFactor * srcImg.Height;

	    // Example: with a screen height of 1080, a 1000x3000 source at width 500 would be 1500
	    // high; the loop steps down by 5 to width 360, where the height is exactly 1080 and the
	    // loop stops.
	    while (dblNewHeight > Screen.PrimaryScreen.Bounds.Height && dblWidth > 0) {
		dblWidth -= 5;
		dblFactor = dblWidth / srcImg.Width;
		dblNewHeight = dblFactor * srcImg.Height;
	    }

	    // Falls back to a width of 1 when the loop has driven the width to zero or below.
	    if (dblWidth <= 0) {
		return 1;
	    }

	    return dblWidth;
        }

	/// <summary>
	/// A mouse move with the left button down starts or extends a drag. The first move without the
	/// button afterwards ends the drag.
	/// </summary>
	private void pbCover_MouseMove(object sender, MouseEventArgs e) {

	    col = e.X;
	    row = e.Y;

	    if (e.Button == MouseButtons.Left) {

		if (secondPoint == false) {
		    first.X = e.X;
		    first.Y = e.Y;
		    secondPoint = true;
		} else {
		    // Only the upper bound is clamped; the start corner is taken unclamped.
		    second.X = (pbPicture.Image.Width >= e.X ? e.X : pbPicture.Image.Width);

		    second.Y = (pbPicture.Image.Height >= e.Y ? e.Y : pbPicture.Image.Height);
		    label1.Text = second.X + " / " + second.Y;
		}

	    } else {
		if (secondPoint == true) {
		    secondPoint = false;
		    
		    // Converts from control pixels to image pixels, which differ only if the StretchImage
		    // box no longer matches the bitmap size.
		    first.X  = first.X  * (float)pbPicture.Image.Width / (float)pbPicture.Width;
		    first.Y  = first.Y  * (float)pbPicture.Image.Height / (float)pbPicture.Height;
		    second.X = second.X * (float)pbPicture.Image.Width / (float)pbPicture.Width;
		    second.Y = second.Y * (float)pbPicture.Image.Height / (float)pbPicture.Height;
		}

	    }

	    pbPicture.Invalidate();
	}

	private void pbCover_Paint(object sender, PaintEventArgs e) {
	    e.Graphics.DrawLine(oLinePen, 0, row, pbPicture.Width, row);
	    e.Graphics.DrawLine(oLinePen, col, 0, col, pbPicture.Height);
	    e.Graphics.DrawRectangle(Pens.Red, first.X, first.Y, (second.X - first.X), (second.Y - first.Y));
	}

	private void btZurueck_Click(object sender, System.EventArgs e) {
	    this.DialogResult = DialogResult.Abort;
	    this.Close();
	}

	private void btCoverCrop_Click(object sender, EventArgs e) {
	    this.DialogResult = DialogResult.OK;
	    this.Close();
	}

	public Image CropPicture {

	    get {

		// Crops only when first lies above and to the left of second; otherwise the whole scaled
		// image is returned. Example: first (10,20) and second (110,220) give a 100x200 region at
		// (10,20).
		if (first.X < second.X && first.Y < second.Y) {

		    Rectangle rect = new Rectangle();
		    rect.X = (int)first.X;
		    rect.Y = (int)first.Y;
		    rect.Width = (int)(second.X - first.X);
		    rect.Height = (int)(second.Y - first.Y);

		    Image img = ((Bitmap)pbPicture.Image).Clone(rect, pbPicture.Image.PixelFormat);

		    return img;

		}

		return pbPicture.Image;

	    }

	}

	/// <summary>
	/// Versucht den Film innerhalb des Covers zu finden.
	/// Macht grob das, was der Auto-Crop Button im GIMP macht.
	/// Bei sehr schlechter Qualität oder Überlagerungen kann
	/// es fehlschlagen.
	/// </summary>
	private void FindCrop() {

	    // Walks the middle row and the middle column inward from each edge until it finds a pixel
	    // whose R, G and B are all below 250. If no such pixel is found, that corner coordinate
	    // keeps its previous value.
	    int x, y;
	    int lumi = 0;

	    using (Bitmap bmp = new Bitmap(pbPicture.Image)) {

		lumi = 250;
		y = bmp.Height / 2;

		for (x = 0; x < bmp.Width; x++) {
		    if (bmp.GetPixel(x, y).R < lumi) {
			if (bmp.GetPixel(x, y).G < lumi) {
			    if (bmp.GetPixel(x, y).B < lumi) {
				first.X = x;
				break;
			    }
			}
		    }
		}

		x = bmp.Width / 2;

		for (y = 0; y < bmp.Height; y++) {
		    if (bmp.GetPixel(x, y).R < lumi) {
			if (bmp.GetPixel(x, y).G < lumi) {
			    if (bmp.GetPixel(x, y).B < lumi) {
				first.Y = y;
				break;
			    }
			}
		    }
		}

		y = bmp.Height / 2;

		// The scans from the right and bottom stop at first.X and first.Y, so second never ends up
		// before first.
		for (x = bmp.Width - 1; x > first.X; x--) {
		    if (bmp.GetPixel(x, y).R < lumi) {
			if (bmp.GetPixel(x, y).G < lumi) {
			    if (bmp.GetPixel(x, y).B < lumi) {
				second.X = x;
				break;
			    }
			}
		    }
		}

		x = bmp.Width / 2;

		for (y = bmp.Height - 1; y >= first.Y; y--) {
		    if (bmp.GetPixel(x, y).R < lumi) {
			if (bmp.GetPixel(x, y).G < lumi) {
			    if (bmp.GetPixel(x, y).B < lumi) {
				second.Y = y;
				break;
			    }
			}
		    }
		}

		pbPicture.Invalidate();
	    }
	}

	/// <summary>
	/// Like FindCrop, but it tests whole columns and rows instead of a single middle line. This
	/// costs one GetPixel call per pixel tested.
	/// </summary>
	private void btFindEdge_Click(object sender, EventArgs e) {
	    int x, y;
	    int lumi = 0;
	    bool bFound = false;

	    // Versucht die exakten Ränder des Films zu finden.
	    using (Bitmap bmp = new Bitmap(pbPicture.Image)) {

		// Starts from the full image bounds, so an edge where no darker pixel is found stays at
		// the image border.
		first.X = 0;
		first.Y = 0;
		second.X = bmp.Width - 1;
		second.Y = bmp.Height - 1;

		lumi = 250;
		bFound = false;

		for (x = 0; x < bmp.Width; x++) {
		    for (y = 0; y < bmp.Height; y++) {
			if (bmp.GetPixel(x, y).R < lumi) {
			    if (bmp.GetPixel(x, y).G < lumi) {
				if (bmp.GetPixel(x, y).B < lumi) {
				    bFound = true;
				    // Because first.X starts at 0, this check always takes the first column that
				    // contains a darker pixel.
				    if (first.X < x) {
					first.X = x;
				    }
				    break;
				}
			    }
			}
		    }
		    if (bFound) {
			break;
		    }
		}

		bFound = false;

		for (y = 0; y < bmp.Height; y++) {
		    for (x = 0; x < bmp.Width; x++) {
			if (bmp.GetPixel(x, y).R < lumi) {
			    if (bmp.GetPixel(x, y).G < lumi) {
				if (bmp.GetPixel(x, y).B < lumi) {
				    bFound = true;
				    if (first.Y < y) {
					first.Y = y;
				    }
				    break;
				}
			    }
			}
		    }

		    if (bFound) {
			break;
		    }
		}

		bFound = false;

		for (x = bmp.Width - 1; x > first.X; x--) {
		    // Only rows from the bottom up to first.Y are tested, which skips the area already
		    // ruled out above the top edge.
		    for (y = bmp.Height - 1; y >= first.Y; y--) {
			if (bmp.GetPixel(x, y).R < lumi) {
			    if (bmp.GetPixel(x, y).G < lumi) {
				if (bmp.GetPixel(x, y).B < lumi) {
				    bFound = true;
				    if (second.X > x) {
					second.X = x;
				    }
				    break;
				}
			    }
			}
		    }
		    if (bFound) {
			break;
		    }
		}

		bFound = false;

		for (y = bmp.Height - 1; y >= first.Y; y--) {
		    for (x = bmp.Width - 1; x > first.X; x--) {
			if (bmp.GetPixel(x, y).R < lumi) {
			    if (bmp.GetPixel(x, y).G < lumi) {
				if (bmp.GetPixel(x, y).B < lumi) {
				    bFound = true;
				    if (second.Y > y) {
					second.Y = y;
				    }
				    break;
				}
			    }
			}
		    }
		    if (bFound) {
			break;
		    }
		}

		pbPicture.Invalidate();
	    }
	}

	/// <summary>
	/// Clean up any resources being used.
	/// </summary>
	protected override void Dispose(bool disposing) {
	    if (disposing && components != null) {
		components.Dispose();
		oLinePen.Dispose();
	    }
	    base.Dispose(disposing);
	}

	#region Windows Form Designer generated code
	/// <summary>
	/// Required method for Designer support - do not modify
	/// the contents of this method with the code editor.
	/// </summary>
	private void InitializeComponent() {
	    this.components = new System.ComponentModel.Container();
	    System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CropWindow));
	    this.btCoverCrop = new System.Windows.Forms.Button();
	    this.btZurueck = new System.Windows.Forms.Button();
	    this.label1 = new System.Windows.Forms.Label();
	    this.pbPicture = new System.Windows.Forms.PictureBox();
	    this.btFindEdge = new System.Windows.Forms.Button();
	    this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
	    ((System.ComponentModel.ISupportInitialize)(this.pbPicture)).BeginInit();
	    this.SuspendLayout();
	    // 
	    // btCoverCrop
	    // 
	    this.btCoverCrop.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
	    this.btCoverCrop.Location = new System.Drawing.Point(12, 686);
	    this.btCoverCrop.Name = "btCoverCrop";
	    this.btCoverCrop.Size = new System.Drawing.Size(84, 23);
	    this.btCoverCrop.TabIndex = 1;
	    this.btCoverCrop.Text = "Zuschneiden";
	    this.btCoverCrop.UseVisualStyleBackColor = true;
	    this.btCoverCrop.Click += new System.EventHandler(this.btCoverCrop_Click);
	    // 
	    // btZurueck
	    // 
	    this.btZurueck.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
	    this.btZurueck.Location = new System.Drawing.Point(441, 686);
	    this.btZurueck.Name = "btZurueck";
	    this.btZurueck.Size = new System.Drawing.Size(84, 23);
	    this.btZurueck.TabIndex = 3;
	    this.btZurueck.Text = "Zurück";
	    this.btZurueck.UseVisualStyleBackColor = true;
	    this.btZurueck.Click += new System.EventHandler(this.btZurueck_Click);
	    // 
	    // label1
	    // 
	    this.label1.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
	    this.label1.AutoSize = true;
	    this.label1.Location = new System.Drawing.Point(257, 691);
	    this.label1.Name = "label1";
	    this.label1.Size = new System.Drawing.Size(30, 13);
	    this.label1.TabIndex = 4;
	    this.label1.Text = "0 / 0";
	    // 
	    // pbPicture
	    // 
	    this.pbPicture.Cursor = System.Windows.Forms.Cursors.Cross;
	    this.pbPicture.Location = new System.Drawing.Point(2, 2);
	    this.pbPicture.Name = "pbPicture";
	    this.pbPicture.Size = new System.Drawing.Size(531, 650);
	    this.pbPicture.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
	    this.pbPicture.TabIndex = 0;
	    this.pbPicture.TabStop = false;
	    this.pbPicture.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pbCover_MouseMove);
	    this.pbPicture.Paint += new System.Windows.Forms.PaintEventHandler(this.pbCover_Paint);
	    // 
	    // btFindEdge
	    // 
	    this.btFindEdge.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
	    this.btFindEdge.Location = new System.Drawing.Point(102, 686);
	    this.btFindEdge.Name = "btFindEdge";
	    this.btFindEdge.Size = new System.Drawing.Size(84, 23);
	    this.btFindEdge.TabIndex = 2;
	    this.btFindEdge.Text = "Kanten finden";
	    this.toolTip1.SetToolTip(this.btFindEdge, "Genaue Analyse der Ränder des Bildes (langsame Methode)");
	    this.btFindEdge.UseVisualStyleBackColor = true;
	    this.btFindEdge.Click += new System.EventHandler(this.btFindEdge_Click);
	    // 
	    // CropWindow
	    // 
	    this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
	    this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
	    this.ClientSize = new System.Drawing.Size(537, 712);
	    this.Controls.Add(this.btFindEdge);
	    this.Controls.Add(this.label1);
	    this.Controls.Add(this.btZurueck);
	    this.Controls.Add(this.btCoverCrop);
	    this.Controls.Add(this.pbPicture);
	    this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
	    this.MinimumSize = new System.Drawing.Size(300, 200);
	    this.Name = "CropWindow";
	    this.Text = "Bild zuschneiden";
	    this.TopMost = true;
	    ((System.ComponentModel.ISupportInitialize)(this.pbPicture)).EndInit();
	    this.ResumeLayout(false);
	    this.PerformLayout();
	}
	#endregion
    }
}
