using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace GarreTix.Controls.BetterToolbars.ToolTips
{
  public class ToolTipForm : Form
  {
    private static ToolTipForm? activeToolTip;
    private Color titleColor = System.Drawing.Color.Black;
    private object? tooltipTarget;
    private string toolTipText = null!;
    private string toolTipTitle = null!;
    private int maxWidth = 400;  // 0 = display as much as possible of one line
    private int spacingAfterTitle = 5;

    private Rectangle titleBounds;
    private Rectangle textBounds;
    private Font titleFont = null!;
    private IContainer components = null!;
    private Timer timer = null!;

    public static ToolTipForm? ActiveToolTip { get => activeToolTip; }
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public object? TooltipTarget { get => tooltipTarget; set => tooltipTarget = value; }
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public bool UpdateLocationByCursor { get; private set; }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public string ToolTipText { get => toolTipText; set => toolTipText = value; }
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public string ToolTipTitle { get => toolTipTitle; set => toolTipTitle = value; }
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public Font TitleFont { get => titleFont; set => titleFont = value; }
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public Color TitleColor { get => titleColor; set => titleColor = value; }
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public int MaxWidth { get => maxWidth; set => maxWidth = value; }
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public int SpacingAfterTitle { get => spacingAfterTitle; set => spacingAfterTitle = value; }

    protected override bool ShowWithoutActivation => true;

    protected override CreateParams CreateParams
    {
      get
      {
        var cp = base.CreateParams;
        cp.ExStyle |= 0x08000000 // WS_EX_NOACTIVATE
                 | 0x00000080 // WS_EX_TOOLWINDOW
                 | 0x00000008; // WS_EX_TOPMOST
        return cp;
      }
    }

    public ToolTipForm()
    {
      InitializeComponent();
    }

    public static ToolTipForm? ShowToolTip(string title, string text, Point? location = null, int delayInMilliseconds = 200, object? tooltipTarget = null)
    {
      if (string.IsNullOrWhiteSpace(title) && string.IsNullOrWhiteSpace(text))
        return null;

      // If the tooltip is currently visible for the same target, don't show a new one
      if (ActiveToolTip?.Visible ?? false)
        if (ActiveToolTip?.TooltipTarget == tooltipTarget)
          return null;

      // A hidden tooltip left over from a previous call is disposed and rebuilt rather than
      // reused, so only a visible one survives into the reuse path.
      if (activeToolTip != null && !activeToolTip.Visible)
        activeToolTip.Dispose();
      if (activeToolTip is null || activeToolTip.IsDisposed)
        activeToolTip = new ToolTipForm();

      Point point = location ?? System.Windows.Forms.Cursor.Position;

      // Offsets the popup 10 px left and 20 px below the anchor so it sits under the cursor rather
      // than covering the hot spot. The same offset is reapplied when the timer fires.
      activeToolTip.Location = new Point(point.X - 10, point.Y + 20);
      activeToolTip.ToolTipTitle = title;
      activeToolTip.ToolTipText = text;
      activeToolTip.TooltipTarget = tooltipTarget;
      activeToolTip.UpdateLocationByCursor = !location.HasValue;

      // Layout is measured on a 1x1 bitmap's Graphics because the form may not have a handle yet;
      // it is measured again after Show, once the real screen and scaling are known.
      using (Bitmap b = new Bitmap(1, 1))
      {
        using (Graphics g = Graphics.FromImage(b))
        {
          activeToolTip.CalculateLayout(g);
        }
      }

      // When the tooltip is already visible the timer is not restarted, so new content appears at
      // once instead of after the delay.
      activeToolTip.Invalidate();
      activeToolTip.Update();
      if (!activeToolTip.Visible)
      {
        // Show the tooltip after the specified delay
        activeToolTip.timer.Interval = delayInMilliseconds;
        activeToolTip.timer.Start();
      }

      return activeToolTip;
    }

    private void Timer_Tick(object? sender, EventArgs e)
    {
      // The cursor flag is read at tick time, so a later ShowToolTip call with a fixed location
      // overrides an earlier cursor-following one.
      ShowToolTipNowSafe(UpdateLocationByCursor);
      timer.Stop();
    }

    private void ShowToolTipNowSafe(bool updateLocationByCursor)
    {
      // Invoke needs a created handle; any failure is swallowed and the tooltip simply isn't
      // shown.
      if (InvokeRequired)
      {
        try
        {
          this.Invoke(new MethodInvoker(() => ShowToolTipNowSafe(updateLocationByCursor)));
        }
        catch { }  // Give up - can happen in forms designer, but the application really doesn't care
        return;
      }

      if (updateLocationByCursor)
        activeToolTip!.Location = new Point(Cursor.Position.X - 10, Cursor.Position.Y + 20);

      // Show comes before the second CalculateLayout, so the size and clamping use the location
      // after any cursor update.
      activeToolTip!.Show();
      using (Bitmap b = new Bitmap(1, 1))
      {
        using (Graphics g = Graphics.FromImage(b))
        {
          activeToolTip.CalculateLayout(g);
        }
      }
      activeToolTip.Invalidate();
    }

    public static void HideToolTip()
    {
      activeToolTip?.timer?.Stop();
      if (activeToolTip != null)
      {
        if (!activeToolTip.IsDisposed)
        {
          activeToolTip.Hide();
        }
      }
    }

    protected override void OnPaint(PaintEventArgs e)
    {
      base.OnPaint(e);

      // Draw the tooltip content here using e.Graphics
      Graphics graphics = e.Graphics;
      // Width and height are reduced by one because DrawRectangle paints its right and bottom
      // edges one pixel past the rectangle.
      Rectangle rect = new Rectangle(0, 0, ClientSize.Width - 1, ClientSize.Height - 1);
      graphics.FillRectangle(Brushes.White, rect);

      using (SolidBrush brush = new SolidBrush(titleColor))
        graphics.DrawString(ToolTipTitle, titleFont, brush, titleBounds);

      using (SolidBrush brush = new SolidBrush(ForeColor))
        graphics.DrawString(ToolTipText, Font, brush, textBounds);

      graphics.DrawRectangle(Pens.Black, rect);
    }

    protected override void OnFontChanged(EventArgs e)
    {
      base.OnFontChanged(e);
    }

#if !MONO
    protected override void OnDpiChanged(DpiChangedEventArgs e)
    {
      base.OnDpiChanged(e);
    }
#endif

    private void CalculateLayout(Graphics g)
    {
      // Replaces Font on every layout pass with a 9 pt base scaled for the display. Text therefore
      // always renders at this size, whatever Font was set to before.
      Font = new Font(Font.Name, 9 * Common.Utils.ScalingHelper.GetFontZoom(this));
      // The title font is derived only once; later scale changes do not resize the title.
      if (titleFont is null)  // can't do this in designer
        titleFont = new Font(Font, FontStyle.Bold);

      Rectangle screenBounds = Screen.GetWorkingArea(Location);
      // A MaxWidth of 0 wraps at the full working-area width instead of a fixed limit.
      int actualMaxWidth = maxWidth == 0 ? screenBounds.Width : maxWidth;
      SizeF titleSize = g.MeasureString(ToolTipTitle, titleFont, actualMaxWidth);
      titleBounds = new Rectangle(
        Padding.Left, Padding.Top,
        (int)Math.Ceiling(titleSize.Width + 1), (int)Math.Ceiling(titleSize.Height + 1));

      SizeF textSize = g.MeasureString(ToolTipText, Font, actualMaxWidth);
      textBounds = new Rectangle(
        Padding.Left, titleBounds.Bottom + spacingAfterTitle,
        (int)Math.Ceiling(textSize.Width + 1), (int)Math.Ceiling(textSize.Height + 1));

      var size = new Size(Math.Max(titleBounds.Width, textBounds.Width) + Padding.Right, textBounds.Bottom + Padding.Bottom);
      Size = size;

      // Adjust location
      Point location = Location;
      // Only the right and bottom edges are clamped; a point near the left or top edge can still
      // push the popup off-screen.
      if (Right > screenBounds.Right)
        location.X = screenBounds.Right - Size.Width;
      if (Bottom > screenBounds.Bottom)
        location.Y = screenBounds.Bottom - Size.Height;
      Location = location;
    }

    protected override void OnMouseDown(MouseEventArgs e)
    {
      base.OnMouseDown(e);
      // Any click closes and disposes the form; the next ShowToolTip sees IsDisposed and creates a
      // new one.
      Close();
    }

    protected override void OnResize(EventArgs e)
    {
      base.OnResize(e);
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
        components.Dispose();
      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      this.timer = new System.Windows.Forms.Timer(this.components);
      this.SuspendLayout();
      // 
      // timer
      // 
      this.timer.Tick += new System.EventHandler(this.Timer_Tick);
      // 
      // ToolTipForm
      // 
      this.ShowInTaskbar = false;
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
      this.ClientSize = new System.Drawing.Size(202, 23);
      this.ControlBox = false;
      this.DoubleBuffered = true;
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "ToolTipForm";
      this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
      this.Text = "ToolTipForm";
      this.ResumeLayout(false);

    }
  }
}
