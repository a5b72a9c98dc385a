using Ribbon.RibbonControl.ShortcutKeys;
using Ribbon.Utils;
using ElleRen.Common.Gui;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Ribbon.RibbonControl {

    /// <summary>
    /// Represents a group of <see cref="RibbonItem"/> which belongs to a <see cref="RibbonTab"/>.
    /// </summary>
    public class RibbonGroup : IShortcutKeysTarget {

        private RibbonTab owner;
        private string name;
        private string text;
        private Rectangle collapsedBounds;
        private Rectangle fullBounds;
        private Image icon;
        private bool showDialogButton;
        private Rectangle dialogButtonBounds;
        private Rectangle headerBounds;
        private int priority;
        private bool isCollapsed;
        private bool isOpenAsDropDown;
        private bool isMouseDown;
        private bool dialogButtonHover;
        private bool dialogButtonClicked;
        private RibbonGroupLayout layout = RibbonGroupLayout.TopBottom;
        private List<RibbonItem> items = new List<RibbonItem>();
        private bool invalidated = true;
        private RibbonGroupDisplayStyle style = RibbonGroupDisplayStyle.Full;
        private bool enabled = true;

        public delegate void DialogOpeningEventHandler(object sender, System.EventArgs e);

        /// <summary>
        /// Invoked when the Dialog button is pressed, allows subscribers to set up the dialogs they need
        /// </summary>
        public event DialogOpeningEventHandler DialogOpening;
        protected void OnDialogOpening(System.EventArgs e)
        {
            // The bar is notified before the group's own subscribers, so an attached owner with a
            // bar is required here.
            RibbonBar.OnDialogOpen(new RibbonGroupEventArgs(this));
            if (DialogOpening != null)
            {
                DialogOpening(this, e);
            }
        }

        /// <summary>
        /// Gets or sets the <see cref="RibbonTab"/> that the <see cref="RibbonGroup"/> belongs to.
        /// </summary>
        public RibbonTab Owner {
            get { return owner; }
            set { owner = value; }
        }

        /// <summary>
        /// Gets or sets the <see cref="FloatingRibbonGroup"/> that currently holds this object
        /// </summary>
        public FloatingRibbonGroup FloatingOwner { get; internal set; }

        /// <summary>
        /// Gets the <see cref="RibbonBar"/> that this group belongs to
        /// </summary>
        public RibbonBar RibbonBar {
            get {
                // A group not attached to a tab has no bar. Members that read bar settings, such
                // as Padding and HeaderHeight, need an owner with a bar.
                if (owner == null) {
                    return null;
                }
                return owner.RibbonBar;
            }
        }

        /// <summary>
        /// Gets or sets the <see cref="RibbonGroup"/> name.
        /// </summary>
        public string Name {
            get { return name; }
            set { name = value; }
        }

        /// <summary>
        /// Gets or sets a user-defined data associated with the <see cref="RibbonGroup"/>.
        /// </summary>
        public object Tag { get; set; }

        /// <summary>
        /// Gets or sets the localization key associated for the <see cref="RibbonGroup"/>.
        /// </summary>
        public string LocalizationName { get; set; }
         
        /// <summary>
        /// Gets or sets the <see cref="RibbonGroup"/> text.
        /// </summary>
        public string Text {
            get { return text; }
            set { text = value; }
        }

        /// <summary>
        /// Gets or sets the <see cref="RibbonGroup"/> layout.
        /// </summary>
        public RibbonGroupLayout Layout {
            get { return layout; }
            set { layout = value; }
        }

        /// <summary>
        /// Gets or sets a collection of <see cref="RibbonItem"/> belonging to the <see cref="RibbonGroup"/>.
        /// </summary>
        public List<RibbonItem> Items {
            get { return items; }
            set { items = value; }
        }

        /// <summary>
        /// If the <see cref="RibbonGroup"/> is collapsed it will return <see cref="CollapsedBounds"/> otherwise
        /// it will return <see cref="FullBounds"/>.
        /// </summary>
        public Rectangle Bounds {
            get {
                if (IsCollapsed) {
                    return collapsedBounds;
                }
                else {
                    return fullBounds;
                }
            }
        }

        /// <summary>
        /// Gets or sets the <see cref="RibbonGroup"/> bounds when its state is set to collapsed.
        /// </summary>
        public Rectangle CollapsedBounds {
            get { return collapsedBounds; }
            set { collapsedBounds = value; }
        }

        /// <summary>
        /// Gets or sets the <see cref="RibbonGroup"/> bounds when its state is set to expanded (full).
        /// </summary>
        public Rectangle FullBounds {
            get { return fullBounds; }
            set { fullBounds = value; }
        }

        /// <summary>
        /// Gets the inner <see cref="RibbonGroup"/> padding.
        /// </summary>
        public int Padding {
            get { return RibbonBar.GroupPadding; }
        }

        /// <summary>
        /// Gets the horizontal gap between <see cref="RibbonItem"/> within the <see cref="RibbonGroup"/>
        /// </summary>
        public int HorizontalItemOffset {
            get { return RibbonBar.HorizontalItemOffset; }
        }

        /// <summary>
        /// Gets the vertical gap between <see cref="RibbonItem"/> within the <see cref="RibbonGroup"/>
        /// </summary>
        public int VerticalItemOffset {
            get { return RibbonBar.VerticalItemOffset; }
        }

        /// <summary>
        /// Gets the header height.
        /// </summary>
        public int HeaderHeight {
            get {
                // Title bar tabs have no header, so nothing is reserved for one.
                if (owner != null && owner.Type == RibbonTabType.TitleBar) {
                    return 0;
                }
                return RibbonBar.GroupHeaderHeight;
            }
        }

        /// <summary>
        /// Gets or sets the icon to be shown on the <see cref="RibbonGroup"/> if it is collapsed.
        /// </summary>
        public Image Icon {
            get { return icon; }
            set { icon = value; }
        }

        /// <summary>
        /// Returns the inner bounds of <see cref="RibbonGroup"/>, which is the virtual area where the <see cref="RibbonItem"/>s
        /// are allowed to be placed
        /// </summary>
        public Rectangle InnerBounds {
            // These bounds are relative to the group's own origin, not to the bar. They exclude
            // the padding on every side and the header at the bottom.
            get { return new Rectangle(Padding, Padding, Width - Padding*2, Height - Padding*2 - HeaderHeight); }
        }

        /// <summary>
        /// Gets or sets the <see cref="RibbonGroup"/> location.
        /// </summary>
        public Point Location {
            get { return Bounds.Location; }
            set {
                // Both bounds share one location, so switching between collapsed and full does not
                // move the group.
                collapsedBounds.Location = value;
                fullBounds.Location = value;
            }
        }

        /// <summary>
        /// Gets current <see cref="RibbonGroup"/>'s width.
        /// </summary>
        public int Width {
            get { return Bounds.Width; }
        }

        /// <summary>
        /// Gets or sets the height of the <see cref="RibbonGroup"/>.
        /// </summary>
        public int Height {
            get { return Bounds.Height; } 
            set {
                // Both forms always keep the same height.
                collapsedBounds.Height = value;
                fullBounds.Height = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the Dialog button should be visible.
        /// </summary>
        public bool ShowDialogButton {
            get { return showDialogButton; }
            set { showDialogButton = value; }
        }

        /// <summary>
        /// Gets or sets dialog button bounds.
        /// </summary>
        public Rectangle DialogButtonBounds {
            get { return dialogButtonBounds; }
            private set { dialogButtonBounds = value; }
        }

        /// <summary>
        /// Gets or sets the <see cref="RibbonGroup"/> header bounds.
        /// </summary>
        public Rectangle HeaderBounds {
            get { return headerBounds; }
            private set { headerBounds = value; }
        }

        /// <summary>
        /// Gets or sets the <see cref="RibbonGroup"/> priority.
        /// </summary>
        public int Priority {
            get { return priority; }
            set { priority = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the <see cref="RibbonGroup"/> is collapsed.
        /// </summary>
        public bool IsCollapsed {
            get {
                // The OneButton style always shows the group collapsed, whatever isCollapsed
                // holds.
                if (Style == RibbonGroupDisplayStyle.OneButton) {
                    return true;
                }
                return isCollapsed;
            }
            set {
                isCollapsed = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the group should be opened as a drop-down window when
        /// it is clicked with the mouse.
        /// </summary>
        public bool IsOpenAsDropDown {
            get {
                return isOpenAsDropDown;
            }
            set {
                isOpenAsDropDown = value;
            }
        }

        /// <summary>
        /// Gets current <see cref="RibbonGroup"/> state.
        /// </summary>
        public RibbonGroupDisplayStyle Style {
            get {
                // A group marked to open as a drop-down always reports the OneButton style and
                // therefore is always collapsed.
                if (isOpenAsDropDown) {
                    return RibbonGroupDisplayStyle.OneButton;
                } else {
                    return style;
                }
            }
            set {
                style = value;
                // Setting the style updates the automatic button display types at once, without
                // waiting for a layout pass.
                UpdateButtonDisplayStyles(style);
            }
        }

        public bool Enabled {
            get { return enabled; }
            set { enabled = value; }
        }

        /// <summary>
        /// Gets or sets collapse priority
        /// </summary>
        public int CollapsePriority { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="RibbonGroup"/> class.
        /// </summary>
        /// <param name="localizationName">Localization key for getting the text on the <see cref="RibbonGroup"/></param>
        public RibbonGroup(string localizationName) {
            LocalizationName = localizationName;
            text = localizationName;
            Initialize();
        }

        /// <summary>
        /// Clones a <see cref="RibbonGroup"/>.
        /// </summary>
        /// <param name="owner">New owner of the group's clone</param>
        /// <param name="group">Group to clone</param>
        public RibbonGroup(RibbonTab owner, RibbonGroup group) {
            this.owner = owner;
            priority = group.priority;
            showDialogButton = group.showDialogButton;
            style = group.style;
            text = group.text;
            LocalizationName = group.LocalizationName;
            collapsedBounds = group.collapsedBounds;
            fullBounds = group.fullBounds;
            layout = group.layout;
            Tag = group.Tag;

            //Copy subscribers
            DialogOpening = group.DialogOpening;

            // Items are cloned rather than shared, so each item has exactly one parent group.
            // AddItem applies the leading-separator rule again.
            foreach (RibbonItem item in group.items) {
                //Clone the item
                var newItem = item.Clone();
                newItem.ParentGroup = this;
                AddItem(newItem);
            }
        }

        /// <summary>
        /// Initializes the RibbonGroup instance.
        /// </summary>
        void Initialize() {

        }

        /// <summary>
        /// Adds an item to the end of the group's item list.
        /// </summary>
        /// <param name="item">Item to add to the group</param>
        /// <param name="ommitLeadingSeparator">Wheter or not to omit a leading separator</param>
        /// <returns></returns>
        public RibbonItem AddItem(RibbonItem item, bool ommitLeadingSeparator = true) {
            // A separator is never placed first by default. In that case the method returns null
            // and the item is not attached, so callers must allow for null.
            if (ommitLeadingSeparator && item is RibbonSeparator && items.Count == 0) {
                return null;
            }
            item.ParentGroup = this;
            items.Add(item);
            // This forces a layout pass on the next full paint.
            invalidated = true;
            // Shortcut keys are registered only when the group is already attached to a bar.
            RibbonBar?.RegisterShortcutKeys(item);
            return item;
        }

        /// <summary>
        /// Removes an item from the current group
        /// </summary>
        /// <param name="item">Item to remove</param>
        public void RemoveItem(RibbonItem item) {
            item.ParentGroup = null;
            items.Remove(item);
            invalidated = true;
            RibbonBar?.RegisterShortcutKeys(item);
        }

        /// <summary>
        /// Draws the <see cref="RibbonGroup"/> on the provided <see cref="Graphics"/> object.
        /// Will draw only the collapsed version if the group is collapsed
        /// </summary>
        /// <param name="e">The <see cref="PaintEventArgs"/> instance containing the event data.</param>
        public void Draw(PaintEventArgs e, PaintContext context) {
            // A floating group is the pop-up opened from the collapsed button, so it draws the
            // full content even while the group reports itself as collapsed.
            if(IsCollapsed && !context.IsFloatingGroup) {
                DrawCollapsed(e, context);
                return;
            }
            DrawFull(e, context);
        }

        /// <summary>
        /// Draws the <see cref="RibbonGroup"/> in collapsed form.
        /// </summary>
        /// <param name="e">The <see cref="PaintEventArgs"/> instance containing the event data.</param>
        /// <param name="context">PaintContext</param>
        void DrawCollapsed(PaintEventArgs e, PaintContext context) {
            Graphics g = e.Graphics;
            DrawGroupBackground(g, collapsedBounds);
            // The icon frame is a square sized from the collapsed width, inset by 3 pixels. For a
            // width of 40 this gives 34x34.
            Rectangle iconBounds = new Rectangle(collapsedBounds.X + 3, collapsedBounds.Y + 3, collapsedBounds.Width - 6, collapsedBounds.Width - 6);
            Rectangle innerIconBounds = DrawingUtils.InflateRectangle(iconBounds, -4);
            DrawingUtils.DrawRoundRectangle(g, new Pen(RibbonBar.Style.GroupBorderColor, 1), iconBounds, 2);
            if (icon != null) {
                g.DrawImage(icon, Rectangle.Round(innerIconBounds));
            }

            // The text fills the area under the icon frame, down to 10 pixels short of the group
            // bottom. That bottom strip holds the drop-down arrow drawn below.
            RectangleF textBounds = new RectangleF(
                                                collapsedBounds.X, 
                                                iconBounds.Bottom + 2, 
                                                collapsedBounds.Width, 
                                                collapsedBounds.Height - iconBounds.Height - 10);
            StringFormat sf = new StringFormat() {
                LineAlignment = StringAlignment.Near,
                Alignment = StringAlignment.Center,
            };
            g.DrawString(Text, RibbonBar.Style.ItemFont, new SolidBrush(RibbonBar.Style.ItemForeColor), textBounds, sf);

            CommonShapes.DrawDownArrow(g, RibbonBar.Style.ItemForeColor, new Rectangle(collapsedBounds.X, collapsedBounds.Bottom - 10, collapsedBounds.Width, 10));
        }

        /// <summary>
        /// Draws the <see cref="RibbonGroup"/> in full form.
        /// </summary>
        /// <param name="e">The <see cref="PaintEventArgs"/> instance containing the event data.</param>
        /// <param name="context">Paint context</param>
        public void DrawFull(PaintEventArgs e, PaintContext context) {
            // The layout is computed lazily, on the first paint after the item list changes.
            if (invalidated) {
                CalculateLayout(e.Graphics, context);
            }
            Graphics g = e.Graphics;
            // Title bar tabs draw only the items, with no background, header or dialog symbol.
            if (Owner.Type != RibbonTabType.TitleBar) {
                DrawGroupBackground(g, fullBounds);
                RibbonBar.Renderer.DrawGroupHeader(g, headerBounds, text);

                if (showDialogButton) {
                    // The hover colour is applied only while the pointer is over the dialog
                    // button, as tracked by MouseMove.
                    if (dialogButtonHover) {
                        RibbonBar.Renderer.DrawDialogSymbol(g, RibbonBar.Style.HoverSymbolColor, dialogButtonBounds);
                    }
                    else {
                        RibbonBar.Renderer.DrawDialogSymbol(g, RibbonBar.Style.GroupForeColor, dialogButtonBounds);
                    }
                }
            }

            foreach (RibbonItem item in items) {
                if (item.Visible) {
                    item.Draw(e, context);
                }
            }
        }

        void DrawGroupBackground(Graphics g, Rectangle fullBounds) {
            // The group under the pointer gets the hover background. This applies to both the
            // collapsed and the full form.
            if (RibbonBar.Body.HoverGroup == this) {
                RibbonBar.Renderer.DrawHoverGroupBackground(g, fullBounds);
            }
            else {
                RibbonBar.Renderer.DrawGroupBackground(g, fullBounds);
            }
        }


        /// <summary>
        /// Calculates the <see cref="RibbonGroup"/> layout, that is the position of the <see cref="RibbonGroup"/>'s items.
        /// </summary>
        public void CalculateLayout(Graphics g, PaintContext context) {
            // A floating pop-up always shows its buttons in Full style, whatever the group's own
            // style is.
            if (context.IsFloatingGroup) {
                UpdateButtonDisplayStyles(RibbonGroupDisplayStyle.Full);
            }
            else {
                UpdateButtonDisplayStyles(style);
            }
            if (layout == RibbonGroupLayout.TopBottom) {
                CalculateTopBottomLayout(g, context);
            }
            else {
                CalculateLeftRightLayout(g, context);
            }
            // Title bar tabs have no header, so headerBounds and dialogButtonBounds keep whatever
            // values they had before.
            if (owner.Type != RibbonTabType.TitleBar) {
                // The header sits in the bottom HeaderHeight pixels of the full bounds, inset by 1
                // pixel on each side.
                headerBounds = new Rectangle(fullBounds.X + 1, fullBounds.Bottom - HeaderHeight, fullBounds.Width - 2, HeaderHeight);
                if (showDialogButton) {
                    // The dialog button is a square at the right end of the header. For example,
                    // with HeaderHeight 20 and headerBounds.Right 200 it spans X 179, sized 18x18.
                    // The header is then narrowed by 18 so the header text does not run under the
                    // button.
                    dialogButtonBounds = new Rectangle(headerBounds.Right - HeaderHeight - 1, headerBounds.Y + 1, HeaderHeight - 2, HeaderHeight - 2);
                    headerBounds.Width -= dialogButtonBounds.Width;
                }
                else {
                    dialogButtonBounds = Rectangle.Empty;
                }
            }
            // The collapsed form always has a fixed width of 40 and the same position and height
            // as the full form.
            collapsedBounds = new Rectangle(fullBounds.X, fullBounds.Y, 40, fullBounds.Height);

            //No visible items, hide the whole group
            if (items.Any(x => x.Visible) == false) {
                collapsedBounds = Rectangle.Empty;
                fullBounds = Rectangle.Empty;
            }
        }

        /// <summary>
        /// Calculates the left-right layout
        /// </summary>
        void CalculateLeftRightLayout(Graphics g, PaintContext context) {
            // This tracks a Y coordinate despite its name. Lines start at the top padding of the
            // group.
            var x = fullBounds.Y + Padding;
            var leftOffset = fullBounds.X + Padding;
            var lineHeight = 0;
            var wrappedY = x;
            var requiredWidth = 0;
            var lines = 1;
            foreach (var item in items) {
                if (item.Visible) {
                    item.Location = new Point(leftOffset, wrappedY);
                    item.CalculateLayout(g, context);
                    leftOffset += item.Bounds.Width + HorizontalItemOffset;
                    lineHeight = System.Math.Max(item.Bounds.Height, lineHeight);
                    if (item.WrapAfter) {
                        wrappedY += lineHeight + VerticalItemOffset;
                        lines++;
                        // leftOffset already includes the trailing HorizontalItemOffset of the
                        // last item on the line, so that gap counts toward the required width.
                        requiredWidth = System.Math.Max(leftOffset, requiredWidth);
                        leftOffset = fullBounds.X + Padding;
                        lineHeight = 0;
                    }
                }
            }
            requiredWidth = System.Math.Max(leftOffset, requiredWidth);

            // The height left under the last line is spread as equal gaps above, between and below
            // the lines. For example, Height 100, HeaderHeight 20 and wrappedY + lineHeight 50
            // leave 30; with 2 lines each gap is 30 / 3 = 10, so the first line moves down 10 and
            // the second 20.
            var remainingHeight = Height - HeaderHeight - (wrappedY + lineHeight);
            var offsetPerLine = remainingHeight / (lines + 1);
            var vOffset = offsetPerLine;
            // This pass shifts every item, visible or not, and vOffset grows at each WrapAfter so
            // each line keeps its own gap.
            foreach (var item in items) {
                item.Offset(0, vOffset);
                if (item.WrapAfter) {
                    vOffset += offsetPerLine;
                }
            }
            // The width is measured from the group's left edge and never drops below 1.
            fullBounds.Width = System.Math.Max(requiredWidth - fullBounds.X, 1);
        }

        /// <summary>
        /// Calculates the top-bottom layout
        /// </summary>
        void CalculateTopBottomLayout(Graphics g, PaintContext context) {
            var requiredHeight = fullBounds.Y + Padding;
            var requiredWidth = fullBounds.X + Padding;
            var lineWidth = 0;
            var wrappedY = requiredHeight;
            foreach (var item in items) {
                if (item.Visible) {
                    // A separator always starts a new column after the current one and resets the
                    // column to the top. lineWidth is set to 1 so the previous column's width is
                    // not added twice.
                    if (item is RibbonSeparator) {
                        requiredWidth += lineWidth + HorizontalItemOffset;
                        wrappedY = requiredHeight;
                        lineWidth = 1;
                        
                    }
                    item.Location = new Point(requiredWidth, wrappedY);
                    item.CalculateLayout(g, context);
                    // After a separator the next item starts yet another column to its right, at
                    // the top.
                    if (item is RibbonSeparator) {
                        requiredWidth += item.Bounds.Width + HorizontalItemOffset;
                        wrappedY = requiredHeight;
                    }
                    else {
                        wrappedY += item.Bounds.Height + VerticalItemOffset;
                        // An item whose bottom reaches into the header area is moved to the top of
                        // a new column. Its layout is computed again because its position changed.
                        if (wrappedY > (fullBounds.Bottom - HeaderHeight)) {
                            //Wrapped onto a new line
                            requiredWidth += lineWidth + HorizontalItemOffset;
                            wrappedY = requiredHeight;

                            //Recalculate position and layout
                            item.Bounds = new Rectangle(requiredWidth, wrappedY, item.Bounds.Width, item.Bounds.Height);
                            item.CalculateLayout(g, context);
                            wrappedY += item.Bounds.Height + VerticalItemOffset;
                            // The new column's width starts from the moved item alone.
                            lineWidth = item.Bounds.Width;
                        }
                        lineWidth = System.Math.Max(item.Bounds.Width, lineWidth);
                    }
                }
            }
            // The right padding is added after the last column. The width is then taken relative
            // to the group's X and kept at least 1.
            requiredWidth += lineWidth + Padding;
            fullBounds.Width = System.Math.Max(requiredWidth - fullBounds.X, 1);
        }

        /// <summary>
        /// Gets the <see cref="RibbonItem"/> at the specifed location.
        /// </summary>
        /// <param name="point">Point to check</param>
        /// <returns>Item at the specified location</returns>
        public RibbonItem GetGroupAt(Point point) {
            // The first item in list order whose bounds hold the point is returned. Invisible
            // items are tested as well.
            foreach (var item in items) {
                if (item.Bounds.Contains(point)) {
                    return item;
                }
            }
            return null;
        }

        /// <summary>
        /// Used to route mouse down messages by the <see cref="RibbonBar"/>.
        /// </summary>
        /// <param name="e">The <see cref="MouseEventArgs"/> instance containing the event data.</param>
        public virtual void MouseDown(MouseEventArgs e, bool fromFloatingGroup = false) {
            isMouseDown = true;
            // The dialog button is hit-tested only where it is drawn: on the full form or on the
            // floating pop-up. On a collapsed group in the bar, the button's last bounds may lie
            // under the collapsed button.
            if (!IsCollapsed | fromFloatingGroup) {
                dialogButtonClicked = dialogButtonBounds.Contains(e.Location);
            }
            // A click on a collapsed group in the bar opens the pop-up instead of acting on items.
            Activate(fromFloatingGroup);
        }

        /// <summary>
        /// Activates the group as if it were clicked by the mouse. Used by shortcut keys too.
        /// </summary>
        /// <param name="fromFloatingGroup">Is the group a floating group?</param>
        void Activate(bool fromFloatingGroup) {
            // The pop-up is always opened from the bar, anchored at the group's bottom-left
            // corner. A call coming from the floating group itself does nothing, so a pop-up never
            // opens another pop-up.
            if (IsCollapsed && !fromFloatingGroup) {
                FloatingRibbonGroup floatingGroup = new FloatingRibbonGroup(this);
                RibbonBar.ShowGroupDropDown(floatingGroup, new Point(Bounds.Left, Bounds.Bottom));
            }
        }

        /// <summary>
        /// Used to route mouse move messages by the <see cref="RibbonBar"/>.
        /// </summary>
        /// <param name="e">The <see cref="MouseEventArgs"/> instance containing the event data.</param>
        /// <param name="fromFloatingGroup">IsFloating</param>
        public virtual void MouseMove(MouseEventArgs e, bool fromFloatingGroup = false) {
            var oldHoverValue = dialogButtonHover;
            dialogButtonHover = dialogButtonBounds.Contains(e.Location);
            // The bar is repainted only when the hover state changes, not on every mouse move.
            if (dialogButtonHover != oldHoverValue) {
                RibbonBar.Invalidate();
            }
        }

        /// <summary>
        /// Used to route mouse up messages by the <see cref="RibbonBar"/>.
        /// </summary>
        /// <param name="e">The <see cref="MouseEventArgs"/> instance containing the event data.</param>
        /// <param name="fromFloatingGroup">Is the group the one floating?</param>
        public virtual void MouseUp(MouseEventArgs e, bool fromFloatingGroup = false) {
            // The dialog opens on release only if the press started on the dialog button. The flag
            // is cleared afterwards so a later release does not open it again.
            if (dialogButtonClicked) {
                OnDialogOpening(new System.EventArgs());
                dialogButtonClicked = false;
            }
            isMouseDown = false;
        }
        /// <summary>
        /// Updates the display type of all child buttons based on group's state.
        /// </summary>
        /// <param name="style">State to update the buttons to</param>
        /// <remarks>
        /// This method is used mostly internally by the system. User can however
        /// request updating the buttons after changing the state of this object.
        /// <para>
        /// Buttons are updated only if they were not changed explicitly. That is if
        /// their <see cref="RibbonButton.AutoDisplayType"/> property is true.
        /// </para>
        /// </remarks>
        public void UpdateButtonDisplayStyles(RibbonGroupDisplayStyle style) {
            foreach (var item in items) {
                if (item is RibbonButton) {
                    RibbonButton button = (RibbonButton)item;
                    // Buttons whose display type was set explicitly are left alone.
                    if (button.AutoDisplayType) {
                        // The larger of the two enum values wins, so the group style can push a
                        // button to a larger-valued display type but never below its own default.
                        // For example, a default of 1 and a group style of 2 give a current type
                        // of 2.
                        button.CurrentDisplayType = (ButtonDisplayType)System.Math.Max((int)button.DefaultDisplayType, (int)style);
                    }
                }
            }
        }

        string IShortcutKeysTarget.Name {
            get { return text; }
        }

        Rectangle IShortcutKeysTarget.Bounds {
            // Group bounds are relative to the body, so they are shifted by the body's top to
            // place them in bar coordinates.
            get { return DrawingUtils.OffsetRectangle(Bounds, 0, RibbonBar.Body.Top); }
        }

        void IShortcutKeysTarget.Use() {
            Activate(false);
        }

        IList<IShortcutKeysTarget> IShortcutKeysTarget.GetShortcutKeyItems() {
            //If we have split buttons we need to convert it to 2 wrappers
            var list = new List<IShortcutKeysTarget>();
            foreach (var item in Items) {
                // Null entries in Items are skipped.
                if (item != null) {
                    // A split button yields two targets, one for its command part and one for its
                    // drop-down part, so each part can have its own key.
                    if (item is RibbonSplitButton) {
                        var splitButton = (RibbonSplitButton)item;
                        list.Add(new RibbonCommandButtonPartWrapper(splitButton));
                        list.Add(new RibbonDropDownButtonPartWrapper(splitButton));
                    }
                    else {
                        list.Add(item);
                    }
                }
            }
            return list;
        }

        bool IShortcutKeysTarget.CanBeActivated {
            get { return true; }
        }

        public void ShowDialog() {
            OnDialogOpening(System.EventArgs.Empty);
        }

        public void Clear() {
            // The loop runs over a copy because RemoveItem changes the list being enumerated.
            foreach (var item in new List<RibbonItem>(items)) {
                RemoveItem(item);
            }
        }
    }
}
