/*
 * Stacks groups of tool buttons vertically, paints them and turns mouse input into expanding
 * groups and checking or locking buttons. RefreshLayout is the single layout pass: it gives each
 * shown group and its buttons bounds in content coordinates, then sizes the docked scroll bar from
 * the total height. Painting and hit testing shift between content and client coordinates by the
 * scroll bar's value (Offset, ToContent), so they use bounds from the latest layout, which the
 * methods that add, remove, show, hide or expand groups rerun. Groups registered with a loader are
 * built on first ShowGroup and cached by name.
 */
using System.Collections.Generic;
using System.ComponentModel;
using GarreTix.Common.Gui.Rendering;

namespace GarreTix.Controls.ExpanderToolbar;

/// <summary>
/// The toolbox: groups of tool buttons under title bars, one under the other. A title bar click
/// expands or collapses its group; a button click checks the button (the tool in use) and reports
/// ButtonClick. Groups can be registered by name with a loader and made when first shown.
/// </summary>
public class ExpanderToolbar : UserControl
{
    public event ButtonClickEventHandler ButtonClick;
    public event ButtonClickEventHandler ButtonDoubleClick;
    public event GroupSettingsChangedEventHandler GroupSettingsChanged;
    public event GroupSettingsChangedEventHandler GroupAdded;
    public event DragButtonOverButtonEventHandler DragButtonOverButton;
    public event DragButtonOverButtonEventHandler UseButtonCombination;
    public event ContextMenuEventHandler ContextMenuOpening;
    public event CustomPaintEventHandler CustomGroupPaint;
    public event EventHandler CustomToolGroupModificationRequested;
    public event EventHandler ShowShortcutKeysChanged;

    private readonly List<ExpanderGroup> groups = new();
    /// <summary>
    /// Factories by group name; ShowGroup calls one only when its name is missing from
    /// loadedGroups, so each loader runs once until that cache is cleared.
    /// </summary>
    private readonly Dictionary<string, Func<ExpanderGroup>> groupLoaders = new();
    /// <summary>
    /// Groups built by loaders, kept apart from groups so ClearGroupLoaders can take out only
    /// those.
    /// </summary>
    private readonly Dictionary<string, ExpanderGroup> loadedGroups = new();
    /// <summary>
    /// Its Value is the vertical scroll offset of the content; it starts hidden, and RefreshLayout
    /// shows it only when the content is taller than the control.
    /// </summary>
    private readonly VScrollBar scrollBar = new() { Dock = DockStyle.Right, Visible = false };
    private Button hoverButton;
    private bool showShortcutKeys = true;

    public ExpanderToolbar()
    {
        DoubleBuffered = true;
        Controls.Add(scrollBar);
        // Painting reads the value through Offset, so a repaint is enough on scrolling and no
        // layout is needed.
        scrollBar.ValueChanged += (s, e) => Invalidate();
    }

    #region Settings
    public Color ActiveGroupBorderColor { get; set; } = Color.DodgerBlue;
    public ToolbarAlignment Alignment { get; set; } = ToolbarAlignment.Stretch;
    public bool AllowButtonCombinations { get; set; }
    public bool AllowCustomGroupEditing { get; set; }
    public bool AllowedContextMenu { get; set; } = true;
    public Font ButtonFont { get; set; } = SystemFonts.DefaultFont;
    public int ButtonOffset { get; set; } = 6;
    public object ContextDiagramType { get; set; }
    public object ContextDiagramSubType { get; set; }
    public bool ContextMenuEnabled { get; set; } = true;
    public bool CustomSelectionDraw { get; set; }
    public string DefaultButtonName { get; set; }
    public Color GroupBackgroundColor { get; set; } = Color.FromArgb(230, 230, 230);
    public Color GroupBorderColor { get; set; } = Color.Gray;
    public int GroupOffset { get; set; } = 12;
    public Padding GroupPadding { get; set; } = new Padding(2);
    public int HeaderOffset { get; set; } = 4;
    public int HeaderSize { get; set; } = 20;
    public bool HideShorcutKeysForIconView { get; set; } = true;
    public Color HoverGroupBackgroundColor { get; set; } = Color.White;
    public Color HoverGroupBorderColor { get; set; } = Color.LightGray;
    public Color HoverItemForeColor { get; set; } = Color.Black;
    public Color TitleBarColor { get; set; } = Color.Gainsboro;
    public Color HoverTitleBarColor { get; set; } = Color.White;
    /// <summary>The title bar is shaded from TitleBarColor1 down to TitleBarColor2.</summary>
    public Color TitleBarColor1 { get => TitleBarColor; set => TitleBarColor = value; }
    public Color TitleBarColor2 { get; set; } = Color.Empty;
    public Color HoverTitleBarColor1 { get => HoverTitleBarColor; set => HoverTitleBarColor = value; }
    public Color HoverTitleBarColor2 { get; set; } = Color.Empty;
    public Color TitleBarBorderColor { get; set; } = Color.LightGray;
    public Color HoverTitleBarBorderColor { get; set; } = Color.DodgerBlue;
    public Color? IconBorderColor { get; set; }
    public Color? IconFillColor { get; set; }
    public float IconPixelSize { get; set; } = 1F;
    public int IconSize { get; set; } = 20;
    public int SmallIconSize { get; set; } = 20;
    public int MediumIconSize { get; set; } = 32;
    public int LargeIconSize { get; set; } = 48;
    public Color InactiveGroupOverlayColor { get; set; } = Color.FromArgb(60, 128, 128, 128);
    public Color ItemForeColor { get; set; } = Color.Black;
    public Image LockImage { get; set; }
    public Orientation Orientation { get; set; } = Orientation.Vertical;
    public bool ScrollBarSuppressed { get; set; }
    public bool SearchBoxVisible { get; set; }
    public Font ShorcutKeysFont { get; set; } = new Font(SystemFonts.DefaultFont, FontStyle.Bold);
    public bool ShowName { get; set; } = true;
    public ButtonListStyle Style { get; set; } = ButtonListStyle.IconTextRow;
    public Color? TextBoxBackgroundColor { get; set; }
    public Color? TextBoxForeColor { get; set; }
    public Font TitleFont { get; set; } = new Font(SystemFonts.DefaultFont, FontStyle.Bold);
    /// <summary>The colour of a hovered group's title, when set.</summary>
    public Brush HoverTitleBrush { get; set; }
    public bool ToolLockingEnabled { get; set; } = true;
    /// <summary>
    /// Multiplies header size, offsets and icon sizes through Scale, and scales the 96 passed when
    /// icons are drawn (144 at 1.5).
    /// </summary>
    public float ScaleFactor { get; set; } = 1F;

    public bool ShowShorcutKeys
    {
        get => showShortcutKeys;
        set
        {
            showShortcutKeys = value;
            ShowShortcutKeysChanged?.Invoke(this, EventArgs.Empty);
            Invalidate();
        }
    }
    #endregion

    [Browsable(false)]
    public IReadOnlyList<ExpanderGroup> Groups => groups;

    #region Groups
    public ExpanderGroup AddGroup(ExpanderGroup group)
    {
        groups.Add(group);
        GroupAdded?.Invoke(this, new GroupEventArgs(group));
        RefreshLayout();
        return group;
    }

    public void RemoveGroup(ExpanderGroup group)
    {
        groups.Remove(group);
        RefreshLayout();
    }

    /// <summary>
    /// Also forgets built loader groups, so the next ShowGroup of a registered name runs its loader
    /// again; the loaders themselves stay.
    /// </summary>
    public void ClearGroups()
    {
        groups.Clear();
        loadedGroups.Clear();
        RefreshLayout();
    }

    /// <summary>Registers how to make a named group; it is made the first time it is shown.</summary>
    public void AddGroupLoader(string name, Func<ExpanderGroup> loader) => groupLoaders[name] = loader;

    /// <summary>
    /// Removes only the groups that loaders built; groups added directly with AddGroup stay listed.
    /// </summary>
    public void ClearGroupLoaders()
    {
        groupLoaders.Clear();
        foreach (var group in loadedGroups.Values)
            groups.Remove(group);
        loadedGroups.Clear();
        RefreshLayout();
    }

    /// <summary>Shows the named group, making it with its loader when needed.</summary>
    public void ShowGroup(string name)
    {
        // A cached group is shown again without calling its loader.
        if (!loadedGroups.TryGetValue(name, out var group))
        {
            // A name with neither a cached group nor a loader is ignored, with no layout pass.
            if (!groupLoaders.TryGetValue(name, out var loader))
                return;
            group = loader();
            // Cached before AddGroup, which raises GroupAdded and lays out; Visible is then forced
            // on even if the loader built the group hidden.
            loadedGroups[name] = group;
            AddGroup(group);
        }
        group.Visible = true;
        RefreshLayout();
    }

    public void HideAllGroups()
    {
        foreach (var group in groups)
            group.Visible = false;
        RefreshLayout();
    }
    #endregion

    #region Buttons
    /// <summary>The first button of that name in the groups; with displayedOnly, in the shown ones.</summary>
    public Button FindButton(string name, bool displayedOnly = false) =>
        groups.Where(g => !displayedOnly || g.Visible).SelectMany(g => g.Buttons).FirstOrDefault(b => b.Name == name);

    /// <summary>
    /// Searches only visible groups; group is null when nothing matches.
    /// </summary>
    public Button FindButtonInDisplayedGroups(string name, out ExpanderGroup group)
    {
        var button = FindButton(name, true);
        group = button?.Group;
        return button;
    }

    /// <summary>The first checked button, or null.</summary>
    public Button GetFirstSelectedButton() => groups.SelectMany(g => g.Buttons).FirstOrDefault(b => b.Checked);

    /// <summary>Checks the button named DefaultButtonName alone, unlocking the others.</summary>
    public void SelectDefaultButton()
    {
        // With DefaultButtonName null, every button ends unchecked; if several buttons share that
        // name, all of them are checked.
        foreach (var button in groups.SelectMany(g => g.Buttons))
        {
            button.Checked = DefaultButtonName != null && button.Name == DefaultButtonName;
            button.Locked = false;
        }
        Invalidate();
    }

    /// <summary>Checks (or unchecks) every button of that name.</summary>
    public void CheckAllButtonsWithName(string name, bool isChecked)
    {
        // For name X and isChecked true, X buttons become checked and all others unchecked; with
        // false, X buttons are unchecked and the others keep their state, since Checked && true
        // leaves it as it was.
        foreach (var button in groups.SelectMany(g => g.Buttons))
            button.Checked = button.Name == name ? isChecked : button.Checked && !isChecked;
        Invalidate();
    }

    /// <summary>
    /// Uses the bounds of the latest layout shifted by the scroll offset, so it means something
    /// only for a button in a shown, expanded group.
    /// </summary>
    public Rectangle GetButtonScreenBounds(Button button) => RectangleToScreen(Offset(button.Bounds));

    /// <summary>Expands the button's group and scrolls the button into view.</summary>
    public void NavigateToButton(Button button)
    {
        if (button?.Group == null)
            return;
        button.Group.Visible = true;
        button.Group.Expanded = true;
        RefreshLayout();
        // Maximum - LargeChange + 1 is the highest value user scrolling reaches; with content 500
        // high in a 200-high control it is 301, so a button near the end cannot be brought to the
        // very top.
        if (scrollBar.Visible)
            scrollBar.Value = Math.Max(0, Math.Min(scrollBar.Maximum - scrollBar.LargeChange + 1, button.Bounds.Top));
    }
    #endregion

    #region Layout and painting
    /// <summary>
    /// Truncates: ScaleFactor 1.25 turns ButtonOffset 6 into 7 and HeaderSize 20 into 25.
    /// </summary>
    private int Scale(int value) => (int)(value * ScaleFactor);

    private Rectangle Offset(Rectangle bounds) => new(bounds.X, bounds.Y - (scrollBar.Visible ? scrollBar.Value : 0), bounds.Width, bounds.Height);

    public void ApplyStyle()
    {
        BackColor = ApplicationRenderer.BasicStyle.WindowBackgroundColor;
        ItemForeColor = ApplicationRenderer.BasicStyle.WindowForeColor;
        Invalidate();
    }

    /// <summary>Places each shown group's title bar and, when expanded, its buttons.</summary>
    public void RefreshLayout()
    {
        // The scroll bar's visibility here is the one left by the previous pass, since
        // UpdateScrollbars decides it only at the end of this one.
        int width = ClientSize.Width - (scrollBar.Visible ? scrollBar.Width : 0) - GroupPadding.Horizontal;
        int y = GroupPadding.Top;
        foreach (var group in groups.Where(g => g.Visible))
        {
            group.TitleBounds = new Rectangle(GroupPadding.Left, y, width, Scale(HeaderSize));
            y = group.TitleBounds.Bottom + Scale(HeaderOffset);
            if (group.Expanded)
            {
                var style = group.Style;
                // A group's own IconSize wins; otherwise LargeIcon uses LargeIconSize and every
                // other style SmallIconSize. With ScaleFactor 1 and LargeIcon, icon is 48 and cell
                // 54.
                int icon = Scale(group.IconSize > 0 ? group.IconSize : style == ButtonListStyle.LargeIcon ? LargeIconSize : SmallIconSize);
                int cell = icon + Scale(ButtonOffset);
                // IconTextRow puts one button per full-width row; other styles fill a grid, e.g.
                // width 200 and cell 26 give 7 columns, never fewer than 1.
                int columns = style == ButtonListStyle.IconTextRow ? 1 : Math.Max(1, width / cell);
                int column = 0;
                foreach (var button in group.Buttons.Where(b => b.Visible))
                {
                    // In a large-icon grid with names shown on both toolbar and group, each cell
                    // is ButtonFont.Height taller to hold the caption under the icon.
                    button.Bounds = style == ButtonListStyle.IconTextRow
                        ? new Rectangle(GroupPadding.Left, y, width, cell)
                        : new Rectangle(GroupPadding.Left + column * cell, y, cell, style == ButtonListStyle.LargeIcon && ShowName && group.ShowName ? cell + ButtonFont.Height : cell);
                    // When a row fills, y moves to that row's bottom; buttons in one row share y,
                    // so the last one's bottom serves.
                    if (++column >= columns)
                    {
                        column = 0;
                        y = button.Bounds.Bottom;
                    }
                }
                // A partly filled last row still needs its height added; column above zero means a
                // visible button exists, so Last cannot fail.
                if (column > 0)
                    y += group.Buttons.Last(b => b.Visible).Bounds.Height;
            }
            // A collapsed group's bounds cover just its title bar and HeaderOffset.
            group.Bounds = Rectangle.FromLTRB(GroupPadding.Left, group.TitleBounds.Top, GroupPadding.Left + width, y);
            y += Scale(GroupOffset);
        }
        UpdateScrollbars(y);
        Invalidate();
    }

    public void UpdateScrollbars() => RefreshLayout();

    private void UpdateScrollbars(int contentHeight)
    {
        // With ScrollBarSuppressed, overflowing content gets no bar, and the wheel and
        // NavigateToButton then do not scroll.
        bool needed = !ScrollBarSuppressed && contentHeight > ClientSize.Height;
        // Maximum is the content height and LargeChange the visible height, so the thumb's share
        // of the track matches the visible share of the content.
        scrollBar.Maximum = Math.Max(0, contentHeight);
        scrollBar.LargeChange = Math.Max(1, ClientSize.Height);
        scrollBar.SmallChange = Math.Max(1, Scale(SmallIconSize));
        scrollBar.Visible = needed;
        if (!needed)
            scrollBar.Value = 0;
    }

    protected override void OnResize(EventArgs e)
    {
        base.OnResize(e);
        RefreshLayout();
    }

    protected override void OnPaint(PaintEventArgs e)
    {
        base.OnPaint(e);
        var g = e.Graphics;
        foreach (var group in groups.Where(x => x.Visible))
        {
            var title = Offset(group.TitleBounds);
            var secondColor = group.DrawingInformation.IsHover ? HoverTitleBarColor2 : TitleBarColor2;
            // A gradient needs a second colour and a title of positive height; at 90 degrees it
            // runs from top to bottom.
            using (Brush titleBrush = secondColor.IsEmpty || group.TitleBounds.Height <= 0
                ? new SolidBrush(group.DrawingInformation.IsHover ? HoverTitleBarColor : TitleBarColor)
                : new System.Drawing.Drawing2D.LinearGradientBrush(Offset(group.TitleBounds), group.DrawingInformation.IsHover ? HoverTitleBarColor : TitleBarColor, secondColor, 90f))
                g.FillRectangle(titleBrush, title);
            using (var border = new Pen(TitleBarBorderColor))
                g.DrawRectangle(border, title);
            // Only a solid HoverTitleBrush supplies a title colour; other brush kinds fall back to
            // ItemForeColor.
            var titleColor = group.DrawingInformation.IsHover && HoverTitleBrush is SolidBrush hoverBrush ? hoverBrush.Color : ItemForeColor;
            TextRenderer.DrawText(g, group.Title, TitleFont, title, titleColor, TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
            if (!group.Expanded)
                continue;
            // Custom groups get the event with their scrolled bounds, and their buttons are still
            // drawn afterwards.
            if (group.Style == ButtonListStyle.Custom)
                CustomGroupPaint?.Invoke(this, new CustomPaintEventArgs(g, Offset(group.Bounds), group));
            foreach (var button in group.Buttons.Where(b => b.Visible))
                DrawButton(g, group, button);
        }
    }

    private void DrawButton(Graphics g, ExpanderGroup group, Button button)
    {
        var bounds = Offset(button.Bounds);
        if (button.Checked || button == hoverButton)
            using (var brush = new SolidBrush(button.Checked ? Color.FromArgb(80, ActiveGroupBorderColor) : HoverGroupBackgroundColor))
                g.FillRectangle(brush, bounds);
        int icon = Scale(group.IconSize > 0 ? group.IconSize : group.Style == ButtonListStyle.LargeIcon ? LargeIconSize : SmallIconSize);
        // Row style puts the icon half a ButtonOffset from the left and grid styles centre it;
        // both sit half a ButtonOffset below the top.
        var iconBounds = new Rectangle(bounds.X + (group.Style == ButtonListStyle.IconTextRow ? Scale(ButtonOffset) / 2 : (bounds.Width - icon) / 2),
            bounds.Y + Scale(ButtonOffset) / 2, icon, icon);
        button.Icon?.Draw(g, iconBounds, (int)(96 * ScaleFactor));
        // In rows the caption starts one ButtonOffset right of the icon; in large-icon grids it
        // sits centred under the icon.
        if (group.Style == ButtonListStyle.IconTextRow)
            TextRenderer.DrawText(g, button.Caption, ButtonFont, Rectangle.FromLTRB(iconBounds.Right + Scale(ButtonOffset), bounds.Top, bounds.Right, bounds.Bottom),
                button == hoverButton ? HoverItemForeColor : ItemForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
        else if (group.Style == ButtonListStyle.LargeIcon && ShowName && group.ShowName)
            TextRenderer.DrawText(g, button.Caption, ButtonFont, Rectangle.FromLTRB(bounds.Left, iconBounds.Bottom, bounds.Right, bounds.Bottom),
                ItemForeColor, TextFormatFlags.HorizontalCenter | TextFormatFlags.EndEllipsis);
        if (button.Locked && LockImage != null)
            g.DrawImage(LockImage, new Rectangle(bounds.Right - 10, bounds.Top, 10, 10));
    }
    #endregion

    #region Mouse
    private Point ToContent(Point point) => new(point.X, point.Y + (scrollBar.Visible ? scrollBar.Value : 0));

    /// <summary>
    /// Only visible buttons of visible, expanded groups are hit; where bounds overlap, the first in
    /// group and button order wins.
    /// </summary>
    private Button GetButtonAt(Point content) =>
        groups.Where(g => g.Visible && g.Expanded).SelectMany(g => g.Buttons).FirstOrDefault(b => b.Visible && b.Bounds.Contains(content));

    protected override void OnMouseMove(MouseEventArgs e)
    {
        base.OnMouseMove(e);
        var content = ToContent(e.Location);
        var button = GetButtonAt(content);
        // Each group's hover flag follows whether the point is on its title bar, which OnPaint
        // uses for title colours.
        foreach (var group in groups)
            group.DrawingInformation.IsHover = group.TitleBounds.Contains(content);
        if (button != hoverButton)
            hoverButton = button;
        Invalidate();
    }

    protected override void OnMouseLeave(EventArgs e)
    {
        base.OnMouseLeave(e);
        hoverButton = null;
        foreach (var group in groups)
            group.DrawingInformation.IsHover = false;
        Invalidate();
    }

    /// <summary>
    /// A title bar click expands or collapses the group; a button click checks it. Clicking the
    /// checked button again locks it when tool locking is on.
    /// </summary>
    protected override void OnMouseClick(MouseEventArgs e)
    {
        base.OnMouseClick(e);
        // Title bars are tested first, so a left click there never reaches a button; other mouse
        // buttons fall through.
        var content = ToContent(e.Location);
        var titleGroup = groups.FirstOrDefault(g => g.Visible && g.TitleBounds.Contains(content));
        if (titleGroup != null && e.Button == MouseButtons.Left)
        {
            titleGroup.Expanded = !titleGroup.Expanded;
            GroupSettingsChanged?.Invoke(this, new GroupEventArgs(titleGroup));
            RefreshLayout();
            return;
        }
        var button = GetButtonAt(content);
        // A right click on a button, a title bar or empty space raises the event, so Group and
        // Button may be null.
        if (e.Button == MouseButtons.Right && ContextMenuEnabled && AllowedContextMenu)
        {
            ContextMenuOpening?.Invoke(this, new ContextMenuEventArgs(button?.Group ?? titleGroup, button));
            return;
        }
        if (button == null || e.Button != MouseButtons.Left)
            return;
        // Clicking a button unchecks and unlocks all others. Its lock toggles on repeated clicks:
        // the first click checks it unlocked, the second locks it, the third unlocks it, and so
        // on; with ToolLockingEnabled off it never locks.
        bool wasChecked = button.Checked;
        foreach (var other in groups.SelectMany(g => g.Buttons))
        {
            other.Checked = false;
            if (other != button)
                other.Locked = false;
        }
        button.Checked = true;
        button.Locked = ToolLockingEnabled && wasChecked && !button.Locked;
        ButtonClick?.Invoke(this, new ButtonEventArgs(button));
        Invalidate();
    }

    protected override void OnMouseDoubleClick(MouseEventArgs e)
    {
        base.OnMouseDoubleClick(e);
        var button = GetButtonAt(ToContent(e.Location));
        if (button != null)
            ButtonDoubleClick?.Invoke(this, new ButtonEventArgs(button));
    }

    protected override void OnMouseWheel(MouseEventArgs e)
    {
        base.OnMouseWheel(e);
        // Only the sign of Delta counts, so each event scrolls three SmallChange steps, 60 pixels
        // with SmallIconSize 20 at ScaleFactor 1; the clamp matches NavigateToButton's.
        if (scrollBar.Visible)
            scrollBar.Value = Math.Max(0, Math.Min(scrollBar.Maximum - scrollBar.LargeChange + 1, scrollBar.Value - Math.Sign(e.Delta) * scrollBar.SmallChange * 3));
    }
    #endregion
}
