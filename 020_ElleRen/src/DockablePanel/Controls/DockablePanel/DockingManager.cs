/*
 * Coordinates docking for one parent form: it owns the list of docking sides, every registered
 * wrapped panel and every registered floating form, and answers queries across all three. Panels
 * are registered through AddPanel and sides through AddSide or AddMainSide; EndInitialization is
 * then called to collapse empty containers and build side headers. Showing a panel checks WasAdded
 * first, so a panel that is already placed is only focused, while a new one is inserted unpinned
 * at the head of a side. During a drag, GetContainerAt and ShowOnHover share the hoverContainer
 * field, so only one container shows previews at a time. The panel context menu is built lazily
 * from registeredPanels, and its checkmarks follow WasAdded.
 */
using GarreTix.Controls;
using GarreTix.Localization;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace DockablePanel.Controls.DockablePanel
{
    public class DockingManager
    {
        /// <summary>
        /// Header height in pixels, computed by ApplyFormZoom once when the manager is created; it
        /// changes afterwards only if PanelHeaderHeight is set.
        /// </summary>
        private int panelHeaderHeight = 20.ApplyFormZoom();
        /// <summary>
        /// Created on first use by UpdatePanelMenu and recreated whenever its item count no longer
        /// matches registeredPanels.
        /// </summary>
        private ContextMenuStrip panelMenu;
        private List<DockingSide> sides = new List<DockingSide>();
        private List<DockingWrappedPanel> registeredPanels = new List<DockingWrappedPanel>();
        private List<FloatingForm> registeredFloatingForms = new List<FloatingForm>();
        /// <summary>
        /// Set and read only through DraggedItem; this class does not use it itself.
        /// </summary>
        private DockingPlace draggedItem;
        private bool autoSizing = true;
        /// <summary>
        /// The single container currently showing drop previews; ShowOnHover restores the previous
        /// one before switching, so at most one is set.
        /// </summary>
        private DockingContainer hoverContainer;
        private bool sidebarSwitchVisible = true;
        private SpecializedLocalizer localizer;

        /// <summary>
        /// Default texts, replaced by ApplyLocalization in the constructor; because they are
        /// static, each new manager overwrites them for all instances.
        /// </summary>
        public static string EmptySideText = "Double click to hide this panel";
        public static string CloseHelpText = "Double click to close this panel";
        public static string PinHelpText = "Click to pin this panel";
        public static string UnpinHelpText = "Click to unpin this panel";
        public static string Panels = "Panels";
        public static string AutoSize = "AutoSize";
        public static string Maximize = "Maximize";
        public static string Minimize = "Minimize";
        public static string CloseAll = "CloseAll";
        public static string CloseAllButThis = "CloseAllButThis";

        public int PanelHeaderHeight
        {
            get { return panelHeaderHeight; }
            set { panelHeaderHeight = value; }
        }

        public Form ParentForm { get; set; }

        public DockingPlace DraggedItem
        {
            get { return draggedItem; }
            set { draggedItem = value; }
        }

        public DockingContainer HoverContainer
        {
            get { return hoverContainer; }
        }

        public List<DockingSide> Sides
        {
            get { return sides; }
            set { sides = value; }
        }

        public List<DockingWrappedPanel> RegisteredPanels
        {
            get { return registeredPanels; }
            set { registeredPanels = value; }
        }

        public List<FloatingForm> RegisteredFloatingForms
        {
            get { return registeredFloatingForms; }
            set { registeredFloatingForms = value; }
        }

        public bool AutoSizing
        {
            get { return autoSizing; }
            set { autoSizing = value; }
        }

        public bool SidebarSwitchVisible
        {
            get { return sidebarSwitchVisible; }
            set
            {
                // Headers are refreshed only when the value actually changes, so assigning the
                // current value does nothing.
                if (sidebarSwitchVisible != value)
                {
                    sidebarSwitchVisible = value;
                    foreach (var side in sides)
                    {
                        side.RefreshHeader();
                    }
                }
            }
        }

        /// <summary>
        /// ApplyLocalization runs here, before the overload below stores its localizer; it reads
        /// the global Localizer instance, not that field.
        /// </summary>
        public DockingManager(Form mainParentForm)
        {
            ParentForm = mainParentForm;
            ApplyLocalization();
        }

        /// <summary>
        /// The localizer stored here is used only to translate panel names in AddPanel.
        /// </summary>
        public DockingManager(Form mainParentForm, SpecializedLocalizer localizer) : this(mainParentForm)
        {
            this.localizer = localizer;
        }

        /// <summary>
        /// Flattens the containers of all sides in side order into a new list, so changing the
        /// result does not touch the sides.
        /// </summary>
        public List<DockingContainer> GetContainers()
        {
            List<DockingContainer> result = new List<DockingContainer>();

            foreach (var side in sides)
            {
                result.AddRange(side.Containers);
            }

            return result;
        }

        /// <summary>
        /// Hit-tests a screen location in three passes of falling priority and returns null if none
        /// matches. For example, a collapsed container 1 pixel wide at screen x=500 is hit by any x
        /// from 460 to 540, even if an expanded neighbour also lies there.
        /// </summary>
        public DockingContainer GetContainerAt(Point location, Rectangle draggedPanelBounds)
        {
            var containers = GetContainers();

            // Prioritize collapsed containers, using a widened hit area.
            foreach (var container in containers.Where(x => x.IsCollapsed))
            {
                Rectangle containerRectangle = container.RectangleToScreen(container.ClientRectangle);
                // Widens the rectangle by 40 pixels on each side horizontally only, because a
                // collapsed container is too narrow to hit otherwise.
                containerRectangle.Inflate(40, 0);
                if (containerRectangle.Contains(location))
                {
                    return container;
                }
            }

            // Then look for an expanded container at the location.
            foreach (var container in containers.Where(x => !x.IsCollapsed))
            {
                Rectangle containerRectangle = container.RectangleToScreen(container.ClientRectangle);
                if (containerRectangle.Contains(location))
                {
                    return container;
                }
            }

            // If we are not hovering expanded containers, try different approach with the dragged panel size.
            foreach (var container in containers.Where(x => !x.IsCollapsed))
            {
                Rectangle containerRectangle = container.RectangleToScreen(container.ClientRectangle);
                if (containerRectangle.IntersectsWith(draggedPanelBounds))
                {
                    return container;
                }
            }

            return null;
        }

        public void AddMainSide(DockingSide dockingSide)
        {
            // IsMain is set after AddSide, so Initialize runs while the side is not yet marked
            // main.
            AddSide(dockingSide);
            dockingSide.IsMain = true;
        }

        public void AddSide(DockingSide dockingSide)
        {
            // Assigned first, so the reference is already in place when Initialize runs.
            dockingSide.DockingManager = this;

            sides.Add(dockingSide);

            dockingSide.Initialize();
        }

        /// <summary>
        /// Only detaches the side from the manager and the list; its containers and panels are left
        /// as they are.
        /// </summary>
        public void RemoveSide(DockingSide dockingSide)
        {
            dockingSide.DockingManager = null;

            sides.Remove(dockingSide);
        }

        /// <summary>
        /// Moves the hover state to container, or clears it when container is null. Hovering the
        /// same container again only forwards the new point in client coordinates. Switching
        /// restores the old container to full panels, and to a width of 1 if it is collapsed,
        /// before the new one is expanded.
        /// </summary>
        public void ShowOnHover(DockingContainer container, Point location)
        {
            if (hoverContainer == container)
            {
                if (hoverContainer != null)
                {
                    hoverContainer.Hover(hoverContainer.PointToClient(location));    
                }
                return;
            }

            if (hoverContainer != null)
            {
                // A collapsed container is shrunk back to 1 pixel, undoing the 40-pixel hover
                // width, and its side recomputes its size.
                if (hoverContainer.IsCollapsed)
                {
                    hoverContainer.Width = 1;
                    hoverContainer.DockingSide.UpdateSize();
                }
                hoverContainer.ShowFullPanels();
                hoverContainer.Invalidate();
                hoverContainer.IsHover = false;
                hoverContainer = null;
            }

            if (container != null)
            {
                container.IsHover = true;
                container.Invalidate();

                hoverContainer = container;
                if (container.IsCollapsed)
                {
                    // Collapsed containers widen to 40 pixels while hovered, matching the 40-pixel
                    // margin used by GetContainerAt.
                    container.Width = 40;
                    container.DockingSide.UpdateSize();
                }
                hoverContainer.ShowOnlyPreviews();
                hoverContainer.Hover(hoverContainer.PointToClient(location));
            }
        }

        /// <summary>
        /// Registers the panel with no maximal height.
        /// </summary>
        public DockingWrappedPanel AddPanel(DockablePanel fullPanel, string id, string panelName, Image panelIcon, int optimalFullHeight)
        {
            return AddPanel(fullPanel, id, panelName, panelIcon, optimalFullHeight, null);
        }

        /// <summary>
        /// Records the panel's current height as its minimum, so fullPanel must already have its
        /// designed size. The name goes through the localizer when one was given. The wrapped panel
        /// is only registered here, not placed in any container.
        /// </summary>
        public DockingWrappedPanel AddPanel(DockablePanel fullPanel, string id, string panelName, Image panelIcon, int optimalFullHeight, int? maximalFullHeight)
        {
            fullPanel.MinimalHeight = fullPanel.Height;
            fullPanel.OptimalHeight = optimalFullHeight;
            fullPanel.MaximalHeight = maximalFullHeight;

            var dockingPanel = new DockingWrappedPanel(id, fullPanel);

            if (localizer != null)
            {
                dockingPanel.PanelName = localizer.Get(panelName, add: true);
            }
            else
            {
                dockingPanel.PanelName = panelName;
            }
            dockingPanel.PanelIcon = panelIcon;

            registeredPanels.Add(dockingPanel);

            return dockingPanel;
        }

        /// <summary>
        /// Overload with a compact variant: the compact panel's minimum and optimal heights are
        /// both its current height, and neither panel gets a maximal height here.
        /// </summary>
        public DockingWrappedPanel AddPanel(DockablePanel fullPanel, DockablePanel compactPanel, string id, string panelName, Image panelIcon, int optimalFullHeight)
        {
            fullPanel.MinimalHeight = fullPanel.Height;
            fullPanel.OptimalHeight = optimalFullHeight;

            compactPanel.MinimalHeight = compactPanel.Height;
            compactPanel.OptimalHeight = compactPanel.Height;

            var dockingPanel = new DockingWrappedPanel(id, fullPanel, compactPanel);
            if (localizer != null)
            {
                dockingPanel.PanelName = localizer.Get(panelName, add: true);
            }
            else
            {
                dockingPanel.PanelName = panelName;
            }
            dockingPanel.PanelIcon = panelIcon;

            registeredPanels.Add(dockingPanel);

            return dockingPanel;
        }

        /// <summary>
        /// Call once after sides and panels are placed: containers without places are collapsed,
        /// the others lay themselves out, and each side header that exists creates its buttons.
        /// </summary>
        public void EndInitialization()
        {
            foreach (var side in sides)
            {
                foreach (var container in side.Containers)
                {
                    if (!container.HasAnyPlaces())
                    {
                        container.IsCollapsed = true;
                    }
                    else
                    {
                        container.UpdateLayout();
                    }
                }

                if (side.Header != null)
                {
                    side.Header.InitializeButtons();
                }
            }
        }

        /// <summary>
        /// Check if wrapped panel was added to some container.
        /// </summary>
        /// <param name="panel">Wrapped panel.</param>
        /// <returns>
        /// True if container with given panel is spot; Otherwise false.
        /// </returns>
        public bool WasAdded(DockingWrappedPanel panel)
        {
            if (panel == null)
            {
                return false;
            }

            // Floating forms are searched first, with null guards at each level; each side's
            // containers and auto-hidden panels are searched after that.
            foreach (var floatingForm in registeredFloatingForms)
            {
                if (floatingForm != null &&
                    floatingForm.DockingPlace != null &&
                    floatingForm.DockingPlace.Panels != null &&
                    floatingForm.DockingPlace.Panels.Contains(panel))
                {
                    return true;
                }
            }

            foreach (var side in sides)
            {
                foreach (var container in side.Containers)
                {
                    if (container.HasPanel(panel))
                    {
                        return true;
                    }
                }

                foreach (var autoHidenPanel in side.AutoHiddenPanels)
                {
                    if (panel == autoHidenPanel)
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// If a side can show the panel as auto-hidden, nothing else happens, and a panel with no
        /// Place is ignored. Otherwise the container leaves its maximized state unless this place
        /// is the maximized one, the owning floating form is activated, and the place switches to
        /// the panel before focus and layout.
        /// </summary>
        public void FocusPanel(DockingWrappedPanel panel)
        {
            if (ShowAutoHiddenPanel(panel.ID))
            {
                return;
            }

            if (panel.Place == null)
            {
                return;
            }

            if (panel.Place.PlaceState != DockingPlaceState.Maximized)
            {
                panel.ParentContainer.RestoreMaximized();
            }

            panel.ParentContainer.FocusedPanel = panel;

            foreach (FloatingForm floatingForm in registeredFloatingForms)
            {
                if (floatingForm.DockingPlace.Panels.Contains(panel))
                {
                    floatingForm.Activate();
                }
            }

            panel.Place.SwitchTo(panel);
            panel.Focus();
            panel.ParentContainer.UpdateLayout();
        }

        private bool ShowAutoHiddenPanel(string panelID)
        {
            // Stops at the first side that reports it showed the panel.
            foreach (var side in sides)
            {
                if (side.ShowAutoHiddenPanel(panelID))
                {
                    return true;
                }
            }
            return false;
        }

        public void UpdateHeader()
        {
            // Refreshes the checkmarks in every existing side header, then repaints it.
            foreach (var side in sides)
            {
                if (side.Header != null)
                {
                    side.Header.UpdateCheckedState();
                    side.Header.Invalidate();
                }
            }
        }

        /// <summary>
        /// A registered form that shares any panel with the new one is unregistered first. The loop
        /// stops at that first match, so at most one older form is dropped per call, and that form
        /// is not closed here.
        /// </summary>
        public void RegisterFloatingForm(FloatingForm floatingForm)
        {
            foreach (FloatingForm form in registeredFloatingForms)
            {
                if (form.DockingPlace.Panels.Any(x => floatingForm.DockingPlace.Panels.Contains(x)))
                {
                    UnregisterFloatingForm(form);
                    break;
                }
            }

            RegisteredFloatingForms.Add(floatingForm);
        }

        public void UnregisterFloatingForm(FloatingForm floatingForm)
        {
            // Side headers are refreshed after the removal.
            RegisteredFloatingForms.Remove(floatingForm);
            UpdateHeader();
        }

        /// <summary>
        /// Matches either the full panel or the compact panel by reference; returns null if neither
        /// is registered.
        /// </summary>
        public DockingWrappedPanel GetWrappedPanelOf(DockablePanel panel)
        {
            foreach (var p in registeredPanels)
            {
                if (p.FullPanel == panel)
                {
                    return p;
                }

                if (p.CompactPanel == panel)
                {
                    return p;
                }
            }

            return null;
        }

        /// <summary>
        /// Returns the first registered panel with an equal ID, or null. AddPanel does not reject
        /// duplicate IDs, so a later duplicate is never returned here.
        /// </summary>
        public DockingWrappedPanel GetPanelByID(string panelID)
        {
            foreach (var panel in registeredPanels)
            {
                if (panel.ID == panelID)
                {
                    return panel;
                }
            }

            return null;
        }

        /// <summary>
        /// Returns the first side whose Dock equals dockStyle, or null.
        /// </summary>
        public DockingSide GetSide(DockStyle dockStyle)
        {
            foreach (var side in sides)
            {
                if (side.Dock == dockStyle)
                {
                    return side;
                }
            }

            return null;
        }

        /// <summary>
        /// Iterates over a snapshot, so the loop stays valid even if closing a form changes
        /// registeredFloatingForms. Forms are disposed here, while Reset only closes them; panels
        /// and sides are dropped and the parent form is released.
        /// </summary>
        public void Close()
        {
            foreach (var floatingForm in new List<FloatingForm>(registeredFloatingForms))
            {
                floatingForm.Close();
                floatingForm.Dispose();
            }
            registeredFloatingForms.Clear();
            registeredPanels.Clear();
            sides.Clear();
            ParentForm = null;
        }

        /// <summary>
        /// Closes floating forms and rebuilds each side empty, keeping the registered panels and
        /// sides so panels can be placed again.
        /// </summary>
        public void Reset()
        {
            foreach (var floatingForm in new List<FloatingForm>(registeredFloatingForms))
            {
                floatingForm.Close();
            }
            registeredFloatingForms.Clear();

            foreach (var side in sides)
            {
                side.ClearContainers();
                side.Initialize();
            }
        }

        public void HideFloatingForms()
        {
            foreach (var floatingForm in registeredFloatingForms)
            {
                if (floatingForm.Visible)
                {
                    floatingForm.Visible = false;
                }
            }
        }

        public void ShowFloatingForms()
        {
            foreach (var floatingForm in registeredFloatingForms)
            {
                if (!floatingForm.Visible)
                {
                    floatingForm.Visible = true;
                }
            }
        }

        /// <summary>
        /// Keeps an existing main side if it is expanded. Otherwise the first expanded side in list
        /// order becomes main and all others are cleared; if every side is collapsed, no side stays
        /// main.
        /// </summary>
        public void MarkMainSidebar()
        {
            if (sides.Where(x => !x.IsCollapsed).Any(x => x.IsMain))
            {
                return;
            }

            var marked = false;
            foreach (var side in sides)
            {
                if (!side.IsCollapsed && !marked)
                {
                    side.IsMain = true;
                    marked = true;
                }
                else
                {
                    side.IsMain = false;
                }
            }
        }

        /// <summary>
        /// If any side is expanded, all sides are collapsed and false is returned; otherwise the
        /// main side, or the first side, is expanded and true is returned.
        /// </summary>
        public bool ShowOrHideSideBar()
        {
            if (sides.Where(x => !x.IsCollapsed).Any())
            {
                HideSideBar();
                return false;
            }

            ShowSideBar();
            return true;
        }

        /// <summary>
        /// Expands the main side, or else the first side, which then becomes main.
        /// </summary>
        public void ShowSideBar()
        {
            var main = GetMainSide();
            if (main != null)
            {
                main.IsCollapsed = false;
            }
            else
            {
                var firstSide = sides.FirstOrDefault();
                firstSide.IsCollapsed = false;
                firstSide.IsMain = true;
            }
        }

        public void HideSideBar()
        {
            foreach (var side in sides)
            {
                side.IsCollapsed = true;
            }
        }

        /// <summary>
        /// A panel already shown anywhere is only focused. A new panel is unpinned and inserted at
        /// index 0 in place of every unpinned panel on this side, between BeginLayoutUpdate and
        /// EndLayoutUpdate. Afterwards, a side narrower than 10 pixels or a collapsed side is
        /// expanded to 200 pixels.
        /// </summary>
        public void ShowPanel(DockingSide side, DockingWrappedPanel panel)
        {
            if (panel == null || side == null)
            {
                return;
            }

            if (WasAdded(panel))
            {
                FocusPanel(panel);
            }
            else
            {
                panel.IsPinned = false;

                // Captured before the changes and reassigned afterwards, so the side ends at its
                // normal width.
                var normalWidth = side.NormalWidth;

                side.BeginLayoutUpdate();

                side.RemoveAllUnpinnedPanels();
                side.InsertWrappedPanel(0, panel);
                side.Width = normalWidth;

                side.EndLayoutUpdate();

                FocusPanel(panel);
            }

            if (side.Width < 10 || side.IsCollapsed)
            {
                side.IsCollapsed = false;
                side.Width = 200;
            }

            UpdateHeader();
        }

        public bool ShowOrHidePanel(DockingWrappedPanel panel)
        {
            // Without a main side, collapsed sides are ordered first, so a collapsed side is
            // chosen when one exists. A panel placed anywhere is hidden and false is returned;
            // otherwise it is shown and true is returned.
            var mainSide = GetMainSide();

            if (mainSide == null)
            {
                mainSide = sides.OrderByDescending(x => x.IsCollapsed).FirstOrDefault();
            }

            if (WasAdded(panel))
            {
                HidePanel(panel);
                return false;
            }
            else
            {
                ShowPanel(mainSide, panel);
                return true;
            }
        }

        /// <summary>
        /// An unknown ID reaches ShowPanel as null; the main side is still ensured, but nothing is
        /// placed.
        /// </summary>
        public void ShowPanel(string panelID)
        {
            ShowPanel(GetPanelByID(panelID));
        }

        public bool IsDisplayed(string panelID)
        {
            var panel = GetPanelByID(panelID);
            if (panel == null)
            {
                return false;
            }

            return WasAdded(panel);
        }

        /// <summary>
        /// Makes sure a main side exists through ShowSideBar before placing the panel there; a
        /// panel that is already placed is only focused.
        /// </summary>
        public void ShowPanel(DockingWrappedPanel panel)
        {
            var mainSide = GetMainSide();

            if (mainSide == null)
            {
                ShowSideBar();
                mainSide = GetMainSide();
            }

            if (!WasAdded(panel))
            {
                ShowPanel(mainSide, panel);
            }
            else
            {
                FocusPanel(panel);
            }
        }

        /// <summary>
        /// A floating panel is hidden by closing its whole form; a docked panel is removed from the
        /// side of its container.
        /// </summary>
        public void HidePanel(DockingWrappedPanel panel)
        {
            if (IsPanelOnFloatingForm(panel))
            {
                GetFloatingFormOfPanel(panel).Close();
            }
            else
            {
                panel.Place.ParentContainer.DockingSide.RemoveWrappedPanel(panel);
            }
            UpdateHeader();
        }

        private bool IsPanelOnFloatingForm(DockingWrappedPanel panel)
        {
            foreach (var floatingForm in registeredFloatingForms)
            {
                if (floatingForm.DockingPlace.Panels.Contains(panel))
                {
                    return true;
                }
            }
            return false;
        }

        private FloatingForm GetFloatingFormOfPanel(DockingWrappedPanel panel)
        {
            foreach (var floatingForm in registeredFloatingForms)
            {
                if (floatingForm.DockingPlace.Panels.Contains(panel))
                {
                    return floatingForm;
                }
            }
            return null;
        }

        /// <summary>
        /// Returns the first side flagged IsMain, or null; the flag is not kept unique here, so
        /// list order decides.
        /// </summary>
        public DockingSide GetMainSide()
        {
            return sides.FirstOrDefault(x => x.IsMain);
        }

        public bool ShowOrHidePanel(string panelID)
        {
            return ShowOrHidePanel(GetPanelByID(panelID));
        }

        /// <summary>
        /// UpdatePanelMenu runs first so that the menu exists and its checkmarks are current.
        /// </summary>
        public void ShowPanelMenu(Control control, Point location)
        {
            UpdatePanelMenu();
            panelMenu.Show(control, location);
        }

        public ContextMenuStrip GetPanelMenu()
        {
            UpdatePanelMenu();
            return panelMenu;
        }

        /// <summary>
        /// Rebuilds the menu only when it is absent or its item count differs from the registered
        /// panel count; otherwise the existing items are kept and only their checked state is
        /// recomputed. Each item's Tag holds the panel ID read by the click handler.
        /// </summary>
        private void UpdatePanelMenu()
        {
            if (panelMenu == null || panelMenu.Items.Count != registeredPanels.Count)
            {
                if (panelMenu != null)
                {
                    panelMenu.Dispose();
                }

                panelMenu = new ContextMenuStrip();
                panelMenu.ItemClicked += menu_ItemClicked;
                panelMenu.Renderer = ApplicationDefaults.DefaultToolStripRenderer;

                foreach (var panel in registeredPanels)
                {
                    var menuItem = new ToolStripMenuItem(panel.PanelName, panel.PanelIcon);
                    menuItem.Tag = panel.ID;
                    panelMenu.Items.Add(menuItem);
                }
            }

            foreach (ToolStripMenuItem item in panelMenu.Items)
            {
                // An item is checked when its panel sits in a container, in a side's auto-hidden
                // panels or on a floating form.
                item.Checked = WasAdded(GetPanelByID((string) item.Tag));
            }
        }

        /// <summary>
        /// Shows the panel for the clicked item's ID; a panel that is already placed is only
        /// focused.
        /// </summary>
        private void menu_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            if (e.ClickedItem != null && e.ClickedItem.Tag is string)
            {
                ShowPanel((string) e.ClickedItem.Tag);
            }
        }

        /// <summary>
        /// Overwrites the static texts from the DockingManager/Control localizer. The keys come
        /// from the field names through nameof, so renaming a field changes its key.
        /// </summary>
        public void ApplyLocalization()
        {
            var specializedLocalizer = Localizer.Instance.GetSpecializedLocalizer("DockingManager", "Control");
            Panels = specializedLocalizer.Get(nameof(Panels), true);
            AutoSize = specializedLocalizer.Get(nameof(AutoSize), true);
            Maximize = specializedLocalizer.Get(nameof(Maximize), true);
            Minimize = specializedLocalizer.Get(nameof(Minimize), true);
            CloseAll = specializedLocalizer.Get(nameof(CloseAll), true);
            CloseAllButThis = specializedLocalizer.Get(nameof(CloseAllButThis), true);
            EmptySideText = specializedLocalizer.Get(nameof(EmptySideText), add: true);
            CloseHelpText = specializedLocalizer.Get(nameof(CloseHelpText), add: true);
            PinHelpText = specializedLocalizer.Get(nameof(PinHelpText), add: true);
            UnpinHelpText = specializedLocalizer.Get(nameof(UnpinHelpText), add: true);
        }
    }
}
