using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;

namespace GarreTix.Controls.BetterToolbars.Menu;

public class MenuForm : FloatingForm
{
    private readonly SpecialButton scrollUpButton = new SpecialButton { Name = "ScrollUp" };
    private readonly SpecialButton scrollDownButton = new SpecialButton { Name = "ScrollDown" };
    private MenuForm parentMenu;
    private Control originalDropDownControlParent;
    private bool showMnemonics;
    protected Model.Item HoverItem
    {
        get { return hoverItem; }
        set { hoverItem = value; }
    }

    private int scrollYStep = 40;
    private Rendering.Renderer renderer = ApplicationDefaults.DefaultBetterToolbarRenderer ?? new Rendering.Renderer();
    private Rendering.Style defaultStyle = new Rendering.Style();
    private Model.Item hoverItem;
    private Model.Item pressedItem;
    private Model.Item openSubMenu;
    private LayoutProcessor layoutProcessor;
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public IMenuControl MenuControl { get; private set; }
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public LayoutProcessor LayoutProcessor
    {
        get { return layoutProcessor; }
        private set { layoutProcessor = value; }
    }

    private SpecialButton hoverButton;
    private SpecialButton pressedButton;
    private int scrollY;
    private int scrollYMax;
    private Point lastMousePosition;

    private void ContextControl_KeyDown(object sender, KeyEventArgs e)
    {
    }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public Rendering.Renderer Renderer
    {
        get { return renderer; }
        set { renderer = value; }
    }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public Rendering.Style DefaultStyle
    {
        get { return defaultStyle; }
        set { defaultStyle = value; }
    }

    public MenuForm(Model.Item menu) : base(menu)
    {
        InitializeComponent();

        GarreTix.Controls.WindowsStyles.Win11Styles.SetRoundBorders(this);

        if (AssociatedGroup.DropDownControl != null)
        {
            // The parent is saved so OnClosed can give the drop-down control back.
            this.originalDropDownControlParent = AssociatedGroup.DropDownControl.Parent;

            Controls.Add(AssociatedGroup.DropDownControl);
            AssociatedGroup.DropDownControl.Dock = DockStyle.Fill;
            AssociatedGroup.DropDownControl.Font = Font;
        }
    }

#if !MONO
    protected override void OnDpiChanged(DpiChangedEventArgs e)
    {
        // DPI messages can arrive while the form is being torn down. Handling them then would
        // touch disposed items.
        if (this.disposeStarted)
        {
            return;
        }

        base.OnDpiChanged(e);

        var c = this.AssociatedGroup.DropDownControl;
    }
#endif

    protected override void SetVisibleCore(bool value)
    {
        try
        {
            base.SetVisibleCore(value);
        }
        catch
        {

        }
    }

    protected override void OnVisibleChanged(EventArgs e)
    {
        base.OnVisibleChanged(e);

        if (Visible)
        {
            Calculate();
        }
    }

    protected override void OnResize(EventArgs e)
    {
        base.OnResize(e);

        Calculate();
    }

    private void Calculate()
    {
        if (AssociatedGroup == null)
        {
            return;
        }

        var last = AssociatedGroup.Items.Where(x => x.Available).LastOrDefault();
        if (last == null)
        {
            return;
        }

        // Height in pixels of each scroll strip. It is not scaled for DPI.
        int scrollHeigh = 15; //htop scale

        // Bounds are set on every call so the strips follow the current client size after a resize
        // or a DPI change.
        this.scrollDownButton.Bounds = new Rectangle(0, this.ClientSize.Height - scrollHeigh, this.ClientSize.Width, scrollHeigh);
        if (last.Bounds.Bottom > this.ClientSize.Height)
        {
            // scrollYMax is how far the last available item overhangs the client area. Example:
            // last item ending at 400 in a 244-high client gives 156.
            this.scrollYMax = (last.Bounds.Bottom - this.ClientSize.Height);
            this.scrollDownButton.Visible = true;
        }
        else
        {
            this.scrollYMax = 0;
            this.scrollDownButton.Visible = false;
        }

        this.scrollUpButton.Bounds = new Rectangle(0, 0, this.ClientSize.Width, scrollHeigh);
        // The up strip depends only on the current scrollY. A resize does not clamp scrollY to the
        // new scrollYMax.
        if (this.scrollY > 0)
        {
            this.scrollUpButton.Visible = true;
        }
        else
        {
            this.scrollUpButton.Visible = false;
        }
    }

    protected override void OnLoad(EventArgs e)
    {
        base.OnLoad(e);
    }

    protected override void OnShown(EventArgs e)
    {
        base.OnShown(e);
    }

    protected override void OnPaint(PaintEventArgs e)
    {
        base.OnPaint(e);

        Graphics g = e.Graphics;
        g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
        var clientRect = new Rectangle(0, 0, ClientSize.Width - 1, ClientSize.Height - 1);

        renderer.RenderMenuBackground(g, clientRect, defaultStyle);
        
        // Exclude scroll button areas from clipping
        if (scrollDownButton.Visible)
        {
            // The strips are cut out of the clip so scrolled items never paint under them. The
            // strips are drawn after the clip is reset.
            g.ExcludeClip(scrollDownButton.Bounds);
        }
        
        if (scrollUpButton.Visible)
        {
            g.ExcludeClip(scrollUpButton.Bounds);
        }


        // Render menu items
        g.TranslateTransform(0, -scrollY);

        defaultStyle.RenderMnemonics = this.showMnemonics;

        foreach (Model.Item item in AssociatedGroup.Items)
        {
            if (item.Visible)
            {
                if (item is Model.SeparatorItem separatorItem)
                {
                    if (item.Visible)
                    {
                        renderer.RenderMenuSeparator(g, item, item.Bounds, defaultStyle);
                    }
                }
                else
                {
                    bool isHover = (item == hoverItem);
                    // An item shows as pressed only while the pointer is still over it. Dragging
                    // off the pressed item draws it as a plain hover.
                    bool isPressed = (item == pressedItem && item == hoverItem);
                    renderer.RenderMenuItem(this, g, item, item.Bounds, defaultStyle, isHover, isPressed);
                }

                if (item.IsGroup)
                {
                    var arrowBounds = item.ArrowBounds;
                    renderer.RenderGroupArrow(g, item, arrowBounds, defaultStyle);
                }

                item.Draw(this.MenuControl, g);
            }
        }

        // Both the transform and the clip must be reset before the border and strips are drawn, or
        // those would be scrolled and clipped too.
        g.ResetTransform();
        g.ResetClip();


        // Render menu border
        renderer.RenderMenuBorder(g, clientRect, defaultStyle);


        // Render scroll buttons
        if (scrollDownButton.Visible)
        {
            this.Renderer.RenderMenuScrollDownButton(g, scrollDownButton.Bounds, defaultStyle,
                hoverButton == scrollDownButton, pressedButton == scrollDownButton);
        }

        if (scrollUpButton.Visible)
        {
            this.Renderer.RenderMenuScrollUpButton(g, scrollUpButton.Bounds, defaultStyle,
                hoverButton == scrollUpButton, pressedButton == scrollUpButton);
        }
    }

    protected override void OnMouseDown(MouseEventArgs e)
    {
        // A press on a scroll strip scrolls straight away and returns, so it is never forwarded to
        // the menu bar or another menu.
        this.hoverButton = this.GetButtonAt(e.Location);

        if (this.hoverButton == null)
            hoverItem = GetMenuItemAt(e.Location);
        else
        {
            this.hoverItem = null;
            this.pressedButton = this.hoverButton;
            this.DoButtonAction(this.pressedButton);
            return;
        }
        // A press that lands on the menu bar is handed to it in bar client coordinates. Processing
        // then continues here as well.
        if (this.MenuControl is BetterMenuBar mb &&
            mb.RectangleToScreen(mb.ClientRectangle).Contains(this.PointToScreen(e.Location)))
        {
            var l = mb.PointToClient(this.PointToScreen(e.Location));
            e = new MouseEventArgs(e.Button, e.Clicks, l.X, l.Y, 0);
            mb.PerformMouseDown(e);
        }

        // A press outside this form closes every open menu. Here e may already hold menu-bar
        // coordinates.
        if (!this.ClientRectangle.Contains(e.Location))
        {
            CloseAllMenus(null);
            base.OnMouseDown(e);
            return;
        }

        // Any open menu under the cursor, such as a submenu over this one, gets the press in its
        // own client coordinates.
        var p = GetMenuFormAt(this.PointToScreen(e.Location));
        if (p != null && p != this)
        {
            var l = p.PointToClient(this.PointToScreen(e.Location));
            e = new MouseEventArgs(e.Button, e.Clicks, l.X, l.Y, 0);
            p.PerformMouseDown(e);
        }
        else
        {
            base.OnMouseDown(e);

            this.pressedItem = hoverItem;
            // A press on a group opens its submenu at once and stops the hover timer so it does
            // not reopen it after the delay.
            if (hoverItem != null && hoverItem.IsGroup &&
                this.openSubMenu != this.hoverItem)
            {
                submenuItemProcessingTimer.Stop();
                OpenSubMenu(hoverItem);
            }

            Invalidate();
        }
    }

    private void DoButtonAction(SpecialButton pressedButton)
    {
        if (pressedButton == scrollDownButton)
        {
            ScrollDown();
            return;
        }
        else if (pressedButton == scrollUpButton)
        {
            ScrollUp();
            return;
        }
    }

    private void ScrollUp()
    {
        if (!scrollUpButton.Visible) return;
        // Moves one step of scrollYStep pixels, clamped at 0.
        scrollY = Math.Max(0, scrollY - this.scrollYStep);
        if (scrollY == 0)
        {
            scrollUpButton.Visible = false;
        }

        scrollDownButton.Visible = true;
        Invalidate();
    }

    private void ScrollDown()
    {
        if (!scrollDownButton.Visible) return;
        // Clamped at scrollYMax so the last item stops flush with the bottom edge.
        scrollY = Math.Min(scrollYMax, scrollY + this.scrollYStep);

        scrollUpButton.Visible = true;
        if (scrollY >= scrollYMax)
        {
            scrollDownButton.Visible = false;
        }

        Invalidate();
    }

    private void PerformMouseDown(MouseEventArgs e)
    {
        OnMouseDown(e);
    }

    private void PerformMouseMove(MouseEventArgs e)
    {
        OnMouseMove(e);
    }


    private void PerformMouseUp(MouseEventArgs e)
    {
        OnMouseUp(e);
    }

    private MenuForm GetMenuFormAt(Point point)
    {
        // Returns the first open MenuForm whose screen bounds hold the point. Other FloatingForm
        // types are skipped.
        foreach (FloatingForm item in FloatingForm.OpenMenuForms)
        {
            if (item.Bounds.Contains(point) && item is MenuForm mf)
            {
                return mf;
            }
        }

        return null;
    }

    protected override void OnMouseMove(MouseEventArgs e)
    {
        base.OnMouseMove(e);

        try
        {
            // Some mouse-move messages arrive with no change in position. Skipping them stops the
            // hover timer from being restarted again and again.
            if (lastMousePosition == e.Location)
            {
                return;
            }

            lastMousePosition = e.Location;

            var p = GetMenuFormAt(this.PointToScreen(e.Location));

            // Moves are forwarded first to any other open menu under the cursor, then to the menu
            // bar, so hovering a bar entry can switch the menu while this one is open.
            if (p != null && p != this)
            {
                var l = p.PointToClient(this.PointToScreen(e.Location));
                e = new MouseEventArgs(e.Button, e.Clicks, l.X, l.Y, 0);
                p.PerformMouseMove(e);
                return;
            }

            if (this.MenuControl is BetterMenuBar mb)
            {
                if (mb.RectangleToScreen(mb.ClientRectangle).Contains(this.PointToScreen(e.Location)))
                {
                    var l = mb.PointToClient(this.PointToScreen(e.Location));
                    e = new MouseEventArgs(e.Button, e.Clicks, l.X, l.Y, 0);
                    mb.PerformMouseMove(e);
                    return;
                }
            }

            this.hoverButton = this.GetButtonAt(e.Location);
            if (this.hoverButton == null)
                this.HoverItem = GetMenuItemAt(e.Location);
            else
                this.HoverItem = null;

            if (this.HoverItem != null)
            {
                if (this.HoverItem.ToolTipText != null &&
                    this.HoverItem.ToolTipText.Length != 0 ||
                    this.HoverItem.ToolTipTitle != null &&
                    this.HoverItem.ToolTipTitle.Length != 0)
                {
                    ToolTips.ToolTipForm.ShowToolTip(this.HoverItem.ToolTipTitle, this.HoverItem.ToolTipText,
                        default(Point?), 200, tooltipTarget: this.HoverItem);
                }
                else
                {
                    ToolTips.ToolTipForm.HideToolTip();
                }
            }
            else
            {
                ToolTips.ToolTipForm.HideToolTip();
            }

            Invalidate();


            // Restarts the 500 ms hover delay. When it ticks, the hovered group opens or the other
            // submenus close.
            this.submenuItemProcessingTimer.Start();

            //preserve parent menu open submenus
            this.parentMenu?.PreserveCurrentOpenSubMenu();
        }
        catch
        {

        }
    }

    private SpecialButton GetButtonAt(Point location)
    {
        if (scrollDownButton.Visible)
        {
            if (scrollDownButton.Bounds.Contains(location)) return scrollDownButton;
        }

        if (scrollUpButton.Visible)
        {
            if (scrollUpButton.Bounds.Contains(location)) return scrollUpButton;
        }

        return null;
    }

    private void PreserveCurrentOpenSubMenu()
    {
        // Stays on the open submenu's group, which is null when none is open.
        this.HoverItem = this.openSubMenu;
        Invalidate();

        this.submenuItemProcessingTimer.Stop();
        this.parentMenu?.PreserveCurrentOpenSubMenu();
    }

    public MenuForm OpenSubMenu(Model.Item group)
    {
        this.openSubMenu = group;

        // Only one submenu per level is open at a time. Deeper menus close before the new one is
        // shown.
        FloatingForm.CloseSubMenus(this);

        var rect = RectangleToScreen(group.Bounds);
        var menu = MenuForm.ShowSubmenu(this.MenuControl, this, ContextControl, this.LayoutProcessor, group, rect);
        menu.showMnemonics = this.showMnemonics;
        // Clears openSubMenu when the child closes so hover is not pinned to a closed group.
        menu.FormClosed += MenuForm_FormClosed;

        return menu;
    }

    private void MenuForm_FormClosed(object sender, FormClosedEventArgs e)
    {
        openSubMenu = null;
    }

    private Model.Item GetMenuItemAt(Point location)
    {
        // Turns a client point into layout coordinates to match the scroll shift used when
        // painting.
        location.Y += this.scrollY;
        foreach (Model.Item item in AssociatedGroup.Items)
        {
            if (item.Visible)
            {
                if (item.Bounds.Contains(location))
                {
                    return item;
                }
            }
        }

        return null;
    }

    protected override void OnMouseUp(MouseEventArgs e)
    {
        base.OnMouseUp(e);

        //check if menu to move to is open
        var p = GetMenuFormAt(this.PointToScreen(e.Location));
        if (p != null && p != this)
        {
            var l = p.PointToClient(this.PointToScreen(e.Location));
            e = new MouseEventArgs(e.Button, e.Clicks, l.X, l.Y, 0);
            p.PerformMouseUp(e);
            return;
        }

        //check if moved to menu bar
        if (this.MenuControl is BetterMenuBar mb)
        {
            if (mb.RectangleToScreen(mb.ClientRectangle).Contains(this.PointToScreen(e.Location)))
            {
                var l = mb.PointToClient(this.PointToScreen(e.Location));
                e = new MouseEventArgs(e.Button, e.Clicks, l.X, l.Y, 0);
                mb.PerformMouseUp(e);
                return;
            }
        }

        //otherwise use this menu
        this.hoverItem = GetMenuItemAt(e.Location);

        this.pressedButton = null;
        // A release with no prior press here, such as after dragging in from the bar, still counts
        // as a click on the item under the cursor.
        if (pressedItem == null) pressedItem = hoverItem;
        if (pressedItem == null) return;

        if (!pressedItem.IsGroup)
        {
            HoverItem = GetMenuItemAt(e.Location);
            // Fires only if the release lands on the pressed, enabled item. Releasing on a group
            // just leaves its submenu open.
            if (HoverItem == pressedItem && pressedItem != null && pressedItem.Enabled)
            {
                ClickItem(pressedItem);
            }
        }

        pressedItem = null;
        Invalidate();
    }

    private void ClickItem(Model.Item pressedItem)
    {
        // Menus close before ItemClicked runs, so the handler sees no open menus. Separators never
        // close them.
        if (pressedItem != null && !(pressedItem is Model.SeparatorItem))
        {
            CloseAllMenus(pressedItem, false);
        }

        MenuControl.ItemClicked(pressedItem);
    }

    protected override void OnMouseLeave(EventArgs e)
    {
        base.OnMouseLeave(e);

        // On leaving, the highlight stays on the group whose submenu is open.
        if (this.openSubMenu == null)
            HoverItem = null;
        else
            HoverItem = openSubMenu;

        this.hoverButton = null;

        Invalidate();

        ToolTips.ToolTipForm.HideToolTip();
        this.submenuItemProcessingTimer.Stop();
    }

    private static MenuForm ShowSubmenu(IMenuControl menuControl, MenuForm parent, Control contextControl,
        LayoutProcessor processor,
        Model.Item menuDefinition, Rectangle? locationBounds = null, MenuDirection direction = MenuDirection.Right,
        Rendering.Renderer renderer = null, bool isMouseDown = false)
    {
        menuControl.StartGroupOpening(menuDefinition);

        menuControl.Localize(menuDefinition);

        MenuForm menu;
        // With no active form in the app, an activable menu form is used instead.
        if (Form.ActiveForm == null) menu = new ActivableMenuForm(menuDefinition);
        else menu = new MenuForm(menuDefinition);
        menu.Location = locationBounds?.Location ?? Cursor.Position;
        var originDpi = menu.DeviceDpi;
        var contentDpi = menuDefinition.DropDownControl?.DeviceDpi ?? originDpi;

        if (renderer != null)
        {
            menu.Renderer = renderer;
        }

        using (Bitmap bmp = new Bitmap(1, 1))
        {
            using (var g = Graphics.FromImage(bmp))
            {
                // The layout is measured on a 1x1 bitmap so a Graphics exists before the form has
                // a handle.
                processor.DoVerticalMenuLayout(menu, g, menuDefinition);
                Size size = menuDefinition.GroupBounds.Size;
                Point location, a;

                var getLocationResult = GetLocation(
                    locationBounds ??
                    new Rectangle(Cursor.Position.X, Cursor.Position.Y, 1, 1)
                    , size, direction);

                location = getLocationResult ?? Cursor.Position;
                a = location;

                size = AdjustMenuSize(location, menuDefinition.GroupBounds.Size);

                var loc = FloatingForm.GetParentForm(contextControl);
                menu.Owner = loc;

                menu.MenuControl = menuControl;
                menu.ContextControl = contextControl;
                menu.parentMenu = parent;
                menu.Location = a;
                menu.ClientSize = size;
                menu.LayoutProcessor = processor;
                menu.DefaultStyle = processor.Style;

                // Set so that showing the form does not trigger the close-on-outside-activity
                // path. It is reset afterwards to isMouseDown.
                FloatingForm.DoNotCloseNow = true;

                menu.Show();

                //update sizes if changed
                if (originDpi != menu.DeviceDpi || menuDefinition.DropDownControl != null && contentDpi != originDpi)
                {
                    processor.DoVerticalMenuLayout(menu, g, menuDefinition);

                    size = AdjustMenuSize(a, menuDefinition.GroupBounds.Size);

                    getLocationResult = GetLocation(
                        locationBounds ??
                        new Rectangle(Cursor.Position.X, Cursor.Position.Y, 1, 1)
                        , size, direction);

                    location = getLocationResult ?? Cursor.Position;
                    a = location;
                    menu.Location = a;
                }

                FloatingForm.DoNotCloseNow = isMouseDown;

                menu.ClientSize = size;

                menuControl.GroupOpened(menuDefinition);

                return menu;
            }
        }
    }

    private static Size AdjustMenuSize(Point location, Size size)
    {
        var workingArea = Screen.GetWorkingArea(location);

        // Width is capped at two thirds of the working area. Example: a 1920-wide area allows 1278
        // (1920 / 3 = 640, times 2).
        if (size.Width > ((workingArea.Width / 3) * 2))
        {
            size.Width = ((workingArea.Width / 3) * 2);
        }

        if (size.Height > workingArea.Height)
        {
            size.Height = workingArea.Height;
        }

        return size;
    }

    public static MenuForm Show(IMenuControl menuControl, Control contextControl, LayoutProcessor processor,
        Model.Item menuDefinition, Rectangle? locationBounds = null, MenuDirection direction = MenuDirection.Right,
        Rendering.Renderer renderer = null, bool isMouseDown = false)
    {
        FloatingForm.CloseAllMenus(menuDefinition, false);
        return ShowSubmenu(menuControl, null, contextControl, processor, menuDefinition, locationBounds, direction,
            renderer, isMouseDown: isMouseDown);
    }

    public static Point? GetLocation(Rectangle? locationBounds, Size menuSize,
        MenuDirection preferredDirection)
    {
        if (locationBounds == null)
        {
            return null;
        }
        //check for availablespace in directions

        var aLocation = GetLocationInDirection(locationBounds.Value, menuSize,
            preferredDirection);
            
        var alternativeLocation = GetLocationInDirection(locationBounds.Value, menuSize,
            GetAlternativeDirection(preferredDirection));

        var location = aLocation;

        var br = new Point(location.X + menuSize.Width, location.Y + menuSize.Height);
        var workingArea = Screen.GetWorkingArea(location);

        // Only the bottom-right corner is tested. If clamping makes the menu cover its anchor, the
        // opposite direction is used instead.
        if (!workingArea.Contains(br))
        {
            location = AdjustToWorkingArea(location, menuSize, workingArea);
            var rect = new Rectangle(location, menuSize);
            if (locationBounds.Value.IntersectsWith(rect))
            {
                location = AdjustToWorkingArea(alternativeLocation, menuSize, workingArea);
            }
        }



        return location;
    }

    private static Point AdjustToWorkingArea(Point location, Size menuSize, Rectangle workingArea)
    {
        if (workingArea.Bottom < (location.Y + menuSize.Height))
        {
            location.Y = workingArea.Bottom - menuSize.Height;
        }
        if (workingArea.Right < (location.X + menuSize.Width))
        {
            location.X = workingArea.Right - menuSize.Width;
        }
        if (workingArea.Left > (location.X))
        {
            location.X = workingArea.Left;
        }
        if (workingArea.Top > (location.Y))
        {
            location.Y = workingArea.Top;
        }

        return location;
    }

    private static MenuDirection GetAlternativeDirection(MenuDirection direction)
    {
        switch (direction)
        {
            case MenuDirection.Above:
                return MenuDirection.Below;
            case MenuDirection.Below:
                return MenuDirection.Above;
            // Every direction other than Above, Below and Right falls back to Right.
            default:
                return MenuDirection.Right;
            case MenuDirection.Right:
                return MenuDirection.Left;
        }
    }

    private static Point GetLocationInDirection(Rectangle locationBounds, Size menuSize, MenuDirection direction)
    {
        Point location;
        switch (direction)
        {
            case MenuDirection.Right:
            default:
                location = new Point(locationBounds.Right, locationBounds.Y);
                break;
            case MenuDirection.Left:
                location = new Point(locationBounds.X - menuSize.Width, locationBounds.Y);
                break;
            case MenuDirection.Below:
                location = new Point(locationBounds.X, locationBounds.Bottom);
                break;
            case MenuDirection.Above:
                location = new Point(locationBounds.X, locationBounds.Y - menuSize.Height);
                break;
            case MenuDirection.BelowRight:
                location = new Point(locationBounds.X, locationBounds.Bottom);
                break;
            case MenuDirection.BelowLeft:
                location = new Point(locationBounds.Right - menuSize.Width, locationBounds.Bottom);
                break;
            case MenuDirection.AboveRight:
                location = new Point(locationBounds.X, locationBounds.Y - menuSize.Height);
                break;
            case MenuDirection.AboveLeft:
                location = new Point(locationBounds.Right - menuSize.Width, locationBounds.Y - menuSize.Height);
                break;
        }

        return location;
    }

    private void submenuItemProcessingTimer_Tick(object sender, EventArgs e)
    {
        submenuItemProcessingTimer.Stop();

        if (this.hoverItem != null && this.hoverItem.IsGroup)
        {
            var group = this.hoverItem;
            // Does nothing if this group's menu is already open, so it is not closed and reopened.
            if (!OpenMenuForms.Any(x => x.AssociatedGroup == group))
            {
                FloatingForm.CloseSubMenus(this);
                OpenSubMenu(group);
            }
        }
        else
        {
            FloatingForm.CloseSubMenus(this);
        }
    }

    protected override void OnKeyDown(KeyEventArgs e)
    {
        base.OnKeyDown(e);
    }

    public static bool ProcessTopMenuKeyPress(KeyPressEventArgs e)
    {
        var c = FloatingForm.OpenMenuForms.Count > 0 ? FloatingForm.OpenMenuForms.Peek() : null;
        if (c is MenuForm menuForm)
        {
            return menuForm.ProcessKeyPress(e);
        }

        // With no MenuForm on top, true is returned, which marks the key press as handled.
        return true;
    }

    public static bool ProcessTopMenuKeys(KeyEventArgs e)
    {
        DoNotCloseNow = false;
        var c = FloatingForm.OpenMenuForms.Count > 0 ? FloatingForm.OpenMenuForms.Peek() : null;
        if (c == null)
        {
            return false;
        }

        return c.ProcessKeys(e);
    }

    protected bool ProcessKeyPress(KeyPressEventArgs e)
    {
        if (showMnemonics)
        {
            var item = GetItemByMnemonic(e.KeyChar);

            if (item != null)
            {
                hoverItem = item;
                this.Invalidate();
                this.Update();
                if (hoverItem.IsGroup)
                {
                    this.OpenSubMenu(hoverItem);
                }
                else
                {
                    ClickItem(hoverItem);
                }

                return true;
            }
        }

        return false;
    }

    internal override bool ProcessKeys(KeyEventArgs e)
    {
        var mb = MenuControl;

        // Access-key underlines appear once any key reaches the menu.
        if (!showMnemonics)
        {
            showMnemonics = true;
            this.Invalidate();
        }

        switch (e.KeyCode)
        {
            case Keys.Down:
                SelectNextItem();
                return true;
            case Keys.Up:

                SelectPreviousItem();
                return true;
            case Keys.Right:
                // In a top-level menu from the menu bar, Right over a non-group item moves on to
                // the next bar menu instead.
                if (FloatingForm.OpenMenuForms.Count == 1 && mb is BetterMenuBar)
                {
                    if (!(this.HoverItem?.IsGroup ?? false))
                    {
                        (mb as BetterMenuBar).OpenNextMenu();
                    }
                    else
                    {
                        OpenHoverSubMenu();
                    }
                }
                else
                {
                    OpenHoverSubMenu();
                }

                return true;
            case Keys.Left:
                if (FloatingForm.OpenMenuForms.Count == 1 && mb is BetterMenuBar)
                {
                    (mb as BetterMenuBar).OpenPreviousMenu();
                }
                else
                {
                    CloseLastSubMenu(false);
                }

                return true;
            case Keys.Enter:
                Confirm();
                return true;
            case Keys.Escape:
                CloseLastSubMenu(true);
                return true;
            case Keys.Alt:
                return true;
        }

        return false;
    }

    public Model.Item GetItemByMnemonic(char mnemonic)
    {
        var group = this.AssociatedGroup;
        return group.GetItemByMnemonic(mnemonic);
    }

    public static void CloseLastSubMenu(bool alsoTopLevel)
    {
        // Left never closes a top-level menu. Escape closes it with all the others.
        if (FloatingForm.OpenMenuForms.Count == 1 && !alsoTopLevel)
        {
            return;
        }

        if (FloatingForm.OpenMenuForms.Count == 1)
        {
            FloatingForm.CloseAllMenus(null);
            return;
        }

        if (FloatingForm.OpenMenuForms.Count > 0)
        {
            // Peeks at the second entry of the stack to get the parent menu, then closes
            // everything above that parent.
            var prevItem = FloatingForm.OpenMenuForms.Pop();
            var item = FloatingForm.OpenMenuForms.Peek();
            FloatingForm.OpenMenuForms.Push(prevItem);

            FloatingForm.CloseSubMenus(item);
        }
    }

    public void OpenHoverSubMenu()
    {
        if (HoverItem != null && HoverItem.IsGroup)
        {
            var menu = OpenSubMenu(HoverItem);
            if (menu != null)
            {
                menu.HoverItem = menu.AssociatedGroup?.Items.FirstOrDefault();
                menu.Invalidate();
            }
        }
    }

    public void Confirm()
    {
        if (HoverItem == null)
            return;
        if (HoverItem.IsGroup)
        {
            OpenSubMenu(HoverItem);
        }
        else
        {
            ClickItem(HoverItem);
        }
    }

    public static void SelectNextItemInTopMenu()
    {
        if (FloatingForm.OpenMenuForms.Count == 0)
        {
            return;
        }

        var form = FloatingForm.OpenMenuForms.Peek() as MenuForm;

        form?.SelectNextItem();
    }

    private void SelectNextItem()
    {
        var group = this.AssociatedGroup;

        var i = group.IndexOf(HoverItem);
        // Moves to the next item, skipping separators, disabled items and items that are not
        // available. After one full wrap it stops on the last item tried, even if that one is not
        // selectable.
        for (int a = 0; a < group.Items.Count; a++)
        {
            // Wraps round. IndexOf returning -1 when nothing is hovered would make this start at
            // item 0.
            i = ((i + 1) % group.Items.Count);
            HoverItem = group.Items[i];

            if (HoverItem is Model.SeparatorItem)
            {
                continue;
            }
            else if (!HoverItem.Enabled)
            {
                continue;
            }
            else if (!HoverItem.Available)
            {
                continue;
            }

            break;
        }

        AdjustViewAndScrollButtons();

        Invalidate();
    }

    public static void SelectPreviousItemInTopMenu()
    {
        if (FloatingForm.OpenMenuForms.Count == 0)
        {
            return;
        }

        var form = FloatingForm.OpenMenuForms.Peek() as MenuForm;

        form?.SelectPreviousItem();
    }

    private void SelectPreviousItem()
    {
        var group = this.AssociatedGroup;

        var i = group.IndexOf(HoverItem);
        for (int a = 0; a < group.Items.Count; a++)
        {
            // Adding Count keeps the modulus from going negative. Example: i 0 with 5 items gives
            // (0 - 1 + 5) % 5 = 4.
            i = (((i - 1) + group.Items.Count) % group.Items.Count);
            HoverItem = group.Items[i];

            if (HoverItem is Model.SeparatorItem)
            {
                continue;
            }
            else if (!HoverItem.Enabled)
            {
                continue;
            }
            else if (!HoverItem.Available)
            {
                continue;
            }

            break;
        }

        AdjustViewAndScrollButtons();

        Invalidate();
    }

    private void AdjustViewAndScrollButtons()
    {
        if (this.HoverItem != null)
        {
            // Keeps the hovered item clear of the scroll-down strip. Example: Bottom 300, strip
            // height 15, form height 244 gives 300 + 15 - 244 = 71, so scrollY becomes 71, capped
            // at scrollYMax.
            if ((this.HoverItem.Bounds.Bottom + scrollDownButton.Bounds.Height) - scrollY > this.Height)
                scrollY = Math.Min((this.HoverItem.Bounds.Bottom + scrollDownButton.Bounds.Height) - this.Height,
                    scrollYMax);

            // Keeps the hovered item below the scroll-up strip. Example: Bounds.Y 20, strip 15 and
            // scrollY 40 give 20 - 15 - 40 < 0, so scrollY drops to 5, never below 0.
            if ((this.HoverItem.Bounds.Y - scrollUpButton.Bounds.Height) - scrollY < 0)
                scrollY = Math.Max((this.HoverItem.Bounds.Y - scrollUpButton.Bounds.Height),
                    0);

            // Button visibility is worked out again here because the arrow keys can move scrollY
            // without going through ScrollUp or ScrollDown.
            this.scrollDownButton.Visible = (scrollY < scrollYMax) && (scrollYMax > 0);
            this.scrollUpButton.Visible = scrollY > 0;
        }
    }

    protected override void OnKeyUp(KeyEventArgs e)
    {
        base.OnKeyUp(e);
    }

    protected override void OnClosed(EventArgs e)
    {
        base.OnClosed(e);

        ToolTips.ToolTipForm.HideToolTip(); //in case it got opened but not closed :/

        // A hosted drop-down control goes back to its earlier parent so it outlives this form.
        if (this.AssociatedGroup.DropDownControl != null)
        {
            this.Controls.Remove(this.AssociatedGroup.DropDownControl);
            this.AssociatedGroup.DropDownControl.Parent = this.originalDropDownControlParent;
        }
    }

    protected override void OnMouseWheel(MouseEventArgs e)
    {
        base.OnMouseWheel(e);

        if (e.Delta > 0)
        {
            ScrollUp();
        }
        else
        {
            ScrollDown();
        }
    }

    protected override void OnActivated(EventArgs e)
    {
        base.OnActivated(e);
    }

    protected override void OnDeactivate(EventArgs e)
    {
        base.OnDeactivate(e);
    }

    protected override void OnEnter(EventArgs e)
    {
        base.OnEnter(e);
    }

    public override void ProcessMouseMove(MouseEventArgs e)
    {
        base.ProcessMouseMove(e);

        PerformMouseMove(e);
    }

    public override void ProcessMouseUp(MouseEventArgs e)
    {
        base.ProcessMouseUp(e);

        PerformMouseUp(e);
    }


    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }

        base.Dispose(disposing);
    }

    private System.Windows.Forms.Timer submenuItemProcessingTimer;
    private System.Windows.Forms.Timer scrollTimer;

    private System.ComponentModel.IContainer components;

    private void InitializeComponent()
    {
        this.components = new System.ComponentModel.Container();
        this.submenuItemProcessingTimer = new System.Windows.Forms.Timer(this.components);
        this.scrollTimer = new System.Windows.Forms.Timer(this.components);
        this.SuspendLayout();
        // 
        // submenuItemProcessingTimer
        // 
        this.submenuItemProcessingTimer.Interval = 500;
        this.submenuItemProcessingTimer.Tick += new System.EventHandler(this.submenuItemProcessingTimer_Tick);
        // 
        // scrollTimer
        // 
        this.scrollTimer.Interval = 25;
        // 
        // MenuForm
        // 
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
        this.ClientSize = new System.Drawing.Size(194, 244);
        this.ControlBox = false;
        this.DoubleBuffered = true;
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
        this.KeyPreview = true;
        this.Name = "MenuForm";
        this.ShowIcon = false;
        this.ShowInTaskbar = false;
        this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
        this.Text = "MenuForm";
        this.ResumeLayout(false);

    }
}
