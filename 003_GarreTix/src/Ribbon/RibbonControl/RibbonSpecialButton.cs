using System;
using System.Drawing;

namespace GarreTix.Ribbon.RibbonControl {
  /// <summary>
  /// A small button hit-tested and drawn by its owner. Clicks arrive only through PerformClick.
  /// </summary>
  public class RibbonSpecialButton : IRibbonHitControl {
    public delegate void ClickEventHandler(object sender, EventArgs e);
    public event ClickEventHandler Click;
    /// <summary>
    /// The handler list is checked for null because raising an event with no subscribers would
    /// throw.
    /// </summary>
    protected void OnClick(EventArgs e) {
      if(Click != null) Click(this, e);
    }
    #region Public properties

    /// <summary>
    /// Gets or sets this button's bounds.
    /// </summary>
    public Rectangle Bounds { get; set; }
    /// <summary>
    /// Gets or sets this button's icon.
    /// </summary>
    public Image Icon { get; set; }
    /// <summary>
    /// Optional custom painting. It runs after the built-in background and border, so it draws on
    /// top of them.
    /// </summary>
    public System.Action<RibbonSpecialButton, Graphics> Paint { get; set; }
    public bool Enabled { get; set; }
    #endregion

    #region Constructors
    /// <summary>
    /// Buttons start enabled.
    /// </summary>
    public RibbonSpecialButton() {
      this.Enabled = true;
    }
    #endregion

    #region Public methods
    /// <summary>
    /// Raises the 'Click' event.
    /// </summary>
    public void PerformClick() {
      OnClick(EventArgs.Empty);
    }
    #endregion

    #region Implementation of the IRibbonHitControl interface
    /// <summary>
    /// Determines whether this button contains the specified location.
    /// </summary>
    /// <param name="location">The point to test</param>
    /// <returns>True if this button contains the location, otherwise - false</returns>
    public bool Contains(Point location) {
      // The test uses Bounds only and does not check Enabled, so callers must check Enabled
      // themselves. Right and bottom edges are excluded.
      return Bounds.Contains(location);
    }
    /// <summary>
    /// Draws this button.
    /// </summary>
    /// <param name="g"> Graphics object the button will be drawn with</param>
    /// <param name="isHover">True if the button is in the hover state, otherwise - false</param>
    public void Draw(Graphics g, bool isHover) {
      // A disabled button gets a flat grey fill with no border and ignores isHover.
      if(Enabled) {
        if(isHover) {
          g.FillRectangle(Brushes.LightSkyBlue, Bounds);
          g.DrawRectangle(Pens.DodgerBlue, Bounds);
        } else {
          g.FillRectangle(Brushes.WhiteSmoke, Bounds);
          g.DrawRectangle(new Pen(Color.FromArgb(175, 175, 175)), Bounds);
        }
      } else {
        g.FillRectangle(new SolidBrush(Color.FromArgb(175, 175, 175)), Bounds);
      }
      // Paint is called in every state, including disabled.
      if(Paint != null) Paint(this, g);
    }
    #endregion
  }
}
