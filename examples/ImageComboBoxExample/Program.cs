/*
 * Shows an ImageComboBox in a small window. Bild draws two 16x16 pictures into the box's
 * ImageList. Two ImageComboItems point at those pictures by index, and a third entry is a plain
 * string with no picture.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

// Beispiel für ImageComboBox: zwei Einträge mit Bild, einer nur mit Text.
public class Program {
  [STAThread]
  static void Main() {
    ImageComboBox oCombo = new ImageComboBox();
    oCombo.Location = new Point(12, 12);
    oCombo.Width = 160;
    oCombo.DropDownStyle = ComboBoxStyle.DropDownList;
    oCombo.ImageList = new ImageList();
    oCombo.ImageList.Images.Add(Bild(true));
    oCombo.ImageList.Images.Add(Bild(false));
    // The last argument is an index into ImageList, so 0 is the circle added first and 1 is the
    // square.
    oCombo.Items.Add(new ImageComboItem("Kreis", oCombo.Font, Color.DarkRed, 0));
    oCombo.Items.Add(new ImageComboItem("Quadrat", oCombo.Font, Color.DarkBlue, 1));
    // A plain string entry draws only its text, as the ImageComboBox test in FormTests checks.
    oCombo.Items.Add("Nur Text");
    oCombo.SelectedIndex = 0;

    Form oForm = new Form();
    oForm.Text = "ImageComboBox";
    oForm.ClientSize = new Size(184, 120);
    oForm.Controls.Add(oCombo);
    Application.Run(oForm);
  }

  static Bitmap Bild(bool bKreis) {
    Bitmap bmp = new Bitmap(16, 16);
    using (Graphics g = Graphics.FromImage(bmp)) {
      if (bKreis) {
        g.FillEllipse(Brushes.Red, 1, 1, 14, 14);
      } else {
        g.FillRectangle(Brushes.Blue, 2, 2, 12, 12);
      }
    }
    return bmp;
  }
}
