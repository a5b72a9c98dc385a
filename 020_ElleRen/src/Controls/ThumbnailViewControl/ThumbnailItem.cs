/*
 * Holds one thumbnail's name, image, optional tag, layout rectangle and visibility flag, with no
 * logic of its own.
 */
using System.Drawing;

namespace ElleRen.Controls.ThumbnailViewControl
{
  public class ThumbnailItem
  {
    #region Properties

    private string name;
    private object tag;
    private Image image;
    /// <summary>
    /// Only stored; nothing here computes it, so it stays empty until a caller sets it.
    /// </summary>
    private Rectangle bounds;

    public string Name
    {
      get { return name; }
      set { name = value; }
    }

    public object Tag
    {
      get { return tag; }
      set { tag = value; }
    }

    public Image Image
    {
      get { return image; }
      set { image = value; }
    }

    public Rectangle Bounds
    {
      get { return bounds; }
      set { bounds = value; }
    }

    private bool visible = true;
    public bool Visible
    {
        get { return visible; }
        set { visible = value; }
    }

    #endregion

    #region Constructors

    /// <summary>
    /// Tag stays null and Bounds empty after construction; Visible starts true.
    /// </summary>
    public ThumbnailItem(string name, Image image)
    {
      this.name = name;
      this.image = image;
    }

    #endregion
  }
}
