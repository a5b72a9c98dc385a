/*
 * Editable combo box item: a text field with a drop-down arrow at its right, an optional icon at
 * its left, and a list of Items shown in a drop-down panel. CalculateLayout derives the text,
 * arrow and editor rectangles that Draw, MouseMove and MouseDown use, and Offset keeps them in
 * step when the item moves. Assigning SelectedItem sets Text first, so text-change notifications
 * come before selection-change ones, and each kind reaches the ribbon before the item's own
 * subscribers. ConfirmText raises the confirmation only when called, and SetTextWithoutEvents
 * bypasses all notifications.
 */
using System.Collections.Generic;
using System.Drawing.Drawing2D;
using System.Linq;
using GarreTix.Common.Drawing;
using GarreTix.Common.Gui.Rendering;

namespace GarreTix.Ribbon.RibbonControl;

public class RibbonComboBox : RibbonImageItem, IRibbonTextItem
{
    public delegate void TextChangedEventHandler(object sender, EventArgs e);
    public event TextChangedEventHandler TextChanged;
    protected void OnTextChanged(EventArgs e)
    {
        RibbonBar.OnRibbonItemTextChanged(new RibbonTextItemEventArgs(this, text));
        TextChanged?.Invoke(this, e);
    }

    public delegate void TextConfirmedEventHandler(object sender, EventArgs e);
    public event TextConfirmedEventHandler TextConfirmed;
    protected void OnTextConfirmed(EventArgs e)
    {
        RibbonBar.OnRibbonItemTextConfirmed(new RibbonTextItemEventArgs(this, text));
        TextConfirmed?.Invoke(this, e);
    }

    public delegate void SelectedItemChangedEventHandler(object sender, EventArgs e);
    public event SelectedItemChangedEventHandler SelectedItemChanged;
    protected void OnSelectedItemChanged(EventArgs e)
    {
        RibbonBar.OnRibbonItemChoiceChanged(new RibbonItemChoiceEventArgs(this, selectedItem));
        // Selection also runs DefaultAction, if set, with the selected item, between the ribbon
        // notification and SelectedItemChanged.
        DefaultAction?.Invoke(new ActionInput(this, selectedItem));
        SelectedItemChanged?.Invoke(this, e);
    }

    string text;
    public string Text
    {
        get { return text; }
        set
        {
            text = value;
            OnTextChanged(EventArgs.Empty);
            // After the notifications, the ribbon's UpdateTextBox is called.
            RibbonBar.UpdateTextBox();
        }
    }

    private List<object> items = [];
    private object selectedItem;
    public object SelectedItem
    {
        get { return selectedItem; }
        set
        {
            selectedItem = value;
            // A null selection clears the text to an empty string; otherwise the item's ToString
            // is shown.
            Text = selectedItem == null ? "" : selectedItem.ToString();
            OnSelectedItemChanged(EventArgs.Empty);
            RibbonBarBody.Invalidate(this);
        }
    }

    public List<object> Items
    {
        get { return items; }
        set { items = value; }
    }

    private Rectangle textBounds;
    public Rectangle TextBounds
    {
        get { return textBounds; }
        set { textBounds = value; }
    }

    private Rectangle buttonBounds;
    public Rectangle ButtonBounds
    {
        get { return buttonBounds; }
        set { buttonBounds = value; }
    }

    private Rectangle editorBounds;
    public Rectangle EditorBounds
    {
        get { return editorBounds; }
        set { editorBounds = value; }
    }

    private bool allowTextEditing = true;
    public bool AllowTextEditing
    {
        get { return allowTextEditing; }
        set { allowTextEditing = value; }
    }

    /// <summary>
    /// Unscaled width; zero keeps the width from the base layout.
    /// </summary>
    public int Width { get; set; }

    public int DropDownWidth { get; set; }

    public RibbonComboBox()
    {
        Size = new Size(60, 20);
    }

    public RibbonComboBox(RibbonComboBox ribbonComboBox)
        : base(ribbonComboBox)
    {
        // The event delegates are copied, so handlers subscribed to the original also fire for the
        // copy. Items is the same list instance, so edits to either list show in both.
        TextChanged = ribbonComboBox.TextChanged;
        TextConfirmed = ribbonComboBox.TextConfirmed;
        SelectedItemChanged = ribbonComboBox.SelectedItemChanged;

        text = ribbonComboBox.text;
        selectedItem = ribbonComboBox.selectedItem;
        textBounds = ribbonComboBox.textBounds;
        buttonBounds = ribbonComboBox.buttonBounds;
        editorBounds = ribbonComboBox.editorBounds;
        allowTextEditing = ribbonComboBox.allowTextEditing;
        Width = ribbonComboBox.Width;

        isHoverButton = ribbonComboBox.isHoverButton;
        items = ribbonComboBox.items;
    }

    public override void Draw(PaintEventArgs e, PaintContext context)
    {
        Graphics graphics = e.Graphics;
        int dpi = this.RibbonBar.DeviceDpi;
        RectangleF imageBounds = RectangleF.Empty;
        if(Image != null)
        {
            imageBounds = new RectangleF(this.Bounds.X, this.Bounds.Y + (this.Bounds.Height - this.ImageSize.Height) / 2, this.ImageSize.Width, this.ImageSize.Height);
            DrawCommandIcon(graphics, Rectangle.Round(imageBounds));
        }
        int textBoxOutlineWidth = 1.Scale(this.RibbonBar);
        var path = DrawingUtils.GetRoundRectPath(editorBounds, RibbonBar.Style.ButtonRounding);
        // On hover the editor is filled and, clipped to its rounded outline, the arrow part is
        // highlighted when the pointer is over it, so the square fill does not cover the rounded
        // corners. The previous clip is restored before the outline is drawn.
        if(this.RibbonBarBody.HoverItem == this)
        {
            graphics.FillPath(new SolidBrush(RibbonBar.Style.HoverTextBoxBackgroundColor), path);

            var clip = graphics.Clip;
            graphics.SetClip(path);
            if(isHoverButton)
            {
                var br = new LinearGradientBrush(buttonBounds, RibbonBar.Style.HoverBackgroundColor1, RibbonBar.Style.HoverBackgroundColor2, LinearGradientMode.Vertical);
                graphics.FillRectangle(br, buttonBounds);
                graphics.DrawRectangle(new Pen(RibbonBar.Style.HoverItemBorderColor, (float) textBoxOutlineWidth), buttonBounds);
            }
            else
            {
                graphics.DrawRectangle(new Pen(RibbonBar.Style.HoverTextBoxBorderColor, (float) textBoxOutlineWidth), buttonBounds);
            }
            CommonShapes.DrawDownArrow(graphics, RibbonBar.Style.ItemForeColor, buttonBounds);
            graphics.Clip = clip;

            graphics.DrawPath(new Pen(RibbonBar.Style.HoverTextBoxBorderColor, (float) textBoxOutlineWidth), path);
        }
        else
        {
            graphics.FillPath(new SolidBrush(RibbonBar.Style.TextBoxBackgroundColor), path);
            graphics.DrawPath(new Pen(RibbonBar.Style.TextBoxBorderColor, (float) textBoxOutlineWidth), path);
            CommonShapes.DrawDownArrow(graphics, RibbonBar.Style.TextBoxBorderColor, buttonBounds);
        }
        // NoWrap keeps long text on one line inside textBounds.
        var labelStringFormat = new StringFormat { LineAlignment = StringAlignment.Center, Alignment = StringAlignment.Near, FormatFlags = StringFormatFlags.NoWrap };

        graphics.DrawString(Text, RibbonBar.Style.ItemFont, new SolidBrush(RibbonBar.Style.TextBoxForeColor), textBounds, labelStringFormat);
    }

    public override void CalculateLayout(Graphics g, PaintContext context)
    {
        base.CalculateLayout(g, context);
        if(Width != 0)
        {
            // Width is scaled by the ribbon's scale factor; e.g. 100 at 1.5 gives 150.
            bounds.Width = (int) (Width * RibbonBar.ScaleFactor);
        }
        bounds.Height = this.RibbonBar.ScaledTextBoxHeight;
        // Half the box height is used as the arrow part's width; e.g. a height of 22 gives 11 px.
        int editorHeight = bounds.Height / 2;

        // The text area runs from the left edge (after the icon plus 2 px when there is an image)
        // to the arrow part, and is 2 px shorter than the box; e.g. width 150, height 22 and no
        // image give 139 by 20.
        if(this.Image == null)
        {
            textBounds = new Rectangle(bounds.X, bounds.Y, bounds.Width - editorHeight, bounds.Height - 2);
        }
        else
        {
            textBounds = new Rectangle(bounds.X + ImageSize.Width + 2, bounds.Y, bounds.Width - ImageSize.Width - 2 - editorHeight, bounds.Height - 2);
        }

        int buttonVerticalCenter = textBounds.Height / 2;
        // The arrow part sits at the right edge with the text area's height, and the editor
        // outline spans both text and arrow.
        buttonBounds = new Rectangle(bounds.Right - editorHeight, bounds.Y, editorHeight, textBounds.Height);
        editorBounds = Rectangle.FromLTRB(textBounds.X, textBounds.Y, buttonBounds.Right, textBounds.Bottom);
    }

    private bool isHoverButton;

    public override void MouseDown(MouseEventArgs e)
    {
        base.MouseDown(e);
        // The list opens on a press over the arrow, or anywhere on the item when text editing is
        // off. The current text is preselected, and the panel is placed under the item's lower
        // left corner.
        if(isHoverButton || allowTextEditing == false)
        {
            var panel = new DropDownListPanel(RibbonBar, this)
            {
				ItemHeight   = RibbonBar.MenuItemHeight,
	            DropDownWidth = DropDownWidth
            };
            panel.SelectResult(text);
            RibbonBar.ShowDropDown(panel, PointToScreen(new Point(bounds.Left, bounds.Bottom)), ToolStripDropDownDirection.BelowRight, true);
        }
    }

    public override void MouseMove(MouseEventArgs e)
    {
        base.MouseMove(e);
        // Hover state of the arrow part, read by Draw and MouseDown.
        isHoverButton = buttonBounds.Contains(e.Location);
    }

    public override RibbonItem Clone()
    {
        return new RibbonComboBox(this);
    }

    internal override void Offset(int x, int y)
    {
        // Moves the derived rectangles with the item so they stay aligned without a new layout.
        base.Offset(x, y);
        textBounds.Offset(x, y);
        buttonBounds.Offset(x, y);
        editorBounds.Offset(x, y);
    }

    public void ConfirmText()
    {
        OnTextConfirmed(EventArgs.Empty);
    }

    public void SetTextWithoutEvents(string text)
    {
        // Stores the text without notifications, UpdateTextBox or a redraw.
        this.text = text;
    }
}
