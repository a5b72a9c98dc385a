/*
 * Draws a horizontal strip of square buttons, one for each panel registered with the docking
 * manager, and opens a panel when its button is left-clicked. Buttons are laid out left to right
 * from a horizontal offset that changes with a right-button drag or the mouse wheel. When the last
 * button runs past the right edge, an ellipsis "more" button appears, and its menu lists the
 * buttons that are partly or fully out of view. The hovered button drives both the highlight and
 * the tooltip. The tooltip is either a standard tooltip with the panel name or, when the common
 * tooltip is on, a popup form that a timer opens.
 */
using DockablePanel.Controls.DockablePanel;
using GarreTix.Common.Drawing;
using GarreTix.Common.Gui.Rendering;
using GarreTix.Common.Gui.Scrollable;
using GarreTix.Common.Utils;
using GarreTix.Controls;
using GarreTix.Controls.BetterToolbars.Menu;
using GarreTix.Controls.BetterToolbars.Model;
using ElleRen.Properties;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;

namespace DockablePanel.Controls.DockablePanel;

/// <summary>
/// Implements IGlobalScrollable through ProcessMouseWheel and IThemable through ApplyTheme and the
/// explicit Invalidate.
/// </summary>
public class DockingSideHeader : UserControl, IGlobalScrollable, IThemable
{
    /// <summary>
    /// Read through parentSide without a null check, so the parent side must be set before anything
    /// uses the manager.
    /// </summary>
    public DockingManager? DockingManager => parentSide.DockingManager;

    private DockingSide? parentSide;

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public DockingSide? ParentSide
    {
        get => parentSide;
        set => parentSide = value;
    }

    /// <summary>
    /// Replaced as a whole by InitializeButtons and kept in the manager's panel order, which gives
    /// increasing X. HeaderOffsetX and UpdateMoreButton rely on the first and last entries being
    /// the edges of the strip.
    /// </summary>
    private List<HeaderButton> buttons = new List<HeaderButton>();

    public ReadOnlyCollection<HeaderButton> Buttons => buttons.AsReadOnly();

    /// <summary>
    /// Set by a right-button press and cleared by any button release; while it is set, dragging
    /// with the right button pans the strip.
    /// </summary>
    private bool panHeader = false;

    /// <summary>
    /// Captured on every mouse-down, so a pan is measured from where the drag started.
    /// </summary>
    private Point startLocation;
    private int startOffsetX = 0;

    /// <summary>
    /// Horizontal scroll offset in pixels; the setter keeps it at or below zero.
    /// </summary>
    private int headerOffsetX = 0;

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public int HeaderOffsetX
    {
        get => headerOffsetX;
        set
        {
            headerOffsetX = value;
            if (buttons.Count > 0)
            {
                // The strip width (last Right minus first X) does not depend on the offset.
                // Example: ten 35 px buttons with 2 px padding span 368 px; with Width 291, mn =
                // -(368 - 291 + 30) = -107, which leaves the last button ending 30 px short of the
                // right edge.
                int mn = -(buttons[buttons.Count - 1].Bounds.Right - buttons[0].Bounds.X - Width + 30);
                if (headerOffsetX < mn) headerOffsetX = mn;
            }
            // The upper clamp runs last and wins. If the strip is 200 px in a 291 px header, mn is
            // +61 and the offset would be raised to 61, but it is then pulled back to 0, so a
            // short strip stays pinned left.
            if (headerOffsetX > 0) headerOffsetX = 0;
            // Buttons are repositioned before the repaint so that painting and hit-testing use the
            // new offset.
            UpdateButtonPosition();
            Invalidate();
        }
    }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public bool ShowCommonToolTip
    {
        get => showCommonToolTip;
        set => showCommonToolTip = value;
    }

    private HeaderTooltip? headerTooltip;
    private Rectangle moreButtonBounds;
    private bool showCommonToolTip = false;

    private bool moreButtonDisplayed = false;
    private bool moreButtonHover = false;

    private HeaderButton? hoverButton;
    private HeaderButton? selectedButton;

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public int ButtonSize { get => buttonSize; set => buttonSize = value; }

    private System.ComponentModel.IContainer? components = null;
    private System.Windows.Forms.Timer tooltipTimer = null!;
    private System.Windows.Forms.ToolTip toolTip = null!;

    public DockingSideHeader(DockingSide parentSide)
    {
        InitializeComponent();
        ParentSide = parentSide;
    }

    protected override void OnLoad(EventArgs e)
    {
        base.OnLoad(e);
        ApplyTheme();
    }

    public void ApplyTheme()
    {
        BackColor = ApplicationRenderer.BasicStyle.PanelBackgroundColor;
        ForeColor = ApplicationRenderer.BasicStyle.PanelForeColor;
    }

    internal void InitializeButtons()
    {
        if (DockingManager == null) return;
        buttons = new List<HeaderButton>();

        // Buttons are square, 4 scaled pixels shorter than the header, with 2 scaled pixels of
        // padding. At Height 39 and 96 DPI each button is 35 px at Y=2, and each next one starts
        // 37 px further right.
        buttonSize = Height - ApplicationRenderer.Scale(4, this);
        // Layout starts at 0, not at headerOffsetX. The offset is applied the next time
        // UpdateButtonPosition runs.
        int pos = 0;
        int padding = ApplicationRenderer.Scale(2, this);
        foreach (var panel in DockingManager.RegisteredPanels)
        {
            var button = new HeaderButton(panel);
            button.Bounds = new Rectangle(pos, padding, buttonSize, buttonSize );
            buttons.Add(button);
            pos += button.Bounds.Width + padding;
        }

        // Called after layout, because UpdateMoreButton reads the last button's Bounds.
        UpdateCheckedState();
        UpdateMoreButton();
    }

    private int buttonSize;

    /// <summary>
    /// Repeats the InitializeButtons layout shifted by headerOffsetX. The size is recomputed
    /// because Height may have changed.
    /// </summary>
    private void UpdateButtonPosition()
    {
        int pos = headerOffsetX;
        buttonSize = Height - ApplicationRenderer.Scale(4, this);
        int padding = ApplicationRenderer.Scale(2, this);
        foreach (var button in buttons)
        {
            button.Bounds = new Rectangle(pos, padding, buttonSize, buttonSize);
            pos += button.Bounds.Width + padding;
        }
    }

    public void UpdateCheckedState()
    {
        foreach (var button in buttons)
        {
            // A button is checked when the manager reports its panel as added. This assumes a
            // manager exists.
            button.Checked = DockingManager!.WasAdded(button.Panel);
        }
    }

    protected override void OnResize(EventArgs e)
    {
        base.OnResize(e);
        // Positions are updated first, so UpdateMoreButton compares a fresh right edge with the
        // new Width.
        UpdateButtonPosition();
        UpdateMoreButton();
        Invalidate();
    }

    private void UpdateMoreButton()
    {
        if (buttons.Count > 0)
        {
            // Only the last button is tested because it has the largest right edge. The result
            // depends on the current offset and is only refreshed on resize and initialization.
            if (buttons.Last().Bounds.Right > Width)
            {
                // This local hides the buttonSize field. The more button is 15 scaled pixels wide
                // and full height at the right edge, and it overlaps any buttons beneath it.
                int buttonSize = ApplicationRenderer.Scale(15, this);
                moreButtonBounds = new Rectangle(Width - buttonSize, 0, buttonSize, Height - 1);
                moreButtonDisplayed = true;
            }
            else
            {
                moreButtonDisplayed = false;
            }
        }
        else
        {                
            moreButtonDisplayed = false;
        }
    }

    protected override void OnMouseMove(MouseEventArgs e)
    {
        base.OnMouseMove(e);
        // New offset = start offset + horizontal drag distance. Example: start 0, press at x=100,
        // cursor now at x=60 gives -40 before the setter clamps it.
        if ( panHeader && e.Button == MouseButtons.Right)
        {
            HeaderOffsetX = startOffsetX + (e.Location.X - startLocation.X);
            // Redraws the popup so it reflects the moved buttons.
            if (headerTooltip != null) headerTooltip.Invalidate();
        }
        else
        {
            SetHoverButton(e);
            ShowTooltip(hoverButton, e.X, e.Y);
        }
        // Repaints on every move so the hover highlight follows the cursor.
        Invalidate();
    }

    private void SetHoverButton(MouseEventArgs e)
    {
        // The more button is tested first because it lies over the rightmost buttons. Hovering it
        // clears hoverButton, so no button under it is highlighted.
        if (moreButtonDisplayed && moreButtonBounds.Contains(e.Location))
        {
            moreButtonHover = true;
            hoverButton = null;
        }
        else
        {
            moreButtonHover = false;
            hoverButton = GetButtonAt(e.Location);
        }
    }

    protected override void OnMouseUp(MouseEventArgs e)
    {
        base.OnMouseUp(e);
        // Releasing any mouse button ends panning.
        panHeader = false;
    }

    private void ShowTooltip(HeaderButton? hoverButton, int x, int y)
    {
        if (showCommonToolTip)
            ShowCommonTooltip();
        else if (hoverButton != null)
        {
            // Resets only when the name differs or the tooltip is inactive, so moving within one
            // button does not restart it. The old text is cleared and hidden before the new name
            // is set.
            if (toolTip.GetToolTip(this) != hoverButton.Panel.PanelName
                   || !toolTip.Active)
            {
                toolTip.SetToolTip(this, null!);
                toolTip.Hide(this);
                toolTip.SetToolTip(this, hoverButton.Panel.PanelName);
            }
        }
    }

    private void ShowCommonTooltip()
    {
        if (headerTooltip == null)
        {
            // While no popup exists, the 2500 ms timer is started once; its tick opens the popup.
            // If the popup is already open, only its hover button is updated.
            if (!tooltipTimer.Enabled)
            {
                tooltipTimer.Start();
            }
        }
        else 
        { 
            headerTooltip.HoverButton = hoverButton; 
        }
    }
    
    /// <summary>
    /// Returns the first button whose bounds contain the point, or null over gaps and empty space.
    /// </summary>
    private HeaderButton? GetButtonAt(Point location)
    {
        foreach (var button in buttons)
        {
            if (button.Bounds.Contains(location))
            {
                return button;
            }
        }
        return null;
    }

    protected override void OnMouseDown(MouseEventArgs e)
    {
        base.OnMouseDown(e);
        SetHoverButton(e);

        // Recorded on every press, so a following right-drag pans relative to this point and
        // offset.
        startOffsetX = headerOffsetX;
        startLocation = e.Location;
        if (moreButtonHover)
        {
            // A new menu is built on each click. Each item's Tag carries its HeaderButton back to
            // contextMenu_ItemClicked.
            BetterContextMenu contextMenu = new BetterContextMenu();
            contextMenu.Renderer = ApplicationDefaults.DefaultBetterToolbarRenderer;

            contextMenu.AddItems(GetContextMenuItems());

            contextMenu.MenuItemClicked += contextMenu_ItemClicked;
            contextMenu.ShowMenu(this, RectangleToScreen(moreButtonBounds), MenuDirection.Down, true);
        }
        else
        {
            // Set to the hovered button whichever mouse button was pressed; only a left press
            // opens the panel.
            selectedButton = hoverButton;
            if (e.Button == MouseButtons.Left)
            {
                if (selectedButton != null)
                {
                    ClickButton(selectedButton);
                }
            }
            else if (e.Button == MouseButtons.Right)
            {
                panHeader = true;
            }
        }
    }

    private void ClickButton(HeaderButton button)
    {
        // Shows the panel on this header's side, re-lays out the panel's container if it is
        // placed, then refreshes every button's checked mark from the manager.
        DockingManager!.ShowPanel(parentSide!, button.Panel);
        if (button.Panel.ParentContainer != null)
            button.Panel.ParentContainer.UpdateLayout();
        UpdateCheckedState();
    }

    private void contextMenu_ItemClicked(object? sender, ItemEventArgs e)
    {
        // Items whose Tag is not a HeaderButton are ignored.
        HeaderButton? button = e.Item.Tag as HeaderButton;
        if (button != null)
        {
            ClickButton(button);
        }
    }
 
    private List<Item> GetContextMenuItems()
    {            
        List<Item> items = new List<Item>();

        // A button is listed if its left edge is scrolled past 0 or its right edge reaches under
        // the more button. With the more button at X=276, a button spanning 259..294 is listed.
        var filteredButtons = buttons.Where(x => x.Bounds.X < 0 || x.Bounds.Right > moreButtonBounds.X);

        foreach (var button in filteredButtons)
        {
            var icon = button.Panel.GetEffectiveIcon(Settings.Default.UseOutlineRibbonIcons);
            Item confirmItem = new Item(button.Panel.PanelName, icon)
            {
                Checked = DockingManager!.WasAdded(button.Panel)
            };
            confirmItem.Tag = button;
            items.Add(confirmItem);
        }

        return items;
    }

    protected override void OnMouseEnter(EventArgs e)
    {
        base.OnMouseEnter(e);
        // Registers with the scroll filter on enter and unregisters on leave; wheel input arrives
        // through ProcessMouseWheel.
        ScrollMessageFilter.Instance.EnterControl(this);
    }

    protected override void OnMouseLeave(EventArgs e)
    {
        base.OnMouseLeave(e);
        // Leaving closes the popup, clears the hover state and stops a pending timer, so the popup
        // cannot open after the cursor has gone.
        if (headerTooltip != null)
        {
            headerTooltip.Close();
            headerTooltip = null;
        }
        hoverButton = null;
        moreButtonHover = false;
        Invalidate();
        tooltipTimer.Stop();
        ScrollMessageFilter.Instance.LeaveControl(this);
    }

    protected override void OnPaint(PaintEventArgs e)
    {
        if (IsDisposed) return;
        base.OnPaint(e);
        Graphics g = e.Graphics;
        g.InterpolationMode = InterpolationMode.HighQualityBicubic;
        g.SmoothingMode = SmoothingMode.AntiAlias;
        ApplicationRenderer renderer = ApplicationRenderer.GetRenderer(g);
        
        // Each button paints its checked background, then its hover highlight, then its icon on
        // top.
        foreach (var button in buttons)
        {
            if (button.Checked)
            {
                renderer.DrawCheckedButton(g, button.Bounds);
            }

            if (hoverButton == button)
            {
                renderer.DrawButtonHover(g, button.Bounds);
            }

            bool useOutlineIcon = Settings.Default.UseOutlineRibbonIcons;
            var icon = button.Panel.GetEffectiveIcon(useOutlineIcon);
            
            if (icon != null)
            {
                var r = button.Bounds;
                // The icon is inset 3 unscaled pixels on each side, so a 35 px button gets a 29 px
                // icon.
                r.Inflate(-3, -3);

                // With outline icons on, a button that has a simple icon draws it with the
                // dark-mode flag. Without a simple icon, GetEffectiveIcon falls back to the full
                // icon, which is drawn through DrawWithCommandPalette. With outline icons off, the
                // full icon is drawn in the sidebar override color.
                if (useOutlineIcon && button.Panel.SimplePanelIcon != null)
                {
                     icon.Draw(g, r, this.DeviceDpi, null, null, ApplicationRenderer.BasicStyle.IsDarkMode);
                }
                else if (useOutlineIcon)
                     icon.DrawWithCommandPalette(g, r, this.DeviceDpi, ApplicationRenderer.BasicStyle.IsDarkMode);
                else
                    icon.Draw(g, r, this.DeviceDpi, ApplicationRenderer.BasicStyle.SidebarIconOverridenColor);
            }
        }

        // Painted after the buttons so it covers them. When not hovered, it is filled with the
        // back color to hide what lies beneath.
        if ( moreButtonDisplayed )
        {
            // background
            if (moreButtonHover)
            {
                renderer.DrawButtonHover(g, moreButtonBounds);
            }
            else
            {
                g.FillRectangle(new SolidBrush(this.BackColor), moreButtonBounds );
            }

            // ellipsis            
            using (var brush = new SolidBrush(ApplicationRenderer.BasicStyle.ForeColor))
            {
                g.SmoothingMode = SmoothingMode.AntiAlias;
                DrawingUtils.DrawToolbarEllipsis(new GdiGraphics(g), brush, moreButtonBounds);
            }
        }
    }

    private void tooltipTimer_Tick(object? sender, EventArgs e)
    {
        // Stopped right after opening, so the popup opens once per hover start.
        ShowTooltipForm();
        tooltipTimer.Stop();
    }

    private void ShowTooltipForm()
    {
        headerTooltip = new HeaderTooltip(this);
        Rectangle bounds = RectangleToScreen(ClientRectangle);
        // The popup is 60 px tall and sits directly above the header in screen coordinates. If
        // that would go above the screen top (for example a header at Y=40), it is placed directly
        // below instead.
        if (bounds.Y - 60 < 0)
        {
            headerTooltip.IsAbove = false;
            bounds.Y = bounds.Bottom;
            bounds.Height = 60;
        }
        else
        {
            headerTooltip.IsAbove = true;
            bounds.Height = 60;
            bounds.Y -= bounds.Height;
        }
        headerTooltip.HoverButton = hoverButton;
        headerTooltip.Bounds = bounds;
        headerTooltip.ShowAnimated(ParentForm);
    }

    /// <summary>
    /// Each wheel event scrolls 30 px. A positive delta moves the buttons right, toward offset 0;
    /// zero or negative moves them left. The setter clamps both directions.
    /// </summary>
    public void ProcessMouseWheel(MouseEventArgs e)
    {
        if (e.Delta > 0)
        {
            HeaderOffsetX += 30;
        }
        else
        {
            HeaderOffsetX -= 30;
        }
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components!.Dispose();
        }
        base.Dispose(disposing);
    }

    void IThemable.Invalidate() => Invalidate();

    /// <summary>
    /// The timer and the tooltip belong to the components container, so Dispose releases them.
    /// </summary>
    private void InitializeComponent()
    {
        components = new System.ComponentModel.Container();
        tooltipTimer = new System.Windows.Forms.Timer(components);
        toolTip = new System.Windows.Forms.ToolTip(components);
        SuspendLayout();
        // 
        // tooltipTimer
        // 
        tooltipTimer.Interval = 2500;
        tooltipTimer.Tick += tooltipTimer_Tick;
        // 
        // DockingSideHeader
        // 
        AutoScaleMode = AutoScaleMode.None;
        DoubleBuffered = true;
        Name = "DockingSideHeader";
        Size = new Size(291, 39);
        ResumeLayout(false);
    }
}
