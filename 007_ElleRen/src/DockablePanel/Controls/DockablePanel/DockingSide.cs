using GarreTix.Common.Gui.Rendering;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace DockablePanel.Controls.DockablePanel
{
    public class DockingSide : UserControl
    {
        private int sizeGripWidth = 4;
        private int scaledSizeGripWidth = 4;
        private Rectangle sizeGripBounds;
        private bool resizing = false;
        private Point startScreenPoint;
        private int startSize;
        private bool layoutUpdating = false;
        private bool suppressResizingEvent = false;

        List<DockingContainer> containers = new List<DockingContainer>();
        private List<DockingWrappedPanel> autoHiddenPanels = new List<DockingWrappedPanel>();

        private DockingManager dockingManager;
        private bool initialized;

        private bool isMain = false;
        private int normalWidth = 200;
        private bool isCollapsed = false;
        private bool updatingRelativeSizes = false;

        private IContainer components = null;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public DockingManager DockingManager
        {
            get { return dockingManager; }
            set { dockingManager = value; }
        }

        public bool LayoutUpdating => layoutUpdating;
        public ReadOnlyCollection<DockingContainer> Containers => containers.AsReadOnly();
        public ReadOnlyCollection<DockingWrappedPanel> AutoHiddenPanels => autoHiddenPanels.AsReadOnly();

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public HiddenPanelStack HiddenStack { get; private set; }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public DockingSideHeader Header { get; private set; }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public bool IsMain
        {
            get { return isMain; }
            set
            {
                if (isMain == value) return;
                isMain = value;
                RefreshHeader();
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public int NormalWidth
        {
            get { return normalWidth; }
            set
            {
                // Values of 60 or less are ignored, so a narrow drag or a collapse never replaces
                // the width to restore.
                if (value > 60)
                    normalWidth = value; 
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public bool IsCollapsed
        {
            get
            {
                // A width at or below CollapsedWidth counts as collapsed and also sets the stored
                // flag, even when the width was changed directly rather than through this
                // property.
                if (Width <= CollapsedWidth)
                {
                    isCollapsed = true;
                    return true;
                }
                else
                    return isCollapsed;
            }
            set
            {
                if (isCollapsed == value) return;
                isCollapsed = value;
                // Raised so OnResize does not clamp or re-collapse while this setter changes Width
                // itself.
                suppressResizingEvent = true;

				if (isCollapsed)
				{
					// Saves the expanded width for restoring later; the NormalWidth setter ignores
					// it when it is 60 or less.
					NormalWidth = Width;
					Width = CollapsedWidth;
				}
				else
				{
					// Restores at least 60 px, so a side collapsed from a very narrow width still
					// reopens at a usable size.
					Width = Math.Max(normalWidth, 60);
				}
                suppressResizingEvent = false;

                if (dockingManager != null)
                    dockingManager.MarkMainSidebar();
            }
        }

        /// <summary>
        /// The collapsed width is the hidden stack's width, or 1 px before the stack exists.
        /// </summary>
        public int CollapsedWidth => HiddenStack == null ? 1 : HiddenStack.Width;
        /// <summary>
        /// The hidden stack's width is excluded only while the stack is visible.
        /// </summary>
        public int ClientWidth => ClientSize.Width - (HiddenStack != null && HiddenStack.Visible ? HiddenStack.Width : 0);

        public DockingSide()
        {
            InitializeComponent();

            Padding = new Padding(scaledSizeGripWidth, 0, 0, 0);
        }

        private void AddHiddenStack()
        {
            HiddenStack = new HiddenPanelStack(this);
            // A width of 1 px keeps the stack present but effectively invisible until a panel is
            // auto-hidden.
            HiddenStack.Width = 1;
            // The stack docks to the same edge as this side. A side with no docking defaults to
            // the right.
            if (Dock == DockStyle.None)
                HiddenStack.Dock = DockStyle.Right;
            else
                HiddenStack.Dock = Dock;
            Controls.Add(HiddenStack);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Skipped in the designer, so no stack or containers are created at design time.
            if (LicenseManager.UsageMode != LicenseUsageMode.Designtime)
            {
                Initialize();
                UpdateSize();
            }
        }

        public void Initialize()
        {
            if (initialized) return;

            AddHiddenStack();
            DockingContainer container = new DockingContainer();
            AddContainer(container);
            initialized = true;
        }

        public void UpdateTheme()
        {
            BackColor = GarreTix.Common.Gui.Rendering.ApplicationRenderer.BasicStyle.PanelBackgroundColor;
            ForeColor = GarreTix.Common.Gui.Rendering.ApplicationRenderer.BasicStyle.PanelForeColor;
        }

        public void UpdateSize()
        {
            var width = 0;

            if (HiddenStack != null && HiddenStack.Visible)
                width += HiddenStack.Width;

            foreach (DockingContainer container in containers)
            {
                width += container.Width;
            }

            // The grip is added only when there is content, so an empty side can reach 0 width.
            if (width > 0)
                width += scaledSizeGripWidth;

            // A main side whose containers are all collapsed keeps its width. It only gets its
            // normal width back if it has shrunk to 0.
            if (containers.All(x => x.IsCollapsed) && isMain)
            {
                if (Width == 0) Width = normalWidth;
            }
            else
            {
                Width = width;
            }
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);

            if (suppressResizingEvent) return;

            // Clamping is skipped while the form is minimized, because the parent's width is not
            // meaningful then.
            if(ParentForm != null && !(ParentForm.WindowState == FormWindowState.Minimized))
            {
                // While the pointer is over a container, width limits and auto-collapse wait, so
                // the layout does not shift under the pointer.
                if (!containers.Any(x => x.IsHover))
                {
                    int maxWidth = GetMaximumWidth();
                    if (Width > maxWidth)
                    {
                        suppressResizingEvent = true;
                        Width = maxWidth;
                        suppressResizingEvent = false;
                    }

                    if(isCollapsed && Width != CollapsedWidth)
                    {
                        suppressResizingEvent = true;
                        Width = CollapsedWidth;
                        suppressResizingEvent = false;
                    }

                    if (IsEmpty())
                        Collapse();
                }

                Calculate();
                ResizeContainers();
            }            
        }

        private int GetMaximumWidth()
        {
            // Without a parent there is nothing to fit into, so the largest value a control width
            // can hold is returned.
            if (Parent == null) return 32767;
            DockStyle opoppositeDock;
            if (Dock == DockStyle.Left)
                opoppositeDock = DockStyle.Right;
            else
                opoppositeDock = DockStyle.Left;

            int oppositeContentWidth = Parent.Controls.OfType<Control>().Where(x => x.Dock == opoppositeDock).Sum(x => x.Width);
            int dockingSidesWidth = Parent.Controls.OfType<Control>().Where(x => x.Dock == Dock && x != this).Sum(x => x.Width);
            // Leaves 25 px for the centre content. Example: parent 1000, opposite docked 200,
            // other same-side controls 300 gives 1000 - 300 - 200 - 25 = 475. Never below 0.
            return Math.Max(Parent.Width - dockingSidesWidth - oppositeContentWidth - 25,0);
        }

        private void ResizeContainers()
        {
            bool layoutWasUpdated = false;
            double containerRelTotal = containers.Where(x => !x.IsCollapsed).Sum(x => x.RelativeSize);
            // Relative sizes of expanded containers must sum to 1 before being turned into pixels;
            // any other total is recomputed from the current widths.
            if (containerRelTotal != 1d) UpdateContainerRelativeSizes();
            
            if (!layoutUpdating)
            {
                layoutWasUpdated = true;
                BeginLayoutUpdate();
            }

            int collapsedTotal = 0;
            foreach (DockingContainer container in containers.Where(x=>x.IsCollapsed))
            {
                collapsedTotal += container.Width;
            }

            // Collapsed containers keep their own width, and the rest is shared by relative size.
            // Example: ClientWidth 304, grip 4, collapsed 0 gives 300; sizes 0.25 and 0.75 give 75
            // and 225. The result is at least 1.
            int availableWidth = Math.Max(ClientWidth - scaledSizeGripWidth - collapsedTotal, 1);
            foreach (DockingContainer container in containers.Where(x => !x.IsCollapsed))
            {
                container.Width = (int)Math.Round(container.RelativeSize * availableWidth);
            }

            if (layoutWasUpdated) EndLayoutUpdate(true);

            // Remembers the current width as the restore width, unless it is 60 or less.
            NormalWidth = Width;
        }

        protected override void OnDockChanged(EventArgs e)
		{
			base.OnDockChanged(e);
			Calculate();
		}

		private void Calculate()
        {
            // The grip sits on the inner edge: the right edge for a left-docked side, the left
            // edge for a right-docked one. Other dock styles keep the previous bounds.
            if (Dock == DockStyle.Left)
            {
                sizeGripBounds = new Rectangle(Width - scaledSizeGripWidth, 0, scaledSizeGripWidth, Height);
            }
            else if (Dock == DockStyle.Right)
            {
                sizeGripBounds = new Rectangle(0, 0, scaledSizeGripWidth, Height);
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;


            if (Width > 2)
            {
                if (containers.Where(x => !x.IsCollapsed).Count() == 0)
                {
                    g.DrawString(DockingManager.EmptySideText, Font, Brushes.Gray, ClientRectangle, new StringFormat() { LineAlignment = StringAlignment.Center, Alignment = StringAlignment.Center });
                }

                if (resizing)
                {
                    g.FillRectangle(new SolidBrush(GarreTix.Common.Gui.Rendering.ApplicationRenderer.BasicStyle.HoverBorderColor), sizeGripBounds);
                }
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);

            if(sizeGripBounds.Contains(e.Location))
            {
                resizing = true;
                startScreenPoint = PointToScreen(e.Location);
                startSize = Width;
            }
        }

        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            base.OnMouseDoubleClick(e);

            if (!(sizeGripBounds.Contains(e.Location)))
            {
                if(IsEmpty())
                {
                    Collapse();
                }
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);

            if (sizeGripBounds.Contains(e.Location) || resizing)
            {
                Cursor = Cursors.SizeWE;
            }
            else
            {
                Cursor = Cursors.Default;
            }

            if (e.Button == MouseButtons.Left)
            {
                if(resizing)
                {
                    var currentScreenPoint = PointToScreen(e.Location);

                    // Dragging away from the docked edge widens the side, so the sign of the drag
                    // depends on the dock side. The width never drops below the grip width.
                    if (Dock == DockStyle.Left)
                    {
                        Width = Math.Max(startSize + (currentScreenPoint.X - startScreenPoint.X), scaledSizeGripWidth);
                    }
                    else
                    {
                        Width = Math.Max(startSize + (startScreenPoint.X - currentScreenPoint.X), scaledSizeGripWidth);
                    }
                    Invalidate(true);
                    // Repaints right away so the grip highlight follows the drag.
                    Update();
                }
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);

            resizing = false;
            Invalidate();

            // A drag that ends narrower than 20 px collapses the side.
            if (Width < 20)
            {
                IsCollapsed = true;
            }
        }

        public void AddContainer(DockingContainer dockingContainer)
        {
            BeginLayoutUpdate();

            RegistedContainer(dockingContainer);
            containers.Add(dockingContainer);
            Controls.Add(dockingContainer);
            ResizeContainers();

            if(Header != null)
            {
                // Sent to the back so the header docks first and spans the full top edge above the
                // containers.
                Header.SendToBack();
            }

            EndLayoutUpdate();
            RefreshHeader();

            if (IsEmpty())
                Collapse();
        }

        private void RegistedContainer(DockingContainer dockingContainer)
        {
            dockingContainer.Dock = Dock;
            dockingContainer.DockingSide = this;
            dockingContainer.Visible = true;
            dockingContainer.Resize += dockingContainer_Resize;
            // A new container takes the average share of the expanded ones, or 1 if it is the
            // first. Then every share is divided by the new total. Example: two at 0.5 plus a new
            // 0.5 gives a total of 1.5, so each becomes 1/3.
            if (containers.Where(x => !x.IsCollapsed).Count() == 0)
                dockingContainer.RelativeSize = 1d;
            else
                dockingContainer.RelativeSize = containers.Where(x => !x.IsCollapsed).Average(x => x.RelativeSize);

            // A collapsed container gets no share, so the existing sizes stay as they are.
            if (!dockingContainer.IsCollapsed)
            {
                double total = containers.Where(x => !x.IsCollapsed).Sum(x => x.RelativeSize);
                total += dockingContainer.RelativeSize;

                foreach (DockingContainer item in containers.Where(x => !x.IsCollapsed))
                {
                    item.RelativeSize = item.RelativeSize / total;
                }
                dockingContainer.RelativeSize = dockingContainer.RelativeSize / total;
            }
        }

        public void InsertContainer(int index, DockingContainer dockingContainer)
        {
            BeginLayoutUpdate();

            RegistedContainer(dockingContainer);
            containers.Insert(index, dockingContainer);
            Controls.Add(dockingContainer);

            // Child order must follow list order, because docked controls are laid out by their
            // z-order.
            for (int i = 0; i < containers.Count; i++)
            {
                Controls.SetChildIndex(containers[i], i);
            }
            ResizeContainers();

            // Sent to the back for the same reason as in AddContainer.
            if (Header != null)
            {
                Header.SendToBack();
            }

            EndLayoutUpdate();
            RefreshHeader();

            if (IsEmpty())
                Collapse();
        }

        public void BeginLayoutUpdate()
        {
            layoutUpdating = true;
            SuspendLayout();
        }

        public void EndLayoutUpdate(bool updateLayout = true)
        {
            // Cleared before the containers update, so resize events raised by that update are no
            // longer ignored.
            layoutUpdating = false;
            if (updateLayout)
            {
                foreach (var item in containers)
                    item.UpdateLayout();
            }

            ResumeLayout();
        }

        private void dockingContainer_Resize(object sender, EventArgs e)
        {
            // Resizes during a batched layout are ignored; the width is recalculated once when the
            // batch ends.
            if (layoutUpdating) return;
            UpdateSize();
        }

        public void RemoveContainer(DockingContainer dockingContainer)
        {
            dockingContainer.DockingSide = null;
            containers.Remove(dockingContainer);
            RefreshHeader();

            if (IsEmpty())
                Collapse();
        }

        public void AddWrappedPanel(DockingWrappedPanel panel)
        {
            if (IsCollapsed) IsCollapsed = false;

            DockingContainer container = GetFirstFreeContainer();

            container.AddWrappedPanel(panel);
            UpdateContainers();
            RefreshHeader();

            if (IsEmpty())
                Collapse();
        }

        public void InsertWrappedPanel(int index, DockingWrappedPanel panel)
        {
            if (IsCollapsed) IsCollapsed = false;

            DockingContainer container = GetFirstFreeContainer();

            // Relative sizes are captured from the current widths before the panel is inserted.
            UpdateContainerRelativeSizes();
            container.InsertWrappedPanel(index, panel);
            UpdateContainers();
            RefreshHeader();

            if (IsEmpty())
                Collapse();
        }

        public void RemoveWrappedPanel(DockingWrappedPanel panel, bool updateDockingSide = true)
        {
            foreach (DockingContainer item in containers)
            {
                if (item.RemoveWrappedPanel(panel, updateDockingSide)) return;
            }
            if (updateDockingSide) UpdateContainers();
            RefreshHeader();

            if (IsEmpty())
                Collapse();
        }

        public void UpdateContainers()
        {
            DockingContainer freeContainer = null;
            if (DockingManager.DraggedItem != null)
            {
                freeContainer = DockingManager.DraggedItem.SavedContainer;
            }

            // Runs backwards because containers are inserted and removed while looping, and
            // indices below i stay valid.
            for (int i = containers.Count - 1; i >= 0; i--)
            {
                DockingContainer container = containers[i];
                if (container.HasAnyPlaces())
                {
                    // An occupied container at either end, or one whose left neighbour is also
                    // occupied, gets an empty collapsed container inserted before it. The last one
                    // also gets one after it, so occupied containers are kept apart by free ones.
                    if (!(i != 0 && i != containers.Count - 1) || containers[i - 1].HasAnyPlaces())
                    {
                        if (i == containers.Count - 1) AddFreeRightContainer();
                        AddFreeLeftContainer(i);
                    }
                }
                else
                {
                    // The dragged item's saved container is kept even when empty, so the drag can
                    // return to it.
                    if (container != freeContainer)
                    {
                        if (i != 0 && i != containers.Count - 1)
                        {
                            // An empty container between two others is removed when a neighbour is
                            // also empty, so two free slots never sit next to each other.
                            if (!containers[i - 1].HasAnyPlaces() || !containers[i + 1].HasAnyPlaces())
                            {
                                RemoveContainer(container);
                            }
                        }
                    }
                }
            }
            // At least one container always exists after this runs.
            if (containers.Count == 0)
            {
                AddFreeLeftContainer(0);
            }
            UpdateContainerPlacesRelativeSizes();
        }

        private void UpdateContainerPlacesRelativeSizes()
        {
            foreach (DockingContainer item in Containers)
            {
                item.ReculculateRelativeHeight();
                item.Calculate();
            }
        }

        private DockingContainer AddFreeRightContainer()
        {
            DockingContainer dockingContainer = new DockingContainer();
            dockingContainer.IsCollapsed = true;
            dockingContainer.Width = 0;
            InsertContainer(containers.Count, dockingContainer);
            return dockingContainer;
        }

        private DockingContainer AddFreeLeftContainer(int index)
        {
            DockingContainer dockingContainer = new DockingContainer();
            dockingContainer.IsCollapsed = true;
            dockingContainer.Width = 0;
            InsertContainer(index, dockingContainer);
            return dockingContainer;
        }

        private DockingContainer GetFirstFreeContainer()
        {
            // Prefers an expanded container, then any container, and creates one only when there
            // are none.
            DockingContainer freeContainer = containers.Where(x => !x.IsCollapsed).FirstOrDefault();
            if (freeContainer == null)
            {
                freeContainer = containers.FirstOrDefault();
                if (freeContainer == null)
                {
                    return AddFreeRightContainer();
                }
            }
            return freeContainer;
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            Cursor = Cursors.Default;
        }

        private void AddHeader()
		{
			this.SuspendLayout();
			Header = new DockingSideHeader(this);
			Header.Dock = DockStyle.Top;
			// The header is 34 px at 96 DPI, scaled to the current DPI.
			Header.Height = (int)(34 * GarreTix.Common.Gui.Rendering.ApplicationRenderer.GetScaleFactor(this));
			Header.Visible = true;
			Controls.Add(Header);
			Header.SendToBack();
            Header.InitializeButtons();
			this.ResumeLayout(true);
        }

        private void RemoveHeader()
		{
			if(Header != null)
			{
				this.SuspendLayout();
				Controls.Remove(Header);
				this.ResumeLayout(true);
				Header = null;
			}
        }

        public bool ContainsPanel(DockingWrappedPanel panel)
        {
            return containers.Any(x => x.ContainsPanel(panel));
        }

        public List<DockingWrappedPanel> GetAllPanels()
        {
            List<DockingWrappedPanel> panels = new List<DockingWrappedPanel>();
            foreach (DockingContainer container in containers)
            {
                panels.AddRange(container.GetAllPanels());
            }
            return panels;
        }

        public void RemoveAllUnpinnedPanels(bool updateDockingSide = true)
        {
            // Works on a snapshot, so removing panels does not change the list being looped over.
            List<DockingWrappedPanel> panels = GetAllPanels();
            foreach (DockingWrappedPanel panel in panels)
            {
                if(!panel.IsPinned)
                {
                    RemoveWrappedPanel(panel, updateDockingSide);
                }
            }
        }

        public void UpdateContainerRelativeSizes()
        {
            // Guards against re-entry, because setting Width or RelativeSize can lead back here
            // through resize handling.
            if (updatingRelativeSizes) return;
            updatingRelativeSizes = true;
            int widthTotal = 0;
            foreach (DockingContainer container in containers.Where(x => !x.IsCollapsed))
            {
                widthTotal += container.Width;
            }

            // When no expanded container has any width, the first expanded one takes the whole
            // client width and a share of 1.
            if (widthTotal == 0)
            {
                DockingContainer con = containers.FirstOrDefault(x => !x.IsCollapsed);
                if (con != null)
                {
                    con.Width = ClientWidth;
                    con.RelativeSize = 1;
                }
            }
            else
            {
                foreach (DockingContainer container in containers.Where(x => !x.IsCollapsed))
                {
                    // Shares come from the current pixel widths. Example: 100 and 300 give 0.25
                    // and 0.75.
                    container.RelativeSize = (double)container.Width / (double)widthTotal;
                }
            }

            updatingRelativeSizes = false;
        }

        public void ClearContainers()
        {
            containers.Clear();
        }

        public void AddToAutoHidenStack(DockingWrappedPanel panel)
        {
            panel.IsAutoHidden = true;
            // The stack needs a visible width once it holds a panel. When it is empty it stays at
            // 1 px.
            HiddenStack.Width = 30;
            autoHiddenPanels.Add(panel);
            HiddenStack.UpdateContent();

            // Toggling the collapsed state reapplies the collapsed width, which now includes the
            // 30 px hidden stack.
            if (IsCollapsed)
            {
                IsCollapsed = false;
                IsCollapsed = true;
            }

            Calculate();
            UpdateContainerPlacesRelativeSizes();
            ResizeContainers();
        }

        public void RemoveFromAutoHidenStack(DockingWrappedPanel panel)
        {
            panel.IsAutoHidden = false;
            autoHiddenPanels.Remove(panel);

            if (autoHiddenPanels.Count == 0)
            {
                // With no auto-hidden panels the stack shrinks back to 1 px, and a collapsed side
                // shrinks to match.
                HiddenStack.Width = 1;
                if (IsCollapsed) Width = CollapsedWidth;
            }

            HiddenStack.UpdateContent();

            Calculate();
            UpdateContainerPlacesRelativeSizes();
            ResizeContainers();
        }

        public bool IsEmpty()
        {
            return containers.Where(x => !x.IsCollapsed).Count() == 0;
        }

        public void Collapse()
        {
            IsCollapsed = true;
        }

        internal void RefreshHeader()
        {
            if (dockingManager == null) return;
            DockingManager.MarkMainSidebar();

            // Only the main side shows a header, and only when it has content and the sidebar
            // switch is visible. A side that has become empty keeps an existing header.
            if (isMain && !IsEmpty() && Header == null && dockingManager.SidebarSwitchVisible)
                AddHeader();
            else if ((!isMain || !dockingManager.SidebarSwitchVisible) && Header != null)
                RemoveHeader();
        }

        public bool ShowAutoHiddenPanel(string panelID)
        {
            foreach (DockingWrappedPanel panel in autoHiddenPanels)
            {
                if (panel.ID == panelID)
                {
                    HiddenStack.ShowAutoHiddenPanel(panel);
                    return true;
                }
            }
            return false;
        }

#if !MONO
			protected override void OnDpiChangedAfterParent(EventArgs e)
			{
				base.OnDpiChangedAfterParent(e);
				if (Header != null) Header.Height = ApplicationRenderer.Scale(34, this);
				scaledSizeGripWidth = ApplicationRenderer.Scale(sizeGripWidth, this);
				// The left padding reserves the grip width, at the current DPI.
				Padding = new Padding(scaledSizeGripWidth, 0, 0, 0);
			}
#endif

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.None;
            this.DoubleBuffered = true;
            this.Name = "DockingSide";
            this.Size = new Size(302, 357);
            this.ResumeLayout(false);
        }
        }
    }
