/*
 * An owner-drawn combo box that paints ImageComboItem entries as an optional image from its
 * ImageList followed by the item's own text, font and colour. Plain objects in Items are drawn as
 * their ToString text in the control's font and colour. ImageComboItem is an immutable holder for
 * the per-item text, font, colour and image index.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

public class ImageComboBox : ComboBox {
  private ImageList mImageList;

  public ImageComboBox()
    :
      base() {
    // Without owner drawing, OnDrawItem is not raised and the items render as plain text.
    this.DrawMode = DrawMode.OwnerDrawFixed;
  }

  public ImageList ImageList {
    get { return mImageList; }
    set { mImageList = value; }
  }

  protected override void OnDrawItem(DrawItemEventArgs e) {
    base.OnDrawItem(e);
    e.DrawBackground();
    e.DrawFocusRectangle();
    // Index is -1 when there is no item to draw, such as an empty edit area, so only the
    // background and focus rectangle are painted.
    if (e.Index >= 0) {
      if (this.Items[e.Index] is ImageComboItem) {
        ImageComboItem oImgItem = (ImageComboItem)this.Items[e.Index];
        using (SolidBrush oBrush = new SolidBrush(oImgItem.ForeColor)) {
          if (mImageList != null) {
            if (oImgItem.ImageIndex != -1) {
              mImageList.Draw(e.Graphics, e.Bounds.Left, e.Bounds.Top, oImgItem.ImageIndex);
              e.Graphics.DrawString(oImgItem.Text, oImgItem.Font, oBrush, e.Bounds.Left + mImageList.ImageSize.Width, e.Bounds.Top);
            } else {
              // The text is still shifted right by the image width, so items without an image line
              // up with those that have one.
              e.Graphics.DrawString(oImgItem.Text, oImgItem.Font, oBrush, e.Bounds.Left + mImageList.ImageSize.Width, e.Bounds.Top);
            }
          } else {
            // Without an image list the text alone is drawn.
            e.Graphics.DrawString(oImgItem.Text, oImgItem.Font, oBrush, e.Bounds.Left, e.Bounds.Top);
          }
        }
      } else {
        using (SolidBrush oBrush = new SolidBrush(e.ForeColor)) {
          e.Graphics.DrawString(this.Items[e.Index].ToString(), e.Font, oBrush, e.Bounds.Left, e.Bounds.Top);
        }
      }
    }
  }
}

public class ImageComboItem {
  private string mText;
  private Font mFont;
  private Color mForeColor;
  private int mImageIndex;

  // An ImageIndex of -1 draws the text without an image.
  public ImageComboItem(string text, Font font, Color foreColor, int imageIndex) {
    mText = text;
    mFont = font;
    mForeColor = foreColor;
    mImageIndex = imageIndex;
  }

  public string Text {
    get { return mText; }
  }

  public Font Font {
    get { return mFont; }
  }

  public Color ForeColor {
    get { return mForeColor; }
  }

  public int ImageIndex {
    get { return mImageIndex; }
  }

  public override string ToString() {
    return mText;
  }
}
