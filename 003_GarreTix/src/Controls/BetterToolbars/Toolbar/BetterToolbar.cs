/*
 * A custom WinForms toolbar that lays out an Item tree with a LayoutProcessor, paints it with a
 * Renderer, and turns mouse and keyboard input into item clicks, group drop-down menus and
 * combo-box lists. Property setters and item changes recalculate layout and repaint;
 * NotifyItemLayoutChange instead sets a flag so layout runs at the next paint. Items that do not
 * fit are hidden behind a "More" button that shows them in a FloatingToolbar. Two hidden TextBox
 * controls are moved over the hovered text or editable combo item so it can be typed into.
 * Dragging the grip moves the toolbar between ToolbarContainer controls, and events are raised
 * both locally and on originalToolbar when it is set.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using GarreTix.Controls.BetterToolbars.Menu;
using GarreTix.Controls.BetterToolbars.Model;
using GarreTix.Controls.BetterToolbars.Rendering;
using GarreTix.Controls.BetterToolbars.ToolTips;
using GarreTix.Localization;
using ElleRen.Svg;
using ComboBoxStyle = GarreTix.Controls.BetterToolbars.Model.ComboBoxStyle;

namespace GarreTix.Controls.BetterToolbars.Toolbar
{
    public class BetterToolbar : UserControl, IMenuControl
    {
        /// <summary>
        /// WM_MOUSEACTIVATE; WndProc answers it with no-activate so a click on the toolbar does not
        /// take activation away from the window that owns it.
        /// </summary>
        private const int WmMouseActivate = 0x21;
        /// <summary>
        /// WM_NCACTIVATE; WndProc passes it to WmNCActivate so the owning form's frame can be
        /// redrawn as active.
        /// </summary>
        private const int WmNcActivate = 0x86;
        /// <summary>
        /// Set by BeginUpdate and cleared by EndUpdate; while true, UpdateLayout does nothing, so
        /// many items can be added with a single layout pass at the end.
        /// </summary>
        private bool updating;
        /// <summary>
        /// Overflow popup opened by the More button; OnMouseDown closes it, and Dispose closes and
        /// disposes it.
        /// </summary>
        private FloatingToolbar floatingToolbar = null;
        /// <summary>
        /// Combo-box list shown by ShowComboBoxDropDown; OnMouseDown closes it or forgets it once
        /// it has been disposed.
        /// </summary>
        private DropDownList dropDownList = null;
        /// <summary>
        /// Toolbar that also receives this toolbar's click and drop-down events; after a click
        /// here, its floatingToolbar is closed.
        /// </summary>
        private BetterToolbar originalToolbar = null;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        internal BetterToolbar OriginalToolbar
        {
            get { return originalToolbar; }
            set { originalToolbar = value; }
        }

        /// <summary>
        /// Recorded in OnParentChanged whenever the parent is not the outer container, and restored
        /// on mouse up after a drag, so the toolbar ends up back in a ToolbarContainer rather than
        /// floating over the outer control.
        /// </summary>
        private System.Windows.Forms.Control lastCorrectParent;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Point? PreferredLocation { get; set; }

        /// <summary>
        /// Starts true so the first paint computes layout; NotifyItemLayoutChange sets it again,
        /// and OnPaint clears it once layout has run.
        /// </summary>
        private bool layoutChanged = true;

        /// <summary>
        /// Hover and press state for items; pressedItem is clicked on mouse up only if it is still
        /// the hovered item.
        /// </summary>
        private Item hoverItem;
        private Item pressedItem;
        private ItemPart hoverPart;
        private ItemPart pressedPart;
        /// <summary>
        /// True from a mouse down on the grip until mouse up; OnMouseMove drags the toolbar only
        /// while this is set.
        /// </summary>
        private bool pressedGrip;
        /// <summary>
        /// Cursor and toolbar origin in screen coordinates, captured on mouse down; the drag
        /// applies the cursor delta to this origin.
        /// </summary>
        private Point movingStartPoint;
        private Point startToolbarLocation;

        /// <summary>
        /// Menu opened by OpenDropDown; while it is set, OnMouseMove leaves hover state alone and
        /// OnMouseLeave keeps hoverItem.
        /// </summary>
        private MenuForm activeDropDown;
        /// <summary>
        /// Group whose menu was opened last; together with
        /// FloatingForm.LastClosedMenuContextControl it stops the click that closed a menu from
        /// reopening it at once.
        /// </summary>
        private Item lastActiveDropDownForGroup;
        /// <summary>
        /// Left strip for the grip, computed in CalculateLayout only when ShowGrip is set; used for
        /// hit-testing, the move cursor and painting.
        /// </summary>
        private Rectangle gripBounds;

        /// <summary>
        /// Hover and press state for the More button, kept apart from items because it is not part
        /// of the Item tree.
        /// </summary>
        private SpecialButton hoverButton;
        private SpecialButton pressedButton;

        /// <summary>
        /// Overflow button; CalculateLayout sets its bounds and shows it only when the last
        /// available item reaches past the toolbar width.
        /// </summary>
        private SpecialButton moreButtonsButton = new SpecialButton { Name = "More" };

        private SpecializedLocalizer localizer;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Item ToolbarDefinition
        {
            get { return toolbarDefinition; }
            // Assigning OwnerControl binds the tree to this control; a null value is accepted, and
            // CalculateLayout and OnPaint then stop early.
            set
            {
                toolbarDefinition = value;
                if (toolbarDefinition != null)
                    toolbarDefinition.OwnerControl = this;
                CalculateLayout();
                Invalidate();
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public SpecializedLocalizer Localizer
        {
            get { return localizer; }
            set
            {
                localizer = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Style Style
        {
            get { return style; }
            // The style is copied into the LayoutProcessor at the start of every CalculateLayout,
            // so a change affects both measurement and painting.
            set
            {
                style = value;
                CalculateLayout();
                Invalidate();
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public LayoutProcessor LayoutProcessor
        {
            get { return layoutProcessor; }
            // A null processor makes CalculateLayout return at once, leaving the previous bounds
            // in place.
            set
            {
                layoutProcessor = value;
                CalculateLayout();
                Invalidate();
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Renderer Renderer
        {
            get { return renderer; }
            // Only a repaint is needed, because the renderer draws but does not measure.
            set
            {
                renderer = value;
                Invalidate();
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public bool ShowGrip
        {
            get { return showGrip; }
            set
            {
                showGrip = value;
                CalculateLayout();
                Invalidate();
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public bool AutoHeight
        {
            get { return autoHeight; }
            set
            {
                autoHeight = value;
                CalculateLayout();
                Invalidate();
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public bool ShowBorders
        {
            get { return showBorders; }
            // Only affects painting, so there is no layout pass.
            set
            {
                showBorders = value;
                Invalidate();
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public bool Wrap
        {
            get { return wrap; }
            set
            {
                wrap = value;
                CalculateLayout();
                Invalidate();
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public int GripSize
        {
            get { return gripSize; }
            set
            {
                gripSize = value;
                CalculateLayout();
                Invalidate();
            }
        }
        /// <summary>
        /// Grip width scaled from 96 DPI: for example, GripSize 10 at 144 DPI gives (int)(10 * 1.5)
        /// = 15 pixels.
        /// </summary>
        public int ScaledGripSize
        {
            get { return (int)(GripSize * (this.DeviceDpi / 96f)); }
        }

        public bool Moving
        {
            get { return moving; }
        }

        /// <summary>
        /// "Bubbled up from all toolbars... usually all toolbars in the window will both raise the event and also bubble it up to the main toolbar. This eliminates the need to subscribe to each toolbar in the window separately"
        /// </summary>
        public event ItemEventHandler ToolbarItemClicked;
        /// <summary>
        /// Private but still callable on originalToolbar, since both are instances of this class;
        /// ItemClicked relies on that to bubble the event.
        /// </summary>
        private void OnToolbarItemClicked(ItemEventArgs e)
        {
            ToolbarItemClicked?.Invoke(this, e);
        }

        public event GroupEventHandler DropDownOpened;
        private void OnDropDownOpened(ItemEventArgs e)
        {
            DropDownOpened?.Invoke(this, e);
        }

        /// <summary>
        /// "Use to completely customize a group's drop down before it opens."
        /// </summary>
        public event ItemEventHandler DropDownOpening;
        private void OnDropDownOpening(ItemEventArgs e)
        {
            DropDownOpening?.Invoke(this, e);
        }

        public event TextChangedEventHandler ToolbarItemTextChanged;
        private void OnToolbarItemTextChanged(ItemEventArgs e)
        {
            ToolbarItemTextChanged?.Invoke(this, e);
        }

        private Item toolbarDefinition = new Item();
        private Style style = new Style();
        private LayoutProcessor layoutProcessor = new LayoutProcessor();
        private Renderer renderer = new Renderer();
        private int gripSize = 10;
        private bool showGrip;
        private bool autoHeight;
        private bool showBorders;
        private bool wrap;
        private bool moving;

        /// <summary>
        /// The default definition comes from the field initializer, which does not run the property
        /// setter, so ownership is assigned here.
        /// </summary>
        public BetterToolbar()
        {

            InitializeComponent();
            toolbarDefinition.OwnerControl = this;

        }

        /// <summary>
        /// Both handled messages return without calling base.WndProc; every other message goes
        /// through normally.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            switch (m.Msg)
            {
                case WmMouseActivate:
                    m.Result = (IntPtr)MaMouseActivate.MaNoActivate;
                    return;
                case WmNcActivate:
                    WmNCActivate(ref m);
                    return;
            }
            base.WndProc(ref m);
        }

        /// <summary>
        /// Finds the form that should look active, which is the form of the FloatingForm's
        /// ContextControl when the toolbar sits in a FloatingForm. It sends that form an active
        /// WM_NCACTIVATE and redraws its frame. It returns early when there is no form or no
        /// handle.
        /// </summary>
        private void WmNCActivate(ref Message m)
        {
            var c = ParentForm;
            var floatingForm = c as FloatingForm;
            if (floatingForm != null)
                c = (floatingForm.ContextControl as UserControl).ParentForm;
            if (c == null)
                return;
            var cHandle = c.Handle;
            if (cHandle == IntPtr.Zero)
                return;
            GarreTix.Common.Gui.Utils.Win32.SendMessage(cHandle, WmNcActivate, new IntPtr(1), new IntPtr(-1));
            GarreTix.Common.Gui.Utils.Win32.RedrawWindow(
                cHandle, IntPtr.Zero, IntPtr.Zero,
                GarreTix.Common.Gui.Utils.Win32.RDW.Invalidate
                | GarreTix.Common.Gui.Utils.Win32.RDW.Frame);
            m.WParam = new IntPtr(1);
        }

        /// <summary>
        /// The item runs its own click logic first, then the local event is raised, then the event
        /// is bubbled to originalToolbar. The originalToolbar's overflow popup is then closed,
        /// because choosing an item ends the popup.
        /// </summary>
        public void ItemClicked(Item item)
        {
            item.PerformClick(this);
            OnToolbarItemClicked(new ItemEventArgs(this, item));
            //Bubble it up!
            if (originalToolbar != null)
                originalToolbar.OnToolbarItemClicked(new ItemEventArgs(this, item));
            if (originalToolbar?.floatingToolbar != null)
                originalToolbar.floatingToolbar.Close();
        }

        /// <summary>
        /// originalToolbar is given the LinkedItem when there is one, since that is what a menu
        /// actually opens. The local event gets the group itself, and FinishOpening runs between
        /// the two.
        /// </summary>
        public void GroupOpened(Item group)
        {
            if (originalToolbar != null)
                originalToolbar.OnDropDownOpened(new ItemEventArgs(this, group.LinkedItem ?? group));
            group.FinishOpening(this);
            OnDropDownOpened(new ItemEventArgs(this, group));
        }

        /// <summary>
        /// Mirrors GroupOpened: originalToolbar is notified before StartOpening, so its handlers
        /// can change the group before it opens.
        /// </summary>
        public void StartGroupOpening(Item group)
        {
            if (originalToolbar != null)
                originalToolbar.OnDropDownOpening(new ItemEventArgs(this, group.LinkedItem ?? group));
            group.StartOpening(this);
            OnDropDownOpening(new ItemEventArgs(this, group));
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            CalculateLayout();
            Invalidate();
        }

        /// <summary>
        /// A grip reserves a left strip of ScaledGripSize from the bar rectangle passed to
        /// DoToolbarLayout. With AutoHeight, Height becomes the bottom of the last available item
        /// plus the vertical panel padding; if that changes Height, OnResize runs this method
        /// again. If the last available item's right edge exceeds the width, the More button is
        /// placed flush right at full height. For example, a width of 300 with the last right edge
        /// at 320 at 96 DPI gives a button at x = 290 that is 10 pixels wide.
        /// </summary>
        private void CalculateLayout()
        {
            if (layoutProcessor == null)
                return;
            layoutProcessor.Style = style;
            var barRectangle = ClientRectangle;
            if (showGrip)
            {
                gripBounds = new Rectangle(0, 0, ScaledGripSize, Height);
                barRectangle.X += gripBounds.Width;
                barRectangle.Width -= gripBounds.Width;
            }
            if (toolbarDefinition == null)
                return;
            // A 1x1 bitmap provides a Graphics for text measurement outside of painting.
            using (var bitmap = new Bitmap(1, 1))
            using (var graphics = Graphics.FromImage(bitmap))
            {
                layoutProcessor.DoToolbarLayout(this, graphics, toolbarDefinition, barRectangle, wrap, autoHeight);
                List<Item> itemsToBeLaidOut =
                    toolbarDefinition.Items.Where(x => x.Available).ToList();
                if (autoHeight && itemsToBeLaidOut.Count > 0)
                {
                    var lastItem = itemsToBeLaidOut.Last();
                    var lastItemBounds = lastItem.Bounds;
                    Height = lastItemBounds.Bottom + layoutProcessor.ScaledDefaultPanelPadding.Vertical;
                }
                if (itemsToBeLaidOut.Count > 0)
                {
                    if (itemsToBeLaidOut.LastOrDefault().Bounds.Right > Bounds.Width)
                    {
                        var size = GetMoreButtonsButtonSize();
                        moreButtonsButton.Bounds = new Rectangle(ClientSize.Width - size, 0, size, ClientSize.Height);
                        moreButtonsButton.Visible = true;
                        return;
                    }
                }
                moreButtonsButton.Visible = false;
            }
        }

        /// <summary>
        /// Width of the More button, 10 pixels at 96 DPI; for example, 20 pixels at 192 DPI.
        /// </summary>
        private int GetMoreButtonsButtonSize()
        {
            return (int)(10 * (this.DeviceDpi / 96f));
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            if (renderer == null)
                return;

            if (toolbarDefinition == null)
                return;

            // Deferred layout from NotifyItemLayoutChange runs here. A ToolbarContainer parent is
            // then laid out again, because this toolbar's size may have changed.
            if (layoutChanged)
            {
                CalculateLayout();
                layoutChanged = false;
                if (Parent is ToolbarContainer toolbarContainer)
                    toolbarContainer.DoLayout();
            }

            var g = e.Graphics;
            g.SmoothingMode = SmoothingMode.AntiAlias;

            // Shrunk by one pixel so the right and bottom edges of the background and border fall
            // inside the client area.
            var clientRectangle = new Rectangle(0, 0, ClientSize.Width - 1, ClientSize.Height - 1);
            renderer.RenderToolbarBackground(g, clientRectangle, style);

            if (ShowGrip)
                renderer.DrawToolbarGrip(g, gripBounds);

            foreach (Item item in toolbarDefinition.Items)
            {
                if (item.Available)
                {
                    // Only items wholly inside the client area are drawn; items that overflow are
                    // reached through the More button instead.
                    if (ClientRectangle.Contains(item.Bounds))
                    {
                        if (item is SeparatorItem)
                            renderer.RenderHorizontalBarSeparator(this, g, item, item.Bounds, style);
                        else if (item is ComboBoxItem comboBoxItem)
                            renderer.RenderComboBox(this, g, comboBoxItem, item.Bounds, style, (item == hoverItem), hoverPart);
                        else if (item is TextBoxItem textBoxItem)
                            renderer.RenderTextBox(this, g, textBoxItem, item.Bounds, style, (item == hoverItem));
                        else if (item is LabelItem)
                            renderer.RenderLabel(this, g, item, item.Bounds, style);
                        else
                        {
                            var isHot = (item == hoverItem);
                            var isPressed = (item == pressedItem);
                            renderer.RenderButton(this, g, item, item.Bounds, style, isHot, isPressed);
                        }

                        // Runs after the renderer has drawn the item's frame, so the item's own
                        // drawing appears on top.
                        item.Draw(this, g);
                    }
                }
            }
            if (moreButtonsButton.Visible)
                renderer.RenderMoreButton(this, g, moreButtonsButton.Bounds, style, hoverButton == moreButtonsButton, pressedButton == moreButtonsButton);
            if (showBorders)
                renderer.RenderToolbarBorder(g, clientRectangle, style);
        }

        /// <summary>
        /// Remembers the cursor and toolbar origin for a possible grip drag, then lets any open
        /// popup consume the click. A popup that is already disposed, and was closed by an earlier
        /// click (its ClosedOnClickIndex differs from ClickCounter), is only forgotten. Otherwise
        /// it is closed and the click ends there, so the click that dismisses it does not also hit
        /// an item.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            movingStartPoint = Cursor.Position;
            startToolbarLocation = PointToScreen(Point.Empty);
            if (floatingToolbar != null)
            {
                if (floatingToolbar.IsDisposed && floatingToolbar.ClosedOnClickIndex != FloatingForm.ClickCounter)
                    floatingToolbar = null;
                else
                {
                    floatingToolbar.Close();
                    floatingToolbar = null;
                    return;
                }
            }

            if (dropDownList != null)
            {
                if (dropDownList.IsDisposed && dropDownList.ClosedOnClickIndex != FloatingForm.ClickCounter)
                    dropDownList = null;
                else
                {
                    dropDownList.Close();
                    dropDownList = null;
                    return;
                }
            }

            //closing active dropdown
            if (activeDropDown != null)
            {
                var g = activeDropDown.AssociatedGroup;
                activeDropDown.Close();
                activeDropDown = null;
                hoverItem = GetItemAt(e.Location);
                if (g == hoverItem || g.LinkedItem == hoverItem || g == hoverItem.LinkedItem)
                    return;
                //explorer 6 style, click, moves mouse and closes, now, if clicked on another drop down button, click is inhibited
            }
            //if grip is pressed
            if (gripBounds.Contains(e.Location))
            {
                // BringToFront keeps the toolbar drawn above its siblings while it is being
                // dragged.
                pressedGrip = true;
                moving = true;
                BringToFront();
                return;
            }

            //if mouse over more button
            hoverButton = GetButtonAt(e.Location);

            if (hoverButton == null)
            {
                hoverItem = GetItemAt(e.Location);
                hoverPart = GetItemPartAt(hoverItem, e.Location);
            }
            else
            {
                if (e.Button == MouseButtons.Left)
                {
                    hoverItem = null;
                    pressedButton = hoverButton;
                    // Tells FloatingForm not to close menus during this press, so the popup opened
                    // here survives its own mouse down; OnMouseUp clears the flag.
                    FloatingForm.DoNotCloseNow = true;
                    DoButtonAction(pressedButton);
                }
                return;
            }

            //if mouse over an item
            if (e.Button == MouseButtons.Left)
            {
                pressedItem = hoverItem;
                pressedPart = hoverPart;
                if (pressedPart == ItemPart.DropDownButton && pressedItem.IsGroup)//the left mouse button press was on the arrow
                {
                    // Skips reopening when the menu that was closed last belonged to this toolbar
                    // and this same group.
                    if (FloatingForm.LastClosedMenuContextControl != this ||
                        lastActiveDropDownForGroup != pressedItem)
                        OpenDropDown(pressedItem);
                }
                else if (pressedItem is ComboBoxItem comboBoxItem)
                {
                    if (FloatingForm.LastClosedMenuContextControl != this ||
                        lastActiveDropDownForGroup != pressedItem)
                        ShowComboBoxDropDown(comboBoxItem);
                }
            }
            Invalidate();
        }

        /// <summary>
        /// Finds whichever of the two editors is bound to the item through its Tag and copies the
        /// item's text into it; if neither is bound, it does nothing.
        /// </summary>
        private void UpdateTextBox(TextBoxItem item)
        {
            TextBox textBox = ReferenceEquals(this.textBox.Tag, item) ? this.textBox : ReferenceEquals(this.textBox2.Tag, item) ? this.textBox2 : null;
            if (textBox != null)
                textBox.Text = item.Text;
        }

        private void ShowComboBoxDropDown(ComboBoxItem comboBoxItem)
        {
            // A focused editor bound to a different item is hidden, so it does not stay over the
            // wrong item while the list is open.
            if (textBox.Focused && !ReferenceEquals(
                    textBox.Tag, comboBoxItem))
                textBox.Visible = false;
            else if (textBox2.Focused && !ReferenceEquals(textBox2.Tag,
                         comboBoxItem))
                textBox2.Visible = false;
            dropDownList = DropDownList.ShowFor(this, comboBoxItem);
            dropDownList.FormClosed += DropDownList_FormClosed;
        }
        /// <summary>
        /// After the list closes, the bound editor is refreshed when the list's associated group is
        /// a TextBoxItem.
        /// </summary>
        private void DropDownList_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (sender is FloatingForm floatingForm) {
                if (floatingForm.AssociatedGroup is TextBoxItem textBoxItem)
                    UpdateTextBox(textBoxItem);
            }
        }
        private SpecialButton GetButtonAt(Point location)
        {
            if (moreButtonsButton.Visible)
                if (moreButtonsButton.Bounds.Contains(location))
                    return moreButtonsButton;
            return null;
        }

        private void DoButtonAction(SpecialButton button)
        {
            // Passes the button's bounds in screen coordinates, because the popup is a separate
            // top-level form.
            if (button == moreButtonsButton)
                ShowOverlappedItems(RectangleToScreen(moreButtonsButton.Bounds));
        }

        private void ShowOverlappedItems(Rectangle bounds)
        {
            floatingToolbar = FloatingToolbar.ShowFor(this, bounds);
        }

        /// <summary>
        /// Last location handled by OnMouseMove; repeated moves to the same point are ignored.
        /// </summary>
        private Point lastMousePosition;
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (lastMousePosition == e.Location)
                return;
            lastMousePosition = e.Location;
            // While a menu is open, hover state stays frozen; a menu that is disposed without
            // raising FormClosed is cleaned up here.
            if (activeDropDown != null)
            {
                if (activeDropDown.IsDisposed)
                    CleanUpDropDown();
                return;
            }
            if (gripBounds.Contains(e.Location))
            {
                if (Cursor != Cursors.SizeAll)
                    Cursor = Cursors.SizeAll;
            }
            else
            {
                if (Cursor != Cursors.Default)
                    Cursor = Cursors.Default;
            }
            // X is the start position plus the cursor delta, clamped to the range 0 to
            // Parent.Width - GetMinWidth(). For example, a start of 50 with a +30 delta gives 80,
            // and a parent width of 400 caps X at 380. Inside the outer container Y is free;
            // inside a ToolbarContainer it snaps up to whole rows: Y 45 with Height 30 gives
            // ceil(1.5) * 30 = 60.
            if (pressedGrip && e.Button == MouseButtons.Left)
            {
                var parentPointToStart = Parent.PointToClient(startToolbarLocation);
                var newBounds = ClientRectangle;
                Left = Math.Min(Math.Max(0, parentPointToStart.X + Cursor.Position.X - movingStartPoint.X),
                    Parent.Width - GetMinWidth());
                newBounds.Y = parentPointToStart.Y + Cursor.Position.Y - movingStartPoint.Y;
                if (Parent == GetContainerParent())
                    Top = newBounds.Y;
                else
                    Top = (int)Math.Ceiling((float)newBounds.Y / Height) * Height;
                var screenRectangle = Parent.RectangleToScreen(newBounds);
                var minHeight = GetMinHeight();
                // The container's area is checked at least GetMinHeight tall, growing upward when
                // it is docked at the bottom. If the proposed rectangle leaves that area, the
                // toolbar moves to the outer container at the same screen position, and the old
                // container is laid out again.
                if (Parent is ToolbarContainer toolbarContainerParent)
                {
                    var parentClientRectangle = toolbarContainerParent.ClientRectangle;
                    parentClientRectangle.Height = Math.Max(minHeight, parentClientRectangle.Height);
                    if (toolbarContainerParent.Dock == DockStyle.Bottom)
                        parentClientRectangle.Y = toolbarContainerParent.ClientRectangle.Bottom - parentClientRectangle.Height;

                    if (!toolbarContainerParent.RectangleToScreen(parentClientRectangle).IntersectsWith(screenRectangle))
                    {
                        var oldParent = Parent as ToolbarContainer;
                        Parent = GetContainerParent();
                        Bounds = Parent.RectangleToClient(screenRectangle);
                        BringToFront();
                        oldParent?.DoLayout();
                    }
                    else
                        toolbarContainerParent.DoLayout();
                }
                // The first ToolbarContainer whose area meets the proposed rectangle takes the
                // toolbar. Bottom-docked containers get an extra half-row band above them so they
                // catch the toolbar as it approaches. Bounds are converted so the screen position
                // is kept, and both containers are laid out again.
                var toolbarContainers =
                    GetContainerParent().Controls.OfType<ToolbarContainer>().ToList();
                foreach (var toolbarContainer in toolbarContainers)
                {
                    var checkedParentClientRectangle = toolbarContainer.ClientRectangle;
                    checkedParentClientRectangle.Height =
                        Math.Max(minHeight, checkedParentClientRectangle.Height);
                    if (toolbarContainer.Dock == DockStyle.Bottom)
                    {
                        checkedParentClientRectangle.Y = toolbarContainer.ClientRectangle.Bottom -
                                                         checkedParentClientRectangle.Height;
                        checkedParentClientRectangle.Y -= minHeight / 2;
                        checkedParentClientRectangle.Height += minHeight / 2;
                    }

                    if (toolbarContainer.RectangleToScreen(checkedParentClientRectangle).IntersectsWith(screenRectangle)
                        && Parent != toolbarContainer)
                    {
                        Bounds = toolbarContainer.RectangleToClient(Parent.RectangleToScreen(Bounds));
                        var previousParent = Parent as ToolbarContainer;
                        Parent = toolbarContainer;
                        toolbarContainer.DoLayout();
                        previousParent?.DoLayout();
                        break;
                    }
                }
                // A drag step skips hover, editor and tooltip updates.
                return;
            }
            hoverButton = GetButtonAt(e.Location);

            if (hoverButton == null)
            {
                hoverItem = GetItemAt(e.Location);
                hoverPart = GetItemPartAt(hoverItem, e.Location);
            }
            else
            {
                hoverItem = null;
            }

            if (hoverItem != null)
                Materialize(hoverItem);

            // A tooltip is shown only when the hovered item has a title or text; otherwise any
            // open tooltip is hidden.
            if (hoverItem != null && (!String.IsNullOrEmpty(hoverItem.ToolTipText) || !String.IsNullOrEmpty(hoverItem.ToolTipTitle)))
                ToolTipForm.ShowToolTip(hoverItem.ToolTipTitle, hoverItem.ToolTipText, null, 200, hoverItem);
            else
                ToolTipForm.HideToolTip();

            Invalidate();
        }

        /// <summary>
        /// A ToolbarContainer parent yields its own parent. Otherwise the method walks up to the
        /// first ancestor that holds a ToolbarContainer, falling back to the direct parent when
        /// there is none.
        /// </summary>
        private System.Windows.Forms.Control GetContainerParent()
        {
            if (Parent is ToolbarContainer)
                return Parent.Parent;
            System.Windows.Forms.Control checkParent = Parent;
            while (checkParent != null)
            {
                if (checkParent.Controls.OfType<ToolbarContainer>().Any())
                    break;
                checkParent = checkParent.Parent;
            }
            return checkParent ?? Parent;
        }

        protected override void OnParentChanged(EventArgs e)
        {
            base.OnParentChanged(e);
            if (Parent != GetContainerParent())
                lastCorrectParent = Parent;
        }

        /// <summary>
        /// Leaves alone an editor the user is typing in, and ignores items that are not fully
        /// visible. For a DropDown-style combo or a TextBoxItem, it binds a free editor and centers
        /// it in TextBounds. For example, TextBounds.Y 4 and height 24 with an editor height of 19
        /// give y = 4 + (5 / 2) = 6. Any other item hides the free editor.
        /// </summary>
        private void Materialize(Item item)
        {
            if (textBox.Visible && textBox.Focused && textBox.Tag == item)
                return;
            if (textBox2.Visible && textBox2.Focused && textBox2.Tag == item)
                return;
            if (!ClientRectangle.Contains(item.Bounds))
                return;
            var availableTextBox = GetAvailableTextBox();
            if (item is ComboBoxItem comboBoxItem)
            {
                if (comboBoxItem.ComboBoxStyle == ComboBoxStyle.DropDown)
                {
                    if (availableTextBox.Tag != item || !availableTextBox.Visible)
                    {
                        // Tag is set before Text because setting Text raises TextBox_TextChanged,
                        // which writes the text into whatever item the Tag holds at that moment.
                        availableTextBox.Tag = item;
                        availableTextBox.Text = comboBoxItem.Text;
                        availableTextBox.Bounds = new Rectangle(comboBoxItem.TextBounds.X,
                            comboBoxItem.TextBounds.Y +
                            ((comboBoxItem.TextBounds.Height - availableTextBox.Height) / 2),
                            comboBoxItem.TextBounds.Width, availableTextBox.Height);
                        availableTextBox.Visible = true;
                    }
                    return;
                }
            }
            else
            {
                if (item is TextBoxItem textBoxItem)
                {
                    if (availableTextBox.Tag != item || !availableTextBox.Visible)
                    {
                        availableTextBox.Tag = item;
                        availableTextBox.Text = textBoxItem.Text;
                        availableTextBox.Bounds = new Rectangle(textBoxItem.TextBounds.X,
                            textBoxItem.TextBounds.Y + ((textBoxItem.TextBounds.Height - availableTextBox.Height) / 2),
                            textBoxItem.TextBounds.Width, availableTextBox.Height);
                        availableTextBox.Visible = true;
                    }
                    return;
                }
            }
            availableTextBox.Visible = false;
        }

        /// <summary>
        /// With two editors, one can keep focus and its edits while the other follows the pointer.
        /// If both report focus, the first editor is returned.
        /// </summary>
        private TextBox GetAvailableTextBox()
        {
            if (!textBox.Focused)
                return textBox;
            if (!textBox2.Focused)
                return textBox2;
            return textBox;
        }

        /// <summary>
        /// Clears the FloatingForm flags set during the press, ends any drag, and clicks only if
        /// the release happens over the item that was pressed, so releasing elsewhere cancels the
        /// click.
        /// </summary>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            (Parent as ToolbarContainer)?.PerformMouseUp(e);

            FloatingForm.DoNotCloseNow = false;
            FloatingForm.ShowingMenu = false;

            if (moving || pressedGrip)
            {
                pressedGrip = false;
                moving = false;
                PreferredLocation = Location;
                // Returns the toolbar to the parent recorded by OnParentChanged, which the drag
                // may have changed to the outer container.
                Parent = lastCorrectParent;
                (Parent as ToolbarContainer)?.DoLayout();
            }
            if (pressedItem != null && hoverItem == pressedItem)
                ClickItem(pressedItem, pressedPart);
            pressedItem = null;
            pressedPart = ItemPart.Main;
            Invalidate();
        }

        /// <summary>
        /// Disabled items and arrow parts do nothing here, since arrows are handled on mouse down.
        /// A split button with a DefaultItem clicks that default item instead of itself.
        /// </summary>
        private void ClickItem(Item item, ItemPart itemPart)
        {
            if (!item.Enabled)
            {
                return;
            }
            if (itemPart == ItemPart.Main)
                if ((item is SplitButton splitButton) && splitButton.DefaultItem != null)
                    ItemClicked(splitButton.DefaultItem);
                else
                    ItemClicked(item);
        }

        object IMenuControl.Tag
        {
            get { return base.Tag; }
            set { base.Tag = value; }
        }

        /// <summary>
        /// ShowingMenu stays set until the next mouse up. The menu shows the LinkedItem when one
        /// exists, opens below the group's screen bounds, and may come back null, in which case no
        /// close handler is attached.
        /// </summary>
        private void OpenDropDown(Item group)
        {
            FloatingForm.ShowingMenu = true;
            lastActiveDropDownForGroup = group;
            var itemToOpen = group.LinkedItem ?? group;
            activeDropDown = MenuForm.Show(this, this, layoutProcessor,
                itemToOpen,
                RectangleToScreen(group.Bounds),
                MenuDirection.Below, null, false);
            if (activeDropDown != null)
                activeDropDown.FormClosed += ActiveDropDown_FormClosed;
        }

        private void ActiveDropDown_FormClosed(object sender, FormClosedEventArgs e)
        {
            CleanUpDropDown();
        }

        /// <summary>
        /// Unhooks the close handler and clears the hovered item, so the group loses its hot look
        /// once its menu is gone.
        /// </summary>
        private void CleanUpDropDown()
        {
            if (activeDropDown != null)
                activeDropDown.FormClosed -= ActiveDropDown_FormClosed;

            hoverItem = null;
            activeDropDown = null;
            Invalidate();
        }

        /// <summary>
        /// While a menu is open, hoverItem is kept so the group that owns it stays highlighted.
        /// </summary>
        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            if (activeDropDown == null)
                hoverItem = null;
            hoverButton = null;
            ToolTipForm.HideToolTip();
            Invalidate();
        }

        /// <summary>
        /// Returns the first match in item order; separators, unavailable items and items not fully
        /// visible are never hit.
        /// </summary>
        private Item GetItemAt(Point location)
        {
            foreach (Item item in toolbarDefinition.Items)
            {
                if (ClientRectangle.Contains(item.Bounds))
                {
                    if (item.Bounds.Contains(location) && item.Available && !(item is SeparatorItem))
                        return item;
                }
            }
            return null;
        }

        /// <summary>
        /// Split buttons and combo boxes count as DropDownButton only over their arrow area, while
        /// a DropDownButton counts as one everywhere. A null item or any other type gives Main.
        /// </summary>
        private ItemPart GetItemPartAt(Item item, Point location)
        {
            if (item == null)
                return ItemPart.Main;
            if (item is SplitButton splitButton)
            {
                if (splitButton.ArrowBounds.Contains(location))
                    return ItemPart.DropDownButton;
            }
            else if (item is ComboBoxItem comboBoxItem)
            {
                if (comboBoxItem.DropDownButtonBounds.Contains(location))
                    return ItemPart.DropDownButton;
            }
            else if (item is DropDownButton)
                return ItemPart.DropDownButton;
            return ItemPart.Main;
        }

        /// <summary>
        /// Pushes editor text into the bound item and raises ToolbarItemTextChanged; editors bound
        /// to anything other than a TextBoxItem are ignored.
        /// </summary>
        private void TextBox_TextChanged(object sender, EventArgs e)
        {
            if (sender is TextBox textBoxControl)
                if (textBoxControl.Tag is TextBoxItem textBoxItem)
                {
                    textBoxItem.SetTextFromEditor(this, textBoxControl.Text);
                    OnToolbarItemTextChanged(new ItemEventArgs(this, textBoxItem));
                }
        }

        /// <summary>
        /// Does nothing without a localizer, and skips items already marked as localized. A key
        /// starting with "%%" is looked up globally with the prefix removed, so "%%Save" is looked
        /// up as "Save". Any other key supplies the caption, and the key plus ".tooltip" supplies
        /// the tooltip.
        /// </summary>
        public void Localize(Item menu)
        {
            if (localizer == null)
                return;
            foreach (Item item in menu.Items)
            {
                if (!item.IsLocalized)
                {
                    if (item.LocalizationKey != null && item.LocalizationKey.StartsWith("%%"))
                    {
                        item.Caption =
                            Localization.Localizer.Instance.GetGlobalLocalized(item.LocalizationKey.Substring(2));
                    }
                    else
                    {
                        item.Caption = localizer.Get(item.LocalizationKey, true);
                        item.ToolTipText = localizer.Get(item.LocalizationKey + ".tooltip", false);
                    }

                    foreach (Item subitem in menu.Items)
                    {
                        Localize(subitem);
                    }
                }
            }
        }

        /// <summary>
        /// Height of one row: scaled icon size plus item and panel vertical padding. Drag hit-tests
        /// use it so empty containers can still be hit.
        /// </summary>
        public int GetMinHeight()
        {
            return LayoutProcessor.ScaledIconSize + LayoutProcessor.ScaledDefaultItemPadding.Vertical + LayoutProcessor.DefaultPanelPadding.Vertical;
        }

        /// <summary>
        /// Grip plus More button width, for example 10 + 10 = 20 at 96 DPI; the drag clamp keeps at
        /// least this much inside the parent.
        /// </summary>
        public int GetMinWidth()
        {
            return ScaledGripSize + GetMoreButtonsButtonSize();
        }

        /// <summary>
        /// Right edge of the last item plus right panel padding, or 1 plus padding when there are
        /// no items.
        /// </summary>
        public int GetMaxWidth()
        {
            return (ToolbarDefinition.Items.LastOrDefault()?.Bounds.Right ?? 1) + LayoutProcessor.DefaultPanelPadding.Right;
        }

        /// <summary>
        /// Internal entry points that run this control's mouse move and mouse up handlers for
        /// events received elsewhere.
        /// </summary>
        internal void ProcessMouseMove(MouseEventArgs mouseEventArgs)
        {
            OnMouseMove(mouseEventArgs);
        }

        internal void ProcessMouseUp(MouseEventArgs mouseEventArgs)
        {
            OnMouseUp(mouseEventArgs);
        }

        /// <summary>
        /// Defers layout to the next OnPaint instead of measuring immediately.
        /// </summary>
        public void NotifyItemLayoutChange(Item item)
        {
            layoutChanged = true;
            Invalidate();
        }

        /// <summary>
        /// Layout runs at once only while the toolbar is visible; a hidden toolbar is laid out when
        /// OnVisibleChanged shows it.
        /// </summary>
        public void RemoveButton(Item item)
        {
            toolbarDefinition.RemoveItem(item);
            if (Visible)
                UpdateLayout();
        }

        public void AddButtons(IEnumerable<Item> items)
        {
            toolbarDefinition.AddItems(items);
            if (Visible)
                UpdateLayout();
        }

        public Item AddButton(Item item)
        {
            var result = toolbarDefinition.AddItem(item);
            if (Visible)
                UpdateLayout();
            return result;
        }

        public void UpdateLayout()
        {
            if (updating)
                return;
            CalculateLayout();
            Invalidate();
        }

        /// <summary>
        /// Unlike AddButton(Item), this method and the other Add helpers below run no layout pass.
        /// </summary>
        public SeparatorItem AddSeparator()
        {
            return toolbarDefinition.AddSeparator();
        }

        public Item AddIcon(AnyImage icon)
        {
            return toolbarDefinition.AddItem(new LabelItem(icon));
        }

        /// <summary>
        /// The handler is attached before the item is added; a null width is stored as given.
        /// </summary>
        public TextBoxItem AddTextBox(TextChangedEventHandler handler, int? width = null)
        {
            var item = new TextBoxItem();
            item.Width = width;
            item.TextChanged += handler;
            toolbarDefinition.AddItem(item);
            return item;
        }

        public ComboBoxItem AddComboBox(ComboBoxStyle comboBoxStyle, SelectedIndexChangedEventHandler selectedIndexChangedEvent = null, TextChangedEventHandler textChangedEvent = null, int? width = null)
        {
            var item = new ComboBoxItem();
            item.Width = width;
            item.ComboBoxStyle = comboBoxStyle;
            if (selectedIndexChangedEvent != null)
                item.SelectedIndexChanged += selectedIndexChangedEvent;
            if (textChangedEvent != null)
                item.TextChanged += textChangedEvent;
            toolbarDefinition.AddItem(item);
            return item;
        }

        public Item AddLabel(string name)
        {
            return toolbarDefinition.AddItem(new LabelItem(name) { ShowIcon = false });
        }

        /// <summary>
        /// Text-only button: the icon is hidden and the caption is shown.
        /// </summary>
        public Item AddButton(string name)
        {
            var item = toolbarDefinition.AddItem(name);
            item.ShowIcon = false;
            item.ShowText = true;
            return item;
        }

        /// <summary>
        /// Icon-only button: the caption is hidden.
        /// </summary>
        public Item AddButton(string name, Image icon)
        {
            var item = toolbarDefinition.AddItem(name, icon);
            item.ShowIcon = true;
            item.ShowText = false;
            return item;
        }

        public Item AddButton(string name, ItemEventHandler eventHandler)
        {
            var item = toolbarDefinition.AddItem(name, eventHandler);
            item.ShowIcon = false;
            item.ShowText = true;
            return item;
        }

        public Item AddButton(string name, AnyImage icon, ItemEventHandler eventHandler, bool showText = false)
        {
            var item = toolbarDefinition.AddItem(name, icon, eventHandler);
            item.ShowIcon = true;
            item.ShowText = showText;
            return item;
        }

        public Item AddCheckButton(string name, AnyImage icon, ItemEventHandler eventHandler, bool showText = false, bool checkOnClick = true, bool @checked = false)
        {
            var item = toolbarDefinition.AddItem(name, icon, eventHandler);
            item.CheckOnClick = checkOnClick;
            item.Checked = @checked;
            item.ShowIcon = true;
            item.ShowText = showText;
            return item;
        }

        public Item AddDropDownButton(string name, bool showText = true)
        {
            var item = new DropDownButton(name);
            item.ShowIcon = false;
            item.ShowText = showText;
            return toolbarDefinition.AddItem(item);
        }

        public DropDownButton AddDropDownButton(string name, AnyImage icon, bool showText = false)
        {
            var item = new DropDownButton(name) {Icon = icon};
            item.ShowIcon = true;
            item.ShowText = showText;
            toolbarDefinition.AddItem(item);
            return item;
        }

        public SplitButton AddSplitButton(string name, AnyImage icon, ItemEventHandler eventHandler, bool showText = false)
        {
            var item = new SplitButton(name) {Icon = icon};
            item.Click += eventHandler;
            item.ShowIcon = true;
            item.ShowText = showText;
            toolbarDefinition.AddItem(item);
            return item;
        }

        public Item AddButton(string name, AnyImage icon, bool showText = false)
        {
            var item = toolbarDefinition.AddItem(name, icon);
            item.ShowIcon = true;
            item.ShowText = showText;
            return item;
        }

        /// <summary>
        /// Removes every item without recalculating layout or repainting.
        /// </summary>
        public void Clear()
        {
            toolbarDefinition.ClearItems();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
        }

        /// <summary>
        /// Every time the toolbar becomes visible, its items are localized first so that layout
        /// measures the localized captions.
        /// </summary>
        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            if (Visible)
            {
                Localize(toolbarDefinition);
                UpdateLayout();
            }
        }

        /// <summary>
        /// Keeps the item's Focused flag in step with its editor's focus, using Leave here and
        /// Enter below.
        /// </summary>
        private void TextBox_Leave(object sender, EventArgs e)
        {
            if (sender is TextBox textBoxControl)
            {
                if (textBoxControl.Tag is TextBoxItem textBoxItem)
                    textBoxItem.Focused = false;
            }
        }

        private void TextBox_Enter(object sender, EventArgs e)
        {
            if (sender is TextBox textBoxControl)
            {
                if (textBoxControl.Tag is TextBoxItem textBoxItem)
                    textBoxItem.Focused = true;
            }
        }

        protected override void OnLeave(EventArgs e)
        {
            base.OnLeave(e);
        }

        /// <summary>
        /// Takes focus before showing the list.
        /// </summary>
        public void OpenComboBox(ComboBoxItem comboBox)
        {
            Focus();
            ShowComboBoxDropDown(comboBox);
        }

        /// <summary>
        /// While an editor is active, keys bypass base.ProcessCmdKey; only a key that
        /// ProcessTextBoxKeys marks as handled, which is Enter, is consumed here.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (ActiveControl is TextBox activeTextBox)
            {
                var keyEventArgs = new KeyEventArgs(keyData);
                ProcessTextBoxKeys(activeTextBox, keyEventArgs);
                return keyEventArgs.Handled;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        private void TextBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (sender is TextBox textBoxControl)
                ProcessTextBoxKeys(textBoxControl, e);
        }

        /// <summary>
        /// Enter confirms the item's text. SuppressKeyPress stops the matching KeyPress, so Enter
        /// is not also passed on as a click.
        /// </summary>
        private void ProcessTextBoxKeys(TextBox textBox, KeyEventArgs e)
        {
            if (textBox.Tag is TextBoxItem textBoxItem)
                if (e.KeyCode == Keys.Enter)
                {
                    textBoxItem.ConfirmText(this);
                    e.Handled = true;
                    //To handle escrit path auto complete feature breaking enter key acting as click
                    e.SuppressKeyPress = true;
                }
        }

        /// <summary>
        /// The editor covers its item, so the toolbar gets no mouse move there; this keeps
        /// hoverItem on the item under the editor.
        /// </summary>
        private void TextBox_MouseMove(object sender, MouseEventArgs e)
        {
            hoverItem = (sender as TextBox)?.Tag as Item;
        }

        /// <summary>
        /// Not counted: a single EndUpdate ends any number of BeginUpdate calls.
        /// </summary>
        public void BeginUpdate()
        {
            updating = true;
        }

        public void EndUpdate()
        {
            // Clears the flag before UpdateLayout, which would otherwise return without doing
            // anything.
            updating = false;
            UpdateLayout();
        }

        /// <summary>
        /// The overflow popup is closed and disposed whether or not disposing is true.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            if (floatingToolbar != null)
            {
                floatingToolbar.Close();
                floatingToolbar.Dispose();
                floatingToolbar = null;
            }

            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;
        /// <summary>
        /// The two shared editors placed by Materialize; their Tag holds the item they are bound
        /// to.
        /// </summary>
        private TextBox textBox;
        private TextBox textBox2;

        /// <summary>
        /// Both editors start hidden and borderless and share the same handlers, and their
        /// design-time positions are replaced by Materialize. AutoScaleMode None leaves DPI scaling
        /// to the DeviceDpi arithmetic in this class.
        /// </summary>
        private void InitializeComponent()
        {
            textBox = new System.Windows.Forms.TextBox();
            textBox2 = new System.Windows.Forms.TextBox();
            SuspendLayout();
            // 
            // textBox
            // 
            textBox.BorderStyle = BorderStyle.None;
            textBox.Location = new System.Drawing.Point(148, 45);
            textBox.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            textBox.Name = "textBox";
            textBox.Size = new System.Drawing.Size(150, 19);
            textBox.TabIndex = 0;
            textBox.Visible = false;
            textBox.TextChanged += new EventHandler(TextBox_TextChanged);
            textBox.Enter += new EventHandler(TextBox_Enter);
            textBox.Leave += new EventHandler(TextBox_Leave);
            textBox.KeyDown += new KeyEventHandler(TextBox_KeyDown);
            textBox.MouseMove += new MouseEventHandler(TextBox_MouseMove);
            // 
            // textBox2
            // 
            textBox2.BorderStyle = BorderStyle.None;
            textBox2.Location = new System.Drawing.Point(253, 74);
            textBox2.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            textBox2.Name = "textBox2";
            textBox2.Size = new System.Drawing.Size(150, 19);
            textBox2.TabIndex = 1;
            textBox2.Visible = false;
            textBox2.TextChanged += new EventHandler(TextBox_TextChanged);
            textBox2.Enter += new EventHandler(TextBox_Enter);
            textBox2.Leave += new EventHandler(TextBox_Leave);
            textBox2.KeyDown += new KeyEventHandler(TextBox_KeyDown);
            textBox2.MouseMove += new MouseEventHandler(TextBox_MouseMove);
            // 
            // BetterToolbar
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(9F, 20F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            Controls.Add(textBox2);
            Controls.Add(textBox);
            DoubleBuffered = true;
            Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            Name = "BetterToolbar";
            Size = new System.Drawing.Size(536, 108);
            ResumeLayout(false);
            PerformLayout();

        }

        #endregion

    }
}
