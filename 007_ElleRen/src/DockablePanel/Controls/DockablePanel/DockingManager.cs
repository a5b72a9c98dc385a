/*
 * Coordinates docking for one main form. It holds the docking sides, the registered wrapped panels
 * and the floating forms, and routes showing, hiding, focusing and drag-hover feedback through
 * them. Panels are wrapped and registered with AddPanel, and sides are attached with AddSide or
 * AddMainSide. EndInitialization then collapses containers that hold no places and builds the
 * header buttons. Showing a panel first checks WasAdded across floating forms, containers and
 * auto-hidden lists, then either focuses the existing place or inserts the panel into a side. The
 * panel menu is built from the registered panels, and its clicks feed back into ShowPanel by ID.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GarreTix.Controls.BetterToolbars.Menu;
using GarreTix.Controls.BetterToolbars.Model;
using GarreTix.Common.Gui.Rendering;
using GarreTix.Common.Gui.Utils;
using GarreTix.Common.Utils;
using ElleRen.Svg;
using ElleRen.Properties;
using GarreTix.Controls;
using GarreTix.Localization;

namespace DockablePanel.Controls.DockablePanel
{
    public class DockingManager : IDisposable
    {
        /// <summary>
        /// Unscaled header height; GetPanelHeaderHeight scales it for a given control, so drawing
        /// code should use that rather than this raw value.
        /// </summary>
        private int basicPanelHeaderHeight = 20;
        /// <summary>
        /// Sides in registration order. GetMainSide, ShowSideBar and MarkMainSidebar all take the
        /// first match, so this order decides which side wins.
        /// </summary>
        private List<DockingSide> sides = new List<DockingSide>();
        /// <summary>
        /// Every wrapped panel created by AddPanel, whether docked or not. The panel menu gets one
        /// item per entry, and lookups by ID or by inner panel scan it in order.
        /// </summary>
        private List<DockingWrappedPanel> registeredPanels = new List<DockingWrappedPanel>();

        /// <summary>
        /// Floating windows that currently hold panels. RegisterFloatingForm drops the first older
        /// form that shares any panel with a newly registered one.
        /// </summary>
        private List<FloatingForm> registeredFloatingForms = new List<FloatingForm>();

        private bool autoSizing = true;
        /// <summary>
        /// Created lazily by UpdatePanelMenu and reused afterwards; null until the menu is first
        /// requested.
        /// </summary>
        private BetterContextMenu panelMenu;
        /// <summary>
        /// The place currently being dragged; this class only stores it for outside code.
        /// </summary>
        private DockingPlace draggedItem;

        /// <summary>
        /// No validation; a new value takes effect on the next GetPanelHeaderHeight call.
        /// </summary>
        public int BasicPanelHeaderHeight
        {
            get { return basicPanelHeaderHeight; }
            set { basicPanelHeaderHeight = value; }
        }

        /// <summary>
        /// Container currently showing drop previews during a drag. Only ShowOnHover assigns it,
        /// and it restores the previous container before switching.
        /// </summary>
        private DockingContainer hoverContainer;

        /// <summary>
        /// Optional. When set, AddPanel translates panel names through it; it stays null with the
        /// one-argument constructor.
        /// </summary>
        private SpecializedLocalizer localizer;

        /// <summary>
        /// ShowPanel suspends drawing on this form; Close sets it to null.
        /// </summary>
        public Form ParentForm { get; set; }

        public DockingPlace DraggedItem
        {
            get { return draggedItem; }
            set { draggedItem = value; }
        }

        public DockingContainer HoverContainer
        {
            get
            {
                return hoverContainer;
            }
        }

        /// <summary>
        /// Replacing the list bypasses AddSide, so the new sides get no manager reference and no
        /// Initialize call.
        /// </summary>
        public List<DockingSide> Sides
        {
            get
            {
                return sides;
            }

            set
            {
                sides = value;
            }
        }

        /// <summary>
        /// Replacing this list also replaces what the panel menu and the ID and inner-panel lookups
        /// see.
        /// </summary>
        public List<DockingWrappedPanel> RegisteredPanels
        {
            get
            {
                return registeredPanels;
            }

            set
            {
                registeredPanels = value;
            }
        }

        public List<FloatingForm> RegisteredFloatingForms
        {
            get
            {
                return registeredFloatingForms;
            }

            set
            {
                registeredFloatingForms = value;
            }
        }

        public bool AutoSizing
        {
            get
            {
                return autoSizing;
            }

            set
            {
                autoSizing = value;
            }
        }
        private bool sidebarSwitchVisible = true;

        /// <summary>
        /// A new value makes every side refresh its header; assigning the current value does
        /// nothing.
        /// </summary>
        public bool SidebarSwitchVisible
        {
            get { return sidebarSwitchVisible; }
            set { 
                if (sidebarSwitchVisible != value)
                {
                    sidebarSwitchVisible = value;
                    foreach (DockingSide side in sides)
                        side.RefreshHeader();
                }
            }
        }

        /// <summary>
        /// Refreshes the static localized texts on every construction; because ApplyLocalization is
        /// static, all instances share the result.
        /// </summary>
        public DockingManager(Form mainParentForm)
        {
            this.ParentForm = mainParentForm;
            ApplyLocalization();
        }

        /// <summary>
        /// Runs the other constructor first, so the static texts are already localized before the
        /// panel-name localizer is stored.
        /// </summary>
        public DockingManager(Form mainParentForm, SpecializedLocalizer localizer)
            : this(mainParentForm)
        {
            this.localizer = localizer;
        }

        /// <summary>
        /// Flattens the containers of all sides into a new list, in side order; changing the
        /// returned list does not change the sides.
        /// </summary>
        public List<DockingContainer> GetContainers()
        {
            List<DockingContainer> containers = new List<DockingContainer>();

            foreach (DockingSide side in sides)
            {
                containers.AddRange(side.Containers);
            }

            return containers;
        }

        /// <summary>
        /// Finds the drop target for a drag in three passes, and the first match wins. The first
        /// pass checks collapsed containers, with their screen bounds widened by 40 pixels on each
        /// side. The second checks expanded containers that contain the cursor. The third checks
        /// expanded containers whose bounds overlap the dragged panel. For example, a collapsed
        /// container 1 pixel wide at screen x=100 becomes x=60 with width 81, so it catches the
        /// cursor anywhere from x=60 to x=140. Returns null when nothing matches.
        /// </summary>
        public DockingContainer GetContainerAt(Point location, Rectangle draggedPanelBounds)
        {
            List<DockingContainer> containers = GetContainers();

            foreach (DockingContainer container in containers.Where(x => x.IsCollapsed))
            {
                Rectangle containerBounds = container.RectangleToScreen(container.ClientRectangle);
                containerBounds.Inflate(40, 0);

                if (containerBounds.Contains(location))
                {
                    return container;

                }
            }

            foreach (DockingContainer container in containers.Where(x => !x.IsCollapsed))
            {
                Rectangle containerBounds = container.RectangleToScreen(container.ClientRectangle);

                if (containerBounds.Contains(location))
                {
                    return container;

                }
            }

            // Both cursor tests failed, so fall back to overlap with the dragged panel's screen
            // bounds; collapsed containers are not considered in this pass.
            foreach (DockingContainer container in containers.Where(x => !x.IsCollapsed))
            {
                Rectangle containerBounds = container.RectangleToScreen(container.ClientRectangle);

                if (containerBounds.IntersectsWith(draggedPanelBounds))
                {
                    return container;

                }
            }

            return null;
        }

        /// <summary>
        /// IsMain is set after AddSide, so the side's Initialize runs while the side is not yet
        /// marked main.
        /// </summary>
        public void AddMainSide(DockingSide dockingSide)
        {
            AddSide(dockingSide);
            dockingSide.IsMain = true;
        }
		
        /// <summary>
        /// Initialize runs with the manager already assigned and the side already in Sides.
        /// </summary>
        public void AddSide(DockingSide dockingSide)
        {
            dockingSide.DockingManager = this;
            sides.Add(dockingSide);
            dockingSide.Initialize();
        }

        /// <summary>
        /// Detaches the side from the manager and the list only; its containers and their panels
        /// are left as they are and stay registered.
        /// </summary>
        public void RemoveSide(DockingSide dockingSide)
        {
            dockingSide.DockingManager = null;
            sides.Remove(dockingSide);
        }

        /// <summary>
        /// Moves drag-hover feedback to another container. If the container is the same as before,
        /// only the cursor is forwarded to Hover, in client coordinates. Otherwise the old
        /// container shrinks back to 1 pixel if collapsed, shows its full panels again and loses
        /// hover. The new container gets hover, widens to 40 pixels if collapsed, and switches to
        /// previews. Passing null just clears the hover state.
        /// </summary>
        public void ShowOnHover(DockingContainer container, Point location)
        {
            if (hoverContainer == container)
            {
                if (hoverContainer != null)
                    hoverContainer.Hover(hoverContainer.PointToClient(location));
                
                return;
            }

            if (hoverContainer != null)
            {
                if (hoverContainer.IsCollapsed)
                {
                    hoverContainer.Width = 1;
                    // After each width change of a collapsed container, here and below, the side
                    // is told to recompute its size.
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
                    container.Width = 40;
                    container.DockingSide.UpdateSize();
                }

                hoverContainer.ShowOnlyPreviews();
                hoverContainer.Hover(hoverContainer.PointToClient(location));
            }
        }

        /// <summary>
        /// Full-panel-only form with no maximal height; it passes null for maximalFullHeight.
        /// </summary>
        public DockingWrappedPanel AddPanel(DockablePanel fullPanel,
                                            string id,
                                            string panelName,
                                            AnyImage panelIcon,
                                            int optimalFullHeight)
        {
            return AddPanel(fullPanel, id, panelName, panelIcon, optimalFullHeight, null);
        }

        /// <summary>
        /// Wraps and registers a panel without docking it. The panel's current Height becomes its
        /// minimal height, so size the panel before calling. The returned wrapper still has to be
        /// placed on a side or shown through ShowPanel. Two calls with the same ID add two entries,
        /// and GetPanelByID then returns the first one.
        /// </summary>
        public DockingWrappedPanel AddPanel(DockablePanel fullPanel,
                                            string id,
                                            string panelName,
                                            AnyImage panelIcon,
                                            int optimalFullHeight,
                                            int? maximalFullHeight)
        {
            fullPanel.MinimalHeight = fullPanel.Height;
            fullPanel.OptimalHeight = optimalFullHeight;
            fullPanel.MaximalHeight = maximalFullHeight;
            DockingWrappedPanel wrappedPanel = new DockingWrappedPanel(id,
                                                                       fullPanel);
            // The given name is the key passed to the localizer; without a localizer, the raw name
            // is displayed.
            if (localizer != null)
                wrappedPanel.PanelName = localizer.Get(panelName, true);
            else
                wrappedPanel.PanelName = panelName;
            wrappedPanel.PanelIcon = panelIcon;
            registeredPanels.Add(wrappedPanel);

            return wrappedPanel;
        }

        /// <summary>
        /// Variant with a compact panel as well. The compact panel's current height becomes both
        /// its minimal and its optimal height, and no maximal height is set on either panel.
        /// </summary>
        public DockingWrappedPanel AddPanel(DockablePanel fullPanel,
                                            DockablePanel compactPanel,
                                            string id,
                                            string panelName,
                                            AnyImage panelIcon,
                                            int optimalFullHeight)
        {
            fullPanel.MinimalHeight = fullPanel.Height;
            fullPanel.OptimalHeight = optimalFullHeight;
            compactPanel.MinimalHeight = compactPanel.Height;
            compactPanel.OptimalHeight = compactPanel.Height;
            DockingWrappedPanel wrappedPanel = new DockingWrappedPanel(id,
                                                                       fullPanel,
                                                                       compactPanel);
            if (localizer != null)
                wrappedPanel.PanelName = localizer.Get(panelName, true);
            else
                wrappedPanel.PanelName = panelName;
            wrappedPanel.PanelIcon = panelIcon;
            registeredPanels.Add(wrappedPanel);

            return wrappedPanel;
        }

        /// <summary>
        /// Containers without places are collapsed and the rest are laid out; then header buttons
        /// are built for each side that has a header. The initial panels therefore need to be
        /// placed before this runs, or their containers end up collapsed.
        /// </summary>
        public void EndInitialization()
        {
            foreach (DockingSide side in sides)
            {
                foreach (DockingContainer container in side.Containers)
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
        /// A panel counts as displayed if it is on a registered floating form, in any container of
        /// any side, or in a side's auto-hidden list. A registered panel that was never placed
        /// returns false, and so does null.
        /// </summary>
        public bool WasAdded(DockingWrappedPanel panel)
        {
            if (panel == null)
                return false;
            foreach (FloatingForm floating in registeredFloatingForms)
            {
                if (floating != null && floating.DockingPlace != null && floating.DockingPlace.Panels != null
                    && floating.DockingPlace.Panels.Contains(panel))
                    return true;
            }

            foreach (DockingSide side in sides)
            {
                foreach (DockingContainer container in side.Containers)
                {
                    if (container.HasPanel(panel))
                    {
                        return true;
                    }
                }

                foreach (DockingWrappedPanel hiddenPanel in side.AutoHiddenPanels)
                {
                    if (panel == hiddenPanel)
                        return true;
                }
            }
            return false;
        }

        /// <summary>
        /// An auto-hidden panel is simply shown by its side, and nothing else happens; a panel with
        /// no place is left alone. Otherwise the container is restored from maximized when this
        /// panel's place is not the maximized one. The panel then becomes the focused panel, any
        /// floating form holding it is activated, and the place switches to it before focus and
        /// layout are refreshed.
        /// </summary>
        public void FocusPanel(DockingWrappedPanel panel)
        {
            if (ShowAutoHiddenPanel(panel.ID))
                return;

            if (panel.Place == null)
                return;

            if (panel.Place.PlaceState != DockingPlaceState.Maximized)
            {
                panel.ParentContainer.RestoreMaximized();
            }

            panel.ParentContainer.FocusedPanel = panel;
            foreach (FloatingForm floating in registeredFloatingForms)
            {
                if (floating.DockingPlace.Panels.Contains(panel))
                {
                    floating.Activate();
                }
            }
            panel.Place.SwitchTo(panel);
            panel.Focus();
            panel.ParentContainer.UpdateLayout();
        }

        /// <summary>
        /// Stops at the first side that reports it showed the panel with this ID.
        /// </summary>
        private bool ShowAutoHiddenPanel(string panelID)
        {
            foreach (DockingSide side in sides)
            {
                if (side.ShowAutoHiddenPanel(panelID))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Refreshes checked states and repaints every side header. It runs after show, hide and
        /// floating-form unregistration so the header toggles match what is displayed.
        /// </summary>
        public void UpdateHeader()
        {
            foreach (DockingSide side in sides)
            {
                if (side.Header != null)
                {
                    side.Header.UpdateCheckedState();
                    side.Header.Invalidate();
                }
            }
        }

        /// <summary>
        /// If an existing form shares any panel with the new one, that form is unregistered before
        /// the new one is added. Only the first such form is removed, because of the break.
        /// Unregistering changes the list being enumerated, and breaking right away avoids the
        /// exception that the next loop step would throw. The old form is removed from the list but
        /// is not closed here.
        /// </summary>
        public void RegisterFloatingForm(FloatingForm floatingForm)
        {
            foreach (FloatingForm alreadyRegisteredFloatingForm in registeredFloatingForms)
            {
                if (alreadyRegisteredFloatingForm.DockingPlace.Panels.Any(x => floatingForm.DockingPlace.Panels.Contains(x)))
                {
                    UnregisterFloatingForm(alreadyRegisteredFloatingForm);
                    break;
                }
            }
            this.RegisteredFloatingForms.Add(floatingForm);
        }

        /// <summary>
        /// Removes the form from the list and refreshes the headers; the form itself is neither
        /// closed nor disposed.
        /// </summary>
        public void UnregisterFloatingForm(FloatingForm floatingForm)
        {
            this.RegisteredFloatingForms.Remove(floatingForm);
            this.UpdateHeader();
        }

        /// <summary>
        /// Matches either the full or the compact inner panel; the first registered wrapper that
        /// matches wins.
        /// </summary>
        public DockingWrappedPanel GetWrappedPanelOf(DockablePanel panel)
        {
            foreach (DockingWrappedPanel wrappedPanel in registeredPanels)
            {
                if (wrappedPanel.FullPanel == panel)
                    return wrappedPanel ;
                if (wrappedPanel.CompactPanel == panel)
                    return wrappedPanel;
            }

            return null;
        }

        /// <summary>
        /// Linear search by exact, case-sensitive ID; returns null for an unknown ID.
        /// </summary>
        public DockingWrappedPanel GetPanelByID(string panelID)
        {
            foreach (DockingWrappedPanel wrappedPanel in registeredPanels)
            {
                if (wrappedPanel.ID == panelID)
                    return wrappedPanel;
            }

            return null;
        }

        /// <summary>
        /// First side docked with the given style, or null.
        /// </summary>
        public DockingSide GetSide(DockStyle dockStyle)
        {
            foreach (DockingSide side in sides)
            {
                if (side.Dock == dockStyle)
                    return side;
            }

            return null;
        }

        /// <summary>
        /// The loop runs over a copy, so it stays valid even if closing a form changes the
        /// registered list. Afterwards all three lists are emptied; sides are only removed from the
        /// list, not disposed.
        /// </summary>
        public void Close()
        {
            List<FloatingForm> registeredFloatingFormsCopy = new List<FloatingForm>(this.registeredFloatingForms);

            foreach (FloatingForm floatingForm in registeredFloatingFormsCopy)
            {
                floatingForm.Close();
                floatingForm.Dispose();
            }

            foreach (DockingWrappedPanel wrappedPanel in registeredPanels)
            {
                wrappedPanel.Dispose();
            }

            registeredFloatingForms.Clear();
            registeredPanels.Clear();
            sides.Clear();

            this.ParentForm = null;
        }

        /// <summary>
        /// Floating forms are closed but not disposed, then each side is emptied and initialized
        /// again. Registered panels stay in the list, so they can be shown again later.
        /// </summary>
        public void Reset()
        {
            List<FloatingForm> registeredFloatingFormsCopy = new List<FloatingForm>(this.registeredFloatingForms);

            foreach (FloatingForm floatingForm in registeredFloatingFormsCopy)
            {
                floatingForm.Close();
            }
            registeredFloatingForms.Clear();

            foreach (DockingSide side in this.sides)
            {
                side.ClearContainers();
                side.Initialize();
            }
        }

        /// <summary>
        /// Only forms whose visibility differs are touched, and registrations are left unchanged;
        /// the same holds in ShowFloatingForms.
        /// </summary>
        public void HideFloatingForms()
        {
            foreach (FloatingForm floatingForm in registeredFloatingForms)
            {
                if (floatingForm.Visible)
                    floatingForm.Visible = false;
            }
        }

        public void ShowFloatingForms()
        {
            foreach (FloatingForm floatingForm in registeredFloatingForms)
            {
                if (!floatingForm.Visible)
                    floatingForm.Visible = true;
            }
        }

        /// <summary>
        /// Keeps the current main side if it is expanded. Otherwise the first expanded side in list
        /// order becomes main and every other side loses the flag. If all sides are collapsed, no
        /// side stays main.
        /// </summary>
        public void MarkMainSidebar()
        {
            if (sides.Where(x => !x.IsCollapsed).Any(x=>x.IsMain))
                return;

            bool haveMain = false;
            foreach (DockingSide side in sides)
            {
                if (!side.IsCollapsed && !haveMain)
                {
                    side.IsMain = true;
                    haveMain = true;
                }
                else
                {
                    side.IsMain = false;
                }
            }
        }

        //Returns true if it's visible now, and false if hidden now.
        public bool ShowOrHideSideBar()
        {
            // Any expanded side counts as visible, so the toggle collapses every side. Only when
            // all sides are collapsed does it expand the main one.
            if (sides.Where(x => !x.IsCollapsed).Any())
            {
                HideSideBar();
                return false;
            }
            else
            {
                ShowSideBar();
                return true;
            }
        }

        /// <summary>
        /// Expands the main side. If no side is main, the first side is expanded and made main,
        /// which expects at least one side to exist.
        /// </summary>
        public void ShowSideBar()
        {
            DockingSide side = GetMainSide();
            if (side != null)
            {
                side.IsCollapsed = false;
            }
            else
            {
                side = sides.FirstOrDefault();
                side.IsCollapsed = false;
                side.IsMain = true;
            }
        }

        /// <summary>
        /// Collapses every side; the main flag is left unchanged.
        /// </summary>
        public void HideSideBar()
        {
            foreach (DockingSide side in sides)
            {
                side.IsCollapsed = true;
            }
        }

        /// <summary>
        /// Shows a panel on the given side while drawing of the parent form is suspended (except on
        /// Mono), and drawing is resumed in finally even if a step throws. A panel that is already
        /// displayed is only focused. Otherwise the side's unpinned panels are removed, and this
        /// panel is inserted unpinned at index 0, so an earlier unpinned panel is replaced.
        /// Afterwards a side narrower than 10 pixels, or collapsed, is expanded to 200 pixels.
        /// </summary>
        public void ShowPanel(DockingSide side, DockingWrappedPanel panel)
        {
            if ((panel == null) || (side == null))
                return;
            try
            {
                if (!Framework.IsRunningOnMono())
                    DrawingControlHelper.SuspendDrawing(ParentForm);

                if (WasAdded(panel))
                {
                    FocusPanel(panel);
                }
                else
                {

                    panel.IsPinned = false;

                    // The width is captured before the rebuild and applied again afterwards, so
                    // replacing panels does not change the side's size.
                    int width = side.NormalWidth;

                    side.BeginLayoutUpdate();
                    side.RemoveAllUnpinnedPanels(false);
                    side.InsertWrappedPanel(0, panel);
                    side.UpdateContainers();
                    side.UpdateTheme();
                    side.Width = width;
                    side.EndLayoutUpdate(false);
                    FocusPanel(panel);
                }

                if ((side.Width < 10) || (side.IsCollapsed))
                {
                    side.IsCollapsed = false;
                    side.Width = 200;
                }

                UpdateHeader();
            }
            finally
            {
                if (!Framework.IsRunningOnMono())
                    DrawingControlHelper.ResumeDrawing(ParentForm);
            }

            // Invalidate(true) also repaints child controls; it runs after drawing has been
            // resumed.
            side.Invalidate(true);
        }

        //Returns true if with this call we made it visible.
        public bool ShowOrHidePanel(DockingWrappedPanel panel)
        {
            // Uses the main side, or otherwise the sides ordered collapsed-first. The panel is
            // hidden only when it is displayed and that side is wider than 10 pixels. A displayed
            // panel on a side 10 pixels wide or less is shown again rather than hidden.
            DockingSide side = GetMainSide();

            if (side == null)
            {
                side = sides.OrderByDescending(x => x.IsCollapsed).FirstOrDefault();
            }

            if (WasAdded(panel) && side.Width > 10)
            {
                HidePanel(panel);
                return false;
            }
            else
            {
                ShowPanel(side, panel);
                return true;
            }
        }

        /// <summary>
        /// An unknown ID passes null on: the side bar may still be expanded if no side is main, but
        /// nothing is inserted.
        /// </summary>
        public void ShowPanel(string panelID)
        {
            ShowPanel(GetPanelByID(panelID));
        }

        /// <summary>
        /// False for an unknown ID; otherwise the same test as WasAdded.
        /// </summary>
        public bool IsDisplayed(string panelID)
        {
            DockingWrappedPanel item = GetPanelByID(panelID);
            if (item == null)
                return false;
            return WasAdded(item);
        }

        /// <summary>
        /// When no side is main, the side bar is expanded first, which marks the first side main if
        /// needed.
        /// </summary>
        public void ShowPanel(DockingWrappedPanel panel)
        {
            DockingSide side = GetMainSide();

            if (side == null)
            {
                ShowSideBar();
                side = GetMainSide();
            }

            if (!WasAdded(panel))
            {
                this.ShowPanel(side, panel);
            }
            else
            {
                FocusPanel(panel);
            }
        }

        /// <summary>
        /// A floating panel is hidden by closing its whole form, which also closes any other panels
        /// on that form. A docked panel is removed from its side; the null-conditional chain makes
        /// this do nothing for a panel without a place.
        /// </summary>
        public void HidePanel(DockingWrappedPanel panel)
        {
            if (panel == null)
                return;

            if (IsPanelOnFloatingForm(panel))
            {
                FloatingForm thisFloatingForm =GetFloatingFormOfPanel(panel);
                thisFloatingForm.Close();
            }
            else
            {
                panel?.Place?.ParentContainer?.DockingSide?.RemoveWrappedPanel(panel, true);
            }

            UpdateHeader();
        }


        private bool IsPanelOnFloatingForm(DockingWrappedPanel panel)
        {
            foreach (FloatingForm floatingForm in registeredFloatingForms)
            {
                if (floatingForm.DockingPlace.Panels.Contains(panel))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Returns the first form that holds the panel, or null when the panel is docked or not
        /// displayed.
        /// </summary>
        private FloatingForm GetFloatingFormOfPanel(DockingWrappedPanel panel)
        {
            foreach (FloatingForm floatingForm in registeredFloatingForms)
            {
                if (floatingForm.DockingPlace.Panels.Contains(panel))
                {
                    return floatingForm;
                }
            }

            return null;
        }

        /// <summary>
        /// First side flagged main; AddMainSide, ShowSideBar and MarkMainSidebar set this flag.
        /// </summary>
        public DockingSide GetMainSide()
        {
            return sides.FirstOrDefault(x=>x.IsMain);
        }

        public bool ShowOrHidePanel(string panelID)
        {
            return ShowOrHidePanel(GetPanelByID(panelID));
        }

        /// <summary>
        /// Refreshes the menu first, then shows it at the control's default position, or at the
        /// given point opening toward the top right.
        /// </summary>
        public void ShowPanelMenu(Control control, Point? location = null)
        {
            UpdatePanelMenu();
            if (location == null)
                panelMenu.ShowMenu(control);
            else
                panelMenu.ShowMenu(control, location.Value, true, MenuDirection.TopRight);
        }

        public BetterContextMenu GetPanelMenu()
        {
            UpdatePanelMenu();
            return panelMenu;
        }

        /// <summary>
        /// Items are rebuilt only when the menu is new or its item count differs from the number of
        /// registered panels. For example, 5 panels with 5 items means no rebuild, while a sixth
        /// panel clears the menu and rebuilds it with six items. Check marks are refreshed on every
        /// call by looking up each item's ID and testing WasAdded. The click handler is attached
        /// only when the menu is created, so rebuilding does not add it twice.
        /// </summary>
        private void UpdatePanelMenu()
        {
            if (panelMenu == null || panelMenu.Menu.Items.Count != registeredPanels.Count)
            {
                if (panelMenu == null)
                {
                    panelMenu = new BetterContextMenu();
                    panelMenu.MenuItemClicked += Menu_ItemClicked;
                    panelMenu.Renderer = ApplicationDefaults.DefaultBetterToolbarRenderer;
                }
                else
                {
                    panelMenu.ClearItems();
                }
                foreach (DockingWrappedPanel panel in registeredPanels)
                {
                    // Icon style follows the outline-ribbon setting as read at rebuild time.
                    AnyImage panelIcon = panel.GetEffectiveIcon(Settings.Default.UseOutlineRibbonIcons);
                    // The panel ID stored in Tag is how clicks and the check-mark refresh find the
                    // panel again.
                    Item item = new Item(panel.PanelName,
                                         panelIcon)
                                    {
                                        Tag = panel.ID
                                    };
                    panelMenu.AddItem(item);
                }
            }
            foreach (Item item in panelMenu.Menu.Items)
            {
                item.Checked = WasAdded(GetPanelByID(((string)item.Tag)));
            }
        }

        /// <summary>
        /// Ignores items without a string tag; otherwise shows or focuses the panel with that ID.
        /// </summary>
        private void Menu_ItemClicked(object sender, ItemEventArgs e)
        {
            string panelID = e.Item?.Tag as string;
            if (panelID != null)
            {
                ShowPanel(panelID);
            }
        }

        #region Localization properties
        /// <summary>
        /// Defaults used until ApplyLocalization replaces them; these fields are static, so every
        /// manager shares them.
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
        #endregion

        /// <summary>
        /// Overwrites every static text from the DockingManager/Control localizer section, using
        /// each field's own name as the key.
        /// </summary>
        public static void ApplyLocalization()
        {
            SpecializedLocalizer localizer = Localizer.Instance.GetSpecializedLocalizer("DockingManager", "Control");

            Panels = localizer.Get($"Panels", true);
            AutoSize = localizer.Get($"AutoSize", true);
            Maximize = localizer.Get($"Maximize", true);
            Minimize = localizer.Get($"Minimize", true);
            CloseAll = localizer.Get($"CloseAll", true);
            CloseAllButThis = localizer.Get($"CloseAllButThis", true);
            EmptySideText = localizer.Get($"EmptySideText", true);
            CloseHelpText = localizer.Get($"CloseHelpText", true);
            PinHelpText = localizer.Get($"PinHelpText", true);
            UnpinHelpText = localizer.Get($"UnpinHelpText", true);
        }

        /// <summary>
        /// Disposal just runs Close.
        /// </summary>
        public void Dispose()
        {
            Close();
        }

        /// <summary>
        /// Scales the header height for the given control's display scaling; use this rather than
        /// BasicPanelHeaderHeight when laying out or drawing.
        /// </summary>
        public int GetPanelHeaderHeight(Control scalingContext)
        {
            return ApplicationRenderer.Scale(basicPanelHeaderHeight, scalingContext);
        }
    }
}
