/*
 * Builds and runs the ribbon: tabs, header entries and context groups are added to the shared
 * Content, and each added tab's group items are indexed for shortcut keys and state updaters.
 * Changing ActiveTab, adding entries, NotifyLayoutChange and resizing all end in LayoutActiveTab,
 * which sizes the active tab to the body's client area and recomputes its layout with a paint
 * context built from ScaleFactor and the body's hover item. ProcessCmdKey tries the shortcut table
 * before the base key handling, and UpdateStates runs item updaters for a given event. Menus,
 * group pop-ups and a collapsed ribbon's floating tab open in EnhancedDropDownControl instances,
 * and items raise the bar's public events through the On... methods.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using GarreTix.Ribbon.RibbonControl.ShortcutKeys;

namespace GarreTix.Ribbon.RibbonControl;

/// <summary>
/// The ribbon: a header strip with the tab headers (<see cref="Header"/>) above the body that
/// shows the active tab's groups (<see cref="Body"/>). Items report clicks, checks, text and
/// choices through the bar's events; sizes set in unscaled pixels are read scaled by ScaleFactor.
/// </summary>
public class RibbonBar : UserControl
{
    public delegate void RibbonMenuItemClickEventHandler(object sender, MenuItemEventArgs e);
    public delegate void RibbonButtonClickedEventHandler(object sender, RibbonButtonEventArgs e);
    public delegate void RibbonCheckBoxCheckedEventHandler(object sender, RibbonCheckBoxEventArgs e);
    public delegate void RibbonGalleryItemSelectedEventHandler(object sender, RibbonGalleryEventArgs e);
    public delegate void OnRibbonItemTextChangedEventHandler(object sender, RibbonTextItemEventArgs e);
    public delegate void OnRibbonItemTextConfirmedEventHandler(object sender, RibbonTextItemEventArgs e);
    public delegate void OnOnRibbonItemValueChangedHander(object sender, RibbonTextItemEventArgs e);
    public delegate void OnRibbonItemChoiceChangedEventHandler(object sender, RibbonItemChoiceEventArgs e);
    public delegate void DialogOpenEventHandler(object sender, RibbonGroupEventArgs e);
    public delegate void TabSwitchedEventHandler(object sender, EventArgs e);

    public event RibbonMenuItemClickEventHandler RibbonMenuItemClick;
    public event RibbonButtonClickedEventHandler RibbonButtonClicked;
    public event RibbonCheckBoxCheckedEventHandler RibbonCheckBoxChecked;
    public event RibbonGalleryItemSelectedEventHandler RibbonGalleryItemSelected;
    public event OnRibbonItemTextChangedEventHandler RibbonItemTextChanged;
    public event OnRibbonItemTextConfirmedEventHandler RibbonItemTextConfirmed;
    public event OnOnRibbonItemValueChangedHander RibbonItemValueChanged;
    public event OnRibbonItemChoiceChangedEventHandler RibbonItemChoiceChanged;
    public event DialogOpenEventHandler DialogOpen;
    public event TabSwitchedEventHandler TabSwitched;
    public event TabSwitchedEventHandler UserTabSwitched;
    public event EventHandler ContextMenuRequested;

    /// <summary>
    /// Backing field of ActiveTab; Clear resets it directly, so TabSwitched is not raised then.
    /// </summary>
    private RibbonTab activeTab;
    private bool isCollapsed;
    /// <summary>
    /// Initialized before the constructor runs, so the renderer set there receives this style
    /// through the Renderer setter.
    /// </summary>
    private RibbonStyle style = new();
    /// <summary>
    /// The Style setter writes through to this renderer, so a renderer must already be set; the
    /// constructor sets one before anything else can set Style.
    /// </summary>
    private RibbonRenderer renderer;
    /// <summary>
    /// Holds one item per key combination: registering a second item with the same keys replaces
    /// the first.
    /// </summary>
    private readonly Dictionary<Keys, RibbonItem> shortcutKeys = new();
    /// <summary>
    /// Items with at least one updater, each listed once, visited by UpdateStates in registration
    /// order.
    /// </summary>
    private readonly List<RibbonItem> stateUpdatables = new();
    /// <summary>
    /// Only one floating tab drop-down is kept: ShowFloatingRibbonTab closes the previous one, and
    /// its Closed handler clears this field.
    /// </summary>
    private ToolStripDropDown floatingTabDropDown;

    /// <summary>
    /// Body is added before Header; with WinForms docking, the top-docked header takes its strip
    /// and the fill-docked body gets the rest.
    /// </summary>
    public RibbonBar()
    {
        Content = new RibbonContent();
        Renderer = new FlatRibbonRenderer();
        ShortcutKeysManager = new ShortcutKeysManager(this);
        Body = new RibbonBarBody(this) { Dock = DockStyle.Fill };
        // The header height is read from TabHeaderSize only here; changing TabHeaderSize later
        // does not resize the header.
        Header = new RibbonBarHeader { Dock = DockStyle.Top, Height = TabHeaderSize };
        Controls.Add(Body);
        Controls.Add(Header);
        DoubleBuffered = true;
    }

    #region Parts
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public RibbonBarHeader Header { get; }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public RibbonBarBody Body { get; }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public RibbonContent Content { get; set; }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public ShortcutKeysManager ShortcutKeysManager { get; }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public RibbonStyle Style
    {
        get => style;
        // Invalidate(true) also repaints the child controls, so the header and body draw with the
        // new style.
        set { style = value; renderer.Style = value; Invalidate(true); }
    }

    /// <summary>The renderer paints with the bar's own Style.</summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public RibbonRenderer Renderer
    {
        get => renderer;
        // The new renderer takes over the bar's current style, so Style and Renderer can be set in
        // either order.
        set { renderer = value; renderer.Style = style; Invalidate(true); }
    }
    #endregion

    #region Settings
    public bool AllowTabMenus { get; set; } = true;
    public int BasicCompactedHeight { get; set; } = 60;
    public int BasicFloatingGroupHeight { get; set; } = 85;
    public int BasicFullHeight { get; set; } = 120;
    public int BasicLargeHeight { get; set; } = 120;
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public IColorDropDownPanel ColorDropDown { get; set; }
    public Size ColorDropDownUnscaledSize { get; set; } = new Size(200, 220);
    /// <summary>The item that the ribbon's context menu was opened on.</summary>
    public RibbonItem ContextItem { get; set; }
    /// <summary>The context handed to item state updaters.</summary>
    public object DefaultContext { get; set; }
    public bool DrawContextGroupsInTitleBar { get; set; }
    public int DropDownButtonSize { get; set; } = 10;
    public int FloatingGroupHeight { get; set; } = 85;
    /// <summary>
    /// Unscaled height of an expanded ribbon; IsCollapsed sets Height to it and the floating tab
    /// body subtracts TabHeaderSize from it (120 - 25 = 95 by default).
    /// </summary>
    public int FullHeight { get; set; } = 120;
    public int GroupHeaderHeight { get; set; } = 18;
    public int GroupPadding { get; set; } = 2;
    public int HorizontalItemOffset { get; set; } = 4;
    public bool IsFloating { get; set; }
    public bool IsTitleBarRibbon { get; set; }
    public Size LargeIconSize { get; set; } = new Size(32, 32);
    public int MenuItemHeight { get; set; } = 20;
    public RibbonType RibbonType { get; set; } = RibbonType.Standard;
    public bool ShowCollapseButton { get; set; } = true;
    public bool ShowPermanentlyNotAvailableFeatures { get; set; }
    public bool ShowSimpleIcons { get; set; }
    public Size SmallIconSize { get; set; } = new Size(16, 16);
    public int TabHeaderBodyOffset { get; set; } = 2;
    public int TabHeaderSize { get; set; } = 25;
    public Size TabIconSize { get; set; } = new Size(16, 16);
    public Padding TabPadding { get; set; } = new Padding(4);
    public int TextBoxHeight { get; set; } = 20;
    public Size ThumbnailIconSize { get; set; } = new Size(80, 80);
    public int VerticalItemOffset { get; set; } = 1;
    /// <summary>
    /// Multiplier behind DeviceDpi and every Scaled... value: at 1.5, DeviceDpi is 144 and a 16×16
    /// small icon is read as 24×24.
    /// </summary>
    public float ScaleFactor { get; set; } = 1F;
    public float Zoom => ScaleFactor;

    /// <summary>The resolution the ribbon is drawn for, from ScaleFactor (96 at 1.0).</summary>
    [Browsable(false)]
    public new int DeviceDpi => (int)Math.Round(96 * ScaleFactor);

    public Size ScaledSmallIconSize => Scale(SmallIconSize);
    public Size ScaledLargeIconSize => Scale(LargeIconSize);
    public Size ScaledThumbnailIconSize => Scale(ThumbnailIconSize);
    public Size ScaledTabIconSize => Scale(TabIconSize);
    public int ScaledDropDownButtonSize => Scale(DropDownButtonSize);
    public int ScaledTextBoxHeight => Scale(TextBoxHeight);
    public int ScaledGroupPadding => Scale(GroupPadding);
    public int ScaledHorizontalItemOffset => Scale(HorizontalItemOffset);
    public int ScaledVerticalItemOffset => Scale(VerticalItemOffset);
    public int ScaledGroupHeaderHeight => Scale(GroupHeaderHeight);

    /// <summary>
    /// Math.Round rounds halves to even: GroupPadding 2 at 1.25 gives 2.5, read as 2;
    /// DropDownButtonSize 10 gives 12.5, read as 12.
    /// </summary>
    private int Scale(int value) => (int)Math.Round(value * ScaleFactor);
    private Size Scale(Size value) => new(Scale(value.Width), Scale(value.Height));
    #endregion

    #region State
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public RibbonTab ActiveTab
    {
        get => activeTab;
        set
        {
            // Setting the tab already active does nothing: no layout, no repaint, no TabSwitched.
            if (activeTab == value)
                return;
            activeTab = value;
            // Null is allowed and leaves the body empty; a real tab is bound to the main body so
            // it lays out and draws there.
            if (activeTab != null)
                activeTab.Owner = Body;
            // Layout runs before the header is told and before TabSwitched is raised, so handlers
            // see the new tab already laid out.
            LayoutActiveTab();
            Header.NotifyActiveTabChanged();
            Header.Invalidate();
            Body.Invalidate();
            TabSwitched?.Invoke(this, EventArgs.Empty);
        }
    }

    /// <summary>A collapsed ribbon shows only its header; a click on a tab floats the tab's body.</summary>
    public bool IsCollapsed
    {
        get => isCollapsed;
        set
        {
            // No equality check: each set resizes the bar, to TabHeaderSize (25) when collapsed or
            // FullHeight (120) when expanded, both unscaled.
            isCollapsed = value;
            Body.Visible = !value;
            Height = value ? TabHeaderSize : FullHeight;
            Header.Invalidate();
        }
    }

    [Browsable(false)]
    public bool IsParentFormActive => ParentForm == null || Form.ActiveForm == ParentForm || ParentForm.ContainsFocus;

    [Browsable(false)]
    public DateTime OwnedFloatingRibbonClosedTime { get; private set; }

    [Browsable(false)]
    public ToolStripDropDown GroupDropDown { get; private set; }
    #endregion

    /// <summary>
    /// Hover comes from the main body; a floating body's paint replaces HoverItem with its own
    /// afterwards, and IsDropDown stays false.
    /// </summary>
    internal PaintContext CreatePaintContext(bool isFloatingGroup) => new()
    {
        DeviceDpi = DeviceDpi,
        HoverItem = Body.HoverItem,
        IsFloatingGroup = isFloatingGroup,
    };

    /// <summary>Adds a tab with its header; the first ordinary tab becomes the active one.</summary>
    public RibbonTab AddTab(RibbonTab tab)
    {
        // Only the items in the tab's groups at this moment are registered; items added later, and
        // items inside drop-down buttons, are not.
        tab.Owner = Body;
        Content.Tabs.Add(tab);
        Content.TabHeaders.Add(tab.Header);
        foreach (var item in tab.Groups.SelectMany(g => g.Items))
        {
            RegisterShortcutKeys(item);
            RegisterStateUpdatable(item);
        }
        // Page tabs never become active here, and a tab added while another is active stays
        // inactive.
        if (activeTab == null && !tab.IsPageTab)
            ActiveTab = tab;
        NotifyLayoutChange();
        return tab;
    }

    /// <summary>Adds an entry (a search box, say) to the header strip beside the tab headers.</summary>
    public RibbonHeaderItem AddHeaderItem(RibbonHeaderItem item)
    {
        // Header entries share the TabHeaders list with tab headers and are laid out beside them.
        item.Owner = Header;
        Content.TabHeaders.Add(item);
        NotifyLayoutChange();
        return item;
    }

    /// <summary>Removes every tab, context group and header entry, so that the ribbon can be built again.</summary>
    public void Clear()
    {
        // Tabs, header entries, context groups and shortcut keys are cleared; ActiveTab's setter
        // is bypassed.
        Content.Tabs.Clear();
        Content.TabHeaders.Clear();
        Content.TabGroups.Clear();
        shortcutKeys.Clear();
        activeTab = null;
        NotifyLayoutChange();
    }

    /// <summary>Registers a context tab group; its tabs, added through the group, show while it is visible.</summary>
    public RibbonContextTabGroup AddContextGroup(RibbonContextTabGroup group)
    {
        // Each call subscribes a new handler, so adding the same group twice makes the handler run
        // twice per visibility change.
        group.Owner = this;
        Content.TabGroups.Add(group);
        // The header lays its tabs out again, so that the group's tabs come and go with it; a
        // hidden group's tab does not stay active.
        group.VisibilityChanged += (s, e) =>
        {
            if (!group.Visible && activeTab?.ContextGroup == group)
                ActiveTab = Content.Tabs.FirstOrDefault(t => !t.IsPageTab && t.ContextGroup == null);
            Header.UpdateLayout();
            Header.Invalidate();
        };
        return group;
    }

    /// <summary>The first item of any tab, or of a drop-down button's menu, with this name.</summary>
    public RibbonItem FindItem(string name)
    {
        // Searches each tab's group items in order and one level into drop-down buttons; names are
        // compared with case-sensitive string equality, and a miss returns null.
        IEnumerable<RibbonItem> all = Content.Tabs.SelectMany(t => t.Groups).SelectMany(g => g.Items);
        foreach (var item in all)
        {
            if (item.Name == name)
                return item;
            if (item is RibbonDropDownButton dropDown && dropDown.Items.FirstOrDefault(i => i.Name == name) is { } inner)
                return inner;
        }
        return null;
    }

    #region Layout
    public void NotifyLayoutChange()
    {
        // Non-tab header entries are re-attached to Header on each call; tab headers are left as
        // they are.
        foreach (var headerItem in Content.TabHeaders)
            if (headerItem is not RibbonTabHeader)
                headerItem.Owner = Header;
        LayoutActiveTab();
        Body.Invalidate();
    }

    /// <summary>
    /// Galleries get no separate handling: a full layout of the active tab is run.
    /// </summary>
    public void UpdateGalleries()
    {
        NotifyLayoutChange();
    }

    /// <summary>Lays the active tab's groups out in the body as it is now.</summary>
    private void LayoutActiveTab()
    {
        // Body is null while the constructor has not created it yet; layout is skipped then.
        if (activeTab == null || Body == null)
            return;
        // The tab fills the body's client area from its origin; the layout measures with a
        // Graphics of the bar, disposed at the end of the method.
        activeTab.BodyBounds = new Rectangle(Point.Empty, Body.ClientSize);
        using var g = CreateGraphics();
        activeTab.CalculateLayout(g, CreatePaintContext(false));
    }

    protected override void OnResize(EventArgs e)
    {
        base.OnResize(e);
        // PerformLayout first lets docking resize Body, so the layout below reads the new
        // Body.ClientSize.
        PerformLayout();
        LayoutActiveTab();
        Header?.UpdateLayout();
    }
    #endregion

    #region Shortcut keys and state updaters
    public void RegisterShortcutKeys(RibbonItem item)
    {
        // Items without keys are skipped; a key combination registered twice keeps only the later
        // item.
        if (item.ShortcutKeys != Keys.None)
            shortcutKeys[item.ShortcutKeys] = item;
    }

    public void UnregisterShortcutKeys(RibbonItem item)
    {
        // Removes the entry only while this item owns it, so an item whose keys were taken over by
        // another does not unregister the other.
        if (item.ShortcutKeys != Keys.None && shortcutKeys.TryGetValue(item.ShortcutKeys, out var registered) && registered == item)
            shortcutKeys.Remove(item.ShortcutKeys);
    }

    /// <summary>A registered key combination clicks its item while the item is enabled; true when one did.</summary>
    public bool ProcessShortcutKeys(Keys keyData)
    {
        // keyData carries modifiers and must match exactly (Ctrl+S is Keys.Control | Keys.S); a
        // disabled or hidden item lets the key fall through.
        if (shortcutKeys.TryGetValue(keyData, out var item) && item.Enabled && item.Visible)
        {
            item.PerformClick();
            return true;
        }
        return false;
    }

    /// <summary>
    /// Ribbon shortcuts are tried before the base handling and swallow the key when they click an
    /// item.
    /// </summary>
    protected override bool ProcessCmdKey(ref Message msg, Keys keyData) => ProcessShortcutKeys(keyData) || base.ProcessCmdKey(ref msg, keyData);

    public void RegisterStateUpdatable(RibbonItem item)
    {
        // Items without any updater are not listed, and Contains keeps an item from being listed
        // twice.
        if ((item.StateUpdater ?? item.VisibilityStateUpdater ?? item.EnabledStateUpdater) != null && !stateUpdatables.Contains(item))
            stateUpdatables.Add(item);
    }

    public void UnregisterStateUpdatable(RibbonItem item) => stateUpdatables.Remove(item);

    /// <summary>Lets each registered item's updaters (state, visibility, enabled) that listen to the event bring it up to date.</summary>
    public void UpdateStates(IStateChangingEvent changeEvent)
    {
        // A snapshot is walked, so updaters may register or unregister items while this runs; a
        // null event runs every updater, and an updater object set in two slots runs once per
        // slot.
        foreach (var item in stateUpdatables.ToList())
            foreach (var updater in new[] { item.StateUpdater, item.VisibilityStateUpdater, item.EnabledStateUpdater })
                if (updater != null && (changeEvent == null || updater.ListeningEvents.Contains(changeEvent)))
                    updater.UpdateState(item, changeEvent, DefaultContext);
    }
    #endregion

    #region Drop-downs
    /// <summary>The panel of the drop-down shown last; its items' bounds are relative to it.</summary>
    public Control DropDown { get; private set; }

    /// <summary>
    /// The parent form when there is one, else the bar; ShowDropDown converts coordinates and shows
    /// relative to this same control.
    /// </summary>
    public Control GetDropDownParent() => (Control)ParentForm ?? this;

    public void ShowDropDown(IDropDownPanel panel, Point screenLocation, ToolStripDropDownDirection direction, bool focus)
    {
        // A panel that is not a Control is ignored without showing anything.
        if (panel is not Control control)
            return;
        var dropDown = new EnhancedDropDownControl(control, focus);
        DropDown = control;
        panel.Owner = dropDown;
        // The panel is laid out while owned by the new drop-down, before it is shown.
        panel.DoLayout();
        dropDown.DefaultDropDownDirection = direction;
        // The screen point is converted to the parent's client coordinates and passed as a 1×1
        // anchor rectangle.
        dropDown.Show(GetDropDownParent(), new Rectangle(GetDropDownParent().PointToClient(screenLocation), new Size(1, 1)), focus);
    }

    public void ShowGroupDropDown(FloatingRibbonGroup group, Point location)
    {
        // One group pop-up at a time: closing the old one runs its Closed handler, which clears
        // GroupDropDown and disposes its group.
        GroupDropDown?.Close();
        var dropDown = new EnhancedDropDownControl(group, true);
        // The group is disposed on close, so a FloatingRibbonGroup passed here cannot be shown
        // again.
        dropDown.Closed += (s, e) => { GroupDropDown = null; group.Dispose(); };
        GroupDropDown = dropDown;
        dropDown.Show(Body, new Rectangle(location, new Size(1, 1)), true);
    }

    /// <summary>Shows a collapsed ribbon's tab in a drop-down below the header.</summary>
    public void ShowFloatingRibbonTab(RibbonTab tab)
    {
        floatingTabDropDown?.Close();
        // The floating body is as wide as the bar and FullHeight - TabHeaderSize high, in unscaled
        // pixels.
        var body = new RibbonBarBody(this) { IsFloating = true, Size = new Size(Width, FullHeight - TabHeaderSize) };
        body.Tab = tab;
        // The tab is owned by the floating body while it is open; the Closed handler hands it back
        // to the main Body.
        tab.Owner = body;
        var dropDown = new EnhancedDropDownControl(body, true);
        dropDown.Closed += (s, e) =>
        {
            tab.Owner = Body;
            OwnedFloatingRibbonClosedTime = DateTime.Now;
            floatingTabDropDown = null;
        };
        floatingTabDropDown = dropDown;
        // The anchor sits at y = TabHeaderSize in the bar's coordinates, just below the header
        // strip.
        dropDown.Show(this, new Rectangle(0, TabHeaderSize, 1, 1), true);
    }

    /// <summary>Closes an open page tab and goes back to the first ordinary tab.</summary>
    public void ClosePage()
    {
        if (activeTab?.Page != null)
            activeTab.Page.Visible = false;
        // Unlike the context-group fallback, this picks only a visible tab; it may be a context
        // tab, and it is null when no tab qualifies.
        ActiveTab = Content.Tabs.FirstOrDefault(t => !t.IsPageTab && t.Visible);
    }

    /// <summary>Keeps the inline editor of a text item in step with the item's text.</summary>
    public void UpdateTextBox() => Body.UpdateTextBox();
    #endregion

    #region Notifications
    /// <summary>
    /// Raised only when this is called, whereas TabSwitched follows every change of ActiveTab.
    /// </summary>
    public void NotifyUserTabSwitched() => UserTabSwitched?.Invoke(this, EventArgs.Empty);

    public void RequestContextMenu() => ContextMenuRequested?.Invoke(this, EventArgs.Empty);

    /// <summary>
    /// Each of these raises its event with the bar as sender and does nothing without subscribers.
    /// </summary>
    public void OnRibbonMenuItemClick(MenuItemEventArgs e) => RibbonMenuItemClick?.Invoke(this, e);

    public void OnRibbonButtonClicked(RibbonButtonEventArgs e) => RibbonButtonClicked?.Invoke(this, e);

    public void OnRibbonCheckBoxChecked(RibbonCheckBoxEventArgs e) => RibbonCheckBoxChecked?.Invoke(this, e);

    public void OnRibbonGalleryItemSelected(RibbonGalleryEventArgs e) => RibbonGalleryItemSelected?.Invoke(this, e);

    public void OnRibbonItemTextChanged(RibbonTextItemEventArgs e) => RibbonItemTextChanged?.Invoke(this, e);

    public void OnRibbonItemTextConfirmed(RibbonTextItemEventArgs e) => RibbonItemTextConfirmed?.Invoke(this, e);

    public void OnRibbonItemValueChanged(RibbonTextItemEventArgs e) => RibbonItemValueChanged?.Invoke(this, e);

    public void OnRibbonItemChoiceChanged(RibbonItemChoiceEventArgs e) => RibbonItemChoiceChanged?.Invoke(this, e);

    public void OnDialogOpen(RibbonGroupEventArgs e) => DialogOpen?.Invoke(this, e);
    #endregion
}
