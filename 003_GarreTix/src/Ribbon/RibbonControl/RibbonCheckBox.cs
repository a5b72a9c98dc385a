/*
 * Check box item: a box at the left with the label beside it, sized from the scaled box size and
 * the measured label. Clicking toggles IsChecked, and its setter reports every assignment to the
 * ribbon. SetCheckedWithoutEvents changes the state without that report, as does the copy
 * constructor, which copies the field directly.
 */
using System.Windows.Forms.VisualStyles;
using GarreTix.Common.Drawing;
using GarreTix.Common.Gui.Rendering;


namespace GarreTix.Ribbon.RibbonControl;

public class RibbonCheckBox : RibbonItem
{
    /// <summary>
    /// Unscaled default; CalculateLayout replaces it with 16 scaled for the ribbon.
    /// </summary>
    private int checkBoxSize = 16;
    private bool isChecked = false;
    public bool IsChecked
    {
        get { return isChecked; }
        set 
        { 
            isChecked = value;
            // Every assignment notifies the ribbon, even when the value is unchanged.
            this.RibbonBar.OnRibbonCheckBoxChecked(new RibbonCheckBoxEventArgs(this));
        }
    }

    public int CheckBoxSize
    {
        get { return checkBoxSize; }
        set { checkBoxSize = value; }
    }

    /// <summary>
    /// Do not use this ctor for instantiating standalone, needed for serialization
    /// </summary>
    protected RibbonCheckBox()
    {
    }

    public RibbonCheckBox(string name, string localizationName)
        : base(name, localizationName)
    {
        Size = new Size(70, 60);
    }

    public RibbonCheckBox(string localizationName)
        : this(localizationName, localizationName)
    {
    }

    public RibbonCheckBox(RibbonCheckBox ribbonCheckBox)
        : base(ribbonCheckBox)
    {
        checkBoxSize = ribbonCheckBox.checkBoxSize;
        isChecked = ribbonCheckBox.isChecked;
    }

    public override void Draw(PaintEventArgs e, PaintContext context)
    {
        Graphics graphics = e.Graphics;
        Rectangle drawingBounds = Bounds;
        Rectangle maximumTabBounds = new(Bounds.X, Bounds.Y, Bounds.Width, Bounds.Height);
        // Box vertically centered in the item; e.g. a height of 24 and a box of 16 put it at Y +
        // 4.
        Rectangle checkBoxBounds = new(drawingBounds.X, drawingBounds.Y + (drawingBounds.Height - checkBoxSize) / 2, checkBoxSize, checkBoxSize);
        // Label starts 2 px right of the box.
        int labelLeft = drawingBounds.X + checkBoxSize + 2;
        Rectangle labelBounds = new Rectangle(labelLeft, drawingBounds.Y, drawingBounds.Right - labelLeft, drawingBounds.Height);
        ApplicationRenderer.GetRenderer(this.RibbonBar).DrawCheckBox(graphics, checkBoxBounds, isChecked, context.HoverItem == this, IsMouseDown);
        graphics.DrawString(Label, this.RibbonBar.Style.ItemFont, new SolidBrush(this.RibbonBar.Style.ItemForeColor), labelBounds, RibbonRenderer.CenterSf);
    }

    public override void MouseUp(MouseEventArgs e)
    {
        base.MouseUp(e);
    }

    protected override void OnClick(EventArgs e)
    {
        // Toggling through the property notifies the ribbon before the click handlers run; the
        // item is redrawn after both.
        this.IsChecked = !this.IsChecked;
        base.OnClick(e);
        this.Invalidate(false);
    }

    /// <summary>
    /// Mouse-down takes precedence over hover, giving the pressed, hot or normal state for the
    /// current checked value.
    /// </summary>
    private CheckBoxState GetState (PaintContext context)
    {
        if(IsMouseDown)
        {
            return isChecked ? CheckBoxState.CheckedPressed : CheckBoxState.UncheckedPressed;
        }

        if(isChecked)
        {
            return context.HoverItem == this ? CheckBoxState.CheckedHot : CheckBoxState.CheckedNormal;
        }

        return context.HoverItem == this ? CheckBoxState.UncheckedHot : CheckBoxState.UncheckedNormal;
    }

    public override void CalculateLayout(Graphics g, PaintContext context)
    {
        base.CalculateLayout(g, context);
        CheckBoxSize = 16.Scale(RibbonBar);
        // Width is box + padding + truncated label width, and height is box + padding; e.g. at a
        // scale of 1 with a 50 px label, 70 by 20.
        int labelWidth = (int)g.MeasureString(Label, RibbonBar.Style.ItemFont).Width;
        int padding = 4.Scale(RibbonBar);
        this.Size = new Size(checkBoxSize + padding + labelWidth, checkBoxSize + padding);
    }

    public override RibbonItem Clone()
    {
        return new RibbonCheckBox(this);
    }

    /// <summary>
    /// Sets the IsChecked property to true or false, but does not launch the CheckStateChanged event.
    /// </summary>
    /// <param name="value">Checked (true) or Unchecked (false)</param>
    public void SetCheckedWithoutEvents(bool value)
    {
       isChecked = value;
    }
}
