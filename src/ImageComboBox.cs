using System;
using System.Drawing;
using System.Windows.Forms;

public class ImageComboBox : ComboBox {
  private ImageList mImageList;

  public ImageComboBox()
    :
      base() {
    // Without owner drawing, OnDrawItem is never called.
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
    // Index is -1 when there is no item to draw.
    if (e.Index >= 0) {
      if (this.Items[e.Index] is ImageComboItem) {
        if (mImageList != null) {
          ImageComboItem oImgItem = (ImageComboItem)this.Items[e.Index];
          // The text is shifted by one image width even without an image, so the entries line up.
          if (oImgItem.ImageIndex != -1) {
            mImageList.Draw(e.Graphics, (e.Bounds.Left), (e.Bounds.Top), oImgItem.ImageIndex);
            e.Graphics.DrawString(oImgItem.Text, oImgItem.Font, new SolidBrush(oImgItem.ForeColor), e.Bounds.Left + mImageList.ImageSize.Width, e.Bounds.Top);
          } else {
            e.Graphics.DrawString(oImgItem.Text, oImgItem.Font, new SolidBrush(oImgItem.ForeColor), (e.Bounds.Left + mImageList.ImageSize.Width), e.Bounds.Top);
          }
        }
      } else {
        e.Graphics.DrawString(((System.Object)(this.Items[e.Index])).ToString(), e.Font, new SolidBrush(e.ForeColor), e.Bounds.Left, e.Bounds.Top);
      }
    }
  }
}
