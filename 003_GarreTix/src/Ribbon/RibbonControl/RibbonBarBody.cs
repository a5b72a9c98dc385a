using System.ComponentModel;

namespace GarreTix.Ribbon.RibbonControl;

/// <summary>
/// The body of a ribbon: draws one tab's groups and routes the mouse to the group and item under
/// it. A text item that allows editing gets an inline text box over its text bounds.
/// </summary>
public class RibbonBarBody : UserControl
{
    private RibbonTab tab;
    private RibbonItem pressedItem;
    private TextBox editor;
    private IRibbonTextItem editedItem;

    public RibbonBarBody(RibbonBar owner)
    {
        Owner = owner;
        DoubleBuffered = true;
        SetStyle(ControlStyles.Selectable, false);
    }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public RibbonBar Owner { get; }

    /// <summary>A floating body shows a collapsed ribbon's tab in a drop-down.</summary>
    public bool IsFloating { get; set; }

    /// <summary>The tab shown: the ribbon's active tab unless this body floats its own.</summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public RibbonTab Tab
    {
        get => IsFloating ? tab : Owner.ActiveTab;
        set => tab = value;
    }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public RibbonItem HoverItem { get; private set; }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public RibbonGroup HoverGroup { get; private set; }

    protected override void OnPaint(PaintEventArgs e)
    {
        base.OnPaint(e);
        var current = Tab;
        if (current == null)
            return;
        Owner.Renderer.DrawBodyBackground(e.Graphics, ClientRectangle, IsFloating);
        if (current.BodyBounds.Size != ClientSize)
        {
            current.BodyBounds = ClientRectangle;
            current.CalculateLayout(e.Graphics, Owner.CreatePaintContext(false));
        }
        var context = Owner.CreatePaintContext(false);
        context.HoverItem = HoverItem;
        current.DrawBody(e, context);
    }

    protected override void OnMouseMove(MouseEventArgs e)
    {
        base.OnMouseMove(e);
        var group = Tab?.GetGroupAt(e.Location);
        var item = group == null || group.IsCollapsed ? null : group.GetItemAt(e.Location);
        if (item != HoverItem || group != HoverGroup)
        {
            HoverItem?.MouseLeave();
            HoverItem = item;
            HoverGroup = group;
            Cursor = item?.Cursor ?? Cursors.Default;
            Invalidate();
        }
        group?.MouseMove(e);
        item?.MouseMove(e);
    }

    protected override void OnMouseDown(MouseEventArgs e)
    {
        base.OnMouseDown(e);
        if (e.Button != MouseButtons.Left)
            return;
        var group = Tab?.GetGroupAt(e.Location);
        group?.MouseDown(e, IsFloating);
        pressedItem = group == null || group.IsCollapsed && !IsFloating ? null : group.GetItemAt(e.Location);
        pressedItem?.MouseDown(e);
    }

    protected override void OnMouseUp(MouseEventArgs e)
    {
        base.OnMouseUp(e);
        if (e.Button == MouseButtons.Right)
        {
            Owner.RequestContextMenu();
            return;
        }
        Tab?.GetGroupAt(e.Location)?.MouseUp(e, IsFloating);
        var item = pressedItem;
        pressedItem = null;
        // The click goes to the pressed item only when the mouse is released over it.
        if (item != null && item.Bounds.Contains(e.Location))
            item.MouseUp(e);
        else
            item?.CancelClick();
        Invalidate();
    }

    protected override void OnMouseLeave(EventArgs e)
    {
        base.OnMouseLeave(e);
        HoverItem?.MouseLeave();
        HoverItem = null;
        HoverGroup = null;
        Invalidate();
    }

    public void Invalidate(RibbonItem item) => Invalidate(item.Bounds);

    /// <summary>Lays the shown tab out again, after an item was shown or hidden.</summary>
    public void UpdateLayout()
    {
        var current = Tab;
        if (current == null)
            return;
        using (var g = CreateGraphics())
            current.CalculateLayout(g, Owner.CreatePaintContext(IsFloating));
        Invalidate();
    }

    /// <summary>Called when an item is pressed; a text item that allows editing opens its editor.</summary>
    public void ActivateRibbonItem(RibbonItem item)
    {
        EndTextEditing();
        if (item is not IRibbonTextItem textItem || !textItem.AllowTextEditing)
            return;
        editedItem = textItem;
        editor ??= CreateEditor();
        editor.Bounds = textItem.TextBounds;
        editor.Text = textItem.Text;
        editor.Visible = true;
        editor.Focus();
        editor.SelectAll();
    }

    public void UpdateTextBox()
    {
        if (editor != null && editedItem != null && editor.Visible)
            editor.Text = editedItem.Text;
    }

    private TextBox CreateEditor()
    {
        var box = new TextBox { BorderStyle = BorderStyle.None, Visible = false, Font = Owner.Style.ItemFont };
        box.KeyDown += (s, e) =>
        {
            if (e.KeyCode == Keys.Enter)
            {
                e.SuppressKeyPress = true;
                EndTextEditing();
            }
            else if (e.KeyCode == Keys.Escape)
            {
                e.SuppressKeyPress = true;
                editedItem = null;
                box.Visible = false;
            }
        };
        box.Leave += (s, e) => EndTextEditing();
        Controls.Add(box);
        return box;
    }

    /// <summary>Hands the edited text to the item and confirms it.</summary>
    private void EndTextEditing()
    {
        if (editedItem == null || editor == null)
            return;
        var item = editedItem;
        editedItem = null;
        editor.Visible = false;
        item.Text = editor.Text;
        item.ConfirmText();
        Invalidate();
    }
}
