using System.ComponentModel;
using GarreTix.Localization;

namespace GarreTix.Controls.FieldList;

/// <summary>
/// Shows the fields of its root group one under the other, in a label column and a value column,
/// and scrolls when they do not fit. With a filter only the fields whose caption holds it are
/// shown, with the words marked. A click edits the field under the mouse: in place, or with the
/// editor control that the field gives, placed over the field's value.
/// </summary>
public class FieldListControl : UserControl
{
    private FieldGroup rootGroup;
    private string filter = "";
    private Field hoverField;
    private Field focusedField;
    private Control editor;

    public FieldListControl()
    {
        AutoScroll = true;
        DoubleBuffered = true;
        SetStyle(ControlStyles.Selectable, true);
    }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public FieldGroup RootGroup
    {
        get => rootGroup;
        set
        {
            rootGroup = value;
            if (rootGroup != null)
                rootGroup.Owner = this;
            Localize();
            UpdateLayout();
        }
    }

    public string Filter
    {
        get => filter;
        set
        {
            filter = value ?? "";
            UpdateLayout();
        }
    }

    public int FieldOffset { get; set; } = 4;
    public Font GroupFont { get; set; } = new Font(SystemFonts.DefaultFont, FontStyle.Bold);
    public bool LabelColumnAutoWidth { get; set; }
    public int LabelColumnWidth { get; set; } = 200;

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public SpecializedLocalizer Localizer { get; set; }

    /// <summary>The label column's width at the control's resolution; with auto width, the widest caption's.</summary>
    public int ScaledLabelColumnWidth
    {
        get
        {
            if (!LabelColumnAutoWidth || rootGroup == null)
                return (int)(LabelColumnWidth * DeviceDpiFactor);
            using var g = CreateGraphics();
            return rootGroup.GetAllFields().Where(f => f is not FieldGroup)
                .Select(f => (int)g.MeasureString(f.Caption ?? "", Font).Width + 10).DefaultIfEmpty(LabelColumnWidth).Max();
        }
    }

    private float DeviceDpiFactor
    {
        get
        {
            using var g = CreateGraphics();
            return g.DpiX / 96f;
        }
    }

    /// <summary>A field's rectangle (in the list's coordinates) on the screen.</summary>
    public Rectangle GetRectangleToScreen(RectangleF bounds) =>
        RectangleToScreen(Rectangle.Round(new RectangleF(bounds.X + AutoScrollPosition.X, bounds.Y + AutoScrollPosition.Y, bounds.Width, bounds.Height)));

    private void Localize()
    {
        if (Localizer == null || rootGroup == null)
            return;
        foreach (var field in rootGroup.GetAllFields().Append(rootGroup).Where(f => !string.IsNullOrEmpty(f.Caption)))
            field.Caption = Localizer.Get(field.Caption, true);
    }

    public void UpdateLayout()
    {
        EndEditing();
        if (rootGroup == null)
            return;
        using var g = CreateGraphics();
        var used = rootGroup.CalculateLayout(g, new RectangleF(Padding.Left, Padding.Top, ClientSize.Width - Padding.Horizontal - SystemInformation.VerticalScrollBarWidth, 100000));
        AutoScrollMinSize = new Size(0, (int)used.Bottom + Padding.Bottom);
        Invalidate();
    }

    protected override void OnResize(EventArgs e)
    {
        base.OnResize(e);
        UpdateLayout();
    }

    protected override void OnPaint(PaintEventArgs e)
    {
        base.OnPaint(e);
        if (rootGroup == null)
            return;
        e.Graphics.TranslateTransform(AutoScrollPosition.X, AutoScrollPosition.Y);
        rootGroup.Draw(e.Graphics, hoverField, focusedField, filter);
    }

    private Point ToContent(Point point) => new(point.X - AutoScrollPosition.X, point.Y - AutoScrollPosition.Y);

    private Field GetFieldAt(Point contentPoint) =>
        rootGroup?.GetAllFields().LastOrDefault(f => f.Visible && f is not FieldGroup && f.Bounds.Contains(contentPoint));

    protected override void OnMouseMove(MouseEventArgs e)
    {
        base.OnMouseMove(e);
        var field = GetFieldAt(ToContent(e.Location));
        if (field != hoverField)
        {
            hoverField = field;
            Invalidate();
        }
    }

    /// <summary>A click focuses the field, lets it act on the click and opens its editor if it has one.</summary>
    protected override void OnMouseClick(MouseEventArgs e)
    {
        base.OnMouseClick(e);
        Focus();
        EndEditing();
        var point = ToContent(e.Location);
        focusedField = GetFieldAt(point);
        if (focusedField == null)
            return;
        focusedField.Click(point);
        editor = focusedField.GetEditorControl();
        if (editor != null)
        {
            editor.Bounds = RectangleToClient(editor.Bounds);
            Controls.Add(editor);
            editor.Focus();
            editor.Leave += (s, _) => EndEditing();
        }
        Invalidate();
    }

    protected override bool IsInputKey(Keys keyData) => keyData == Keys.Space || base.IsInputKey(keyData);

    protected override void OnKeyDown(KeyEventArgs e)
    {
        base.OnKeyDown(e);
        if (e.KeyCode == Keys.Space && focusedField != null && focusedField.PerformDefaultAction())
            Invalidate();
    }

    private void EndEditing()
    {
        if (editor == null)
            return;
        var done = editor;
        editor = null;
        Controls.Remove(done);
        done.Dispose();
        Invalidate();
    }
}
