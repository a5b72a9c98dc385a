/*
 * Keeps an ordered list of docking places, gives each one its bounds in Calculate, paints them and
 * turns mouse input into changes of state. A click on a switch button changes the active panel,
 * and the title buttons maximise, auto-hide or hide a panel. A press on a title that moves past
 * the system drag size starts a drag into a new floating form. InsertPlace and RemovePlace set
 * each place's parent container and move its controls; callers then refresh the shares and bounds.
 * The hover place and target set by Hover drive both the shading in OnPaint and the position
 * chosen in DropItemToHoverPlace.
 */
using ElleRen.Controls.DockablePanel;
using GarreTix.Common.Gui.Rendering;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace DockablePanel.Controls.DockablePanel
{
    /// <summary>
    /// One column of docking places on a docking side, in a floating form or in an auto-hidden
    /// strip: the places are stacked from top to bottom by their relative heights, each draws its
    /// title and switch buttons, and the active panel's control is laid into the place's panel area.
    /// A place is dragged out by its title into a floating form and dropped back onto the hovered
    /// place (before it, into its group or after it).
    /// </summary>
    public class DockingContainer : UserControl
    {
        /// <summary>
        /// The order of the list is the order of the places from top to bottom.
        /// </summary>
        private readonly List<DockingPlace> places = new List<DockingPlace>();
        /// <summary>
        /// Set by Hover and read by OnPaint and DropItemToHoverPlace; a drop and ShowFullPanels
        /// clear the place again.
        /// </summary>
        private DockingPlace? hoverPlace;
        private DragTargetType hoverTarget;
        /// <summary>
        /// Set when the left button goes down on a title, and cleared on mouse up or when the drag
        /// starts. pressedLocation is the point the drag threshold is measured from.
        /// </summary>
        private DockingPlace? pressedPlace;
        private Point pressedLocation;

        public DockingContainer()
        {
            DoubleBuffered = true;
            ResizeRedraw = true;
            // The colours are read from the renderer once, here in the constructor.
            BackColor = ApplicationRenderer.BasicStyle.PanelBackgroundColor;
            ForeColor = ApplicationRenderer.BasicStyle.PanelForeColor;
        }

        /// <summary>
        /// This is the live list: places added through it skip InsertPlace, so they get no parent
        /// container and none of their controls.
        /// </summary>
        public List<DockingPlace> Places => places;

        public DockingSide? DockingSide { get; set; }

        public FloatingForm? FloatingForm { get; set; }

        /// <summary>
        /// A docked container takes the manager from its side, and a floating one takes it from its
        /// form. The result is null when the container has neither.
        /// </summary>
        public DockingManager? DockingManager => DockingSide != null ? DockingSide.DockingManager : FloatingForm?.DockingManager;

        public ContainerMode ContainerMode { get; set; }

        /// <summary>The share of the side's width that this container takes.</summary>
        public double RelativeSize { get; set; }

        public bool IsCollapsed { get; set; }

        public bool IsHover { get; set; }

        public DockingWrappedPanel? FocusedPanel
        {
            // Only each place's active panel is checked; the first one that contains the focus is
            // returned.
            get => places.Select(x => x.ActivePanel).FirstOrDefault(x => x != null && x.Panel.ContainsFocus);
            set => value?.Panel.Focus();
        }

        public void AddPlace(DockingPlace place) => InsertPlace(places.Count, place);

        /// <summary>
        /// The index is clamped, so with 2 places an index of -3 becomes 0 and an index of 10
        /// becomes 2. Bounds are not recalculated here; the public callers do that afterwards.
        /// </summary>
        private void InsertPlace(int index, DockingPlace place)
        {
            place.ParentContainer = this;
            places.Insert(Math.Max(0, Math.Min(index, places.Count)), place);
            if (place.ActivePanel != null)
                place.AddControlsTo(this);
            IsCollapsed = false;
        }

        public void RemovePlace(DockingPlace place, bool updateDockingSide)
        {
            // A place that is not in this container is ignored.
            if (!places.Remove(place))
                return;
            place.RemoveControlsFrom(this);
            place.ParentContainer = null!;
            place.Bounds = Rectangle.Empty;
            // A docked container left without places becomes a free, collapsed slot of its side.
            if (places.Count == 0 && FloatingForm == null && ContainerMode == ContainerMode.Docked)
            {
                IsCollapsed = true;
                Width = 0;
            }
            // The side is held here: UpdateContainers may remove this emptied container from it.
            if (updateDockingSide && DockingSide is { } side)
            {
                // Passing false lets a caller that makes several changes update the side only once
                // at the end.
                side.UpdateContainers();
                side.UpdateSize();
            }
            UpdateLayout();
        }

        public bool HasAnyPlaces() => places.Count > 0;

        /// <summary>
        /// Every panel of every place counts, not just the active ones.
        /// </summary>
        public bool HasPanel(DockingWrappedPanel panel) => places.Any(x => x.Panels.Contains(panel));

        public bool ContainsPanel(DockingWrappedPanel panel) => HasPanel(panel);

        public List<DockingWrappedPanel> GetAllPanels() => places.SelectMany(x => x.Panels).ToList();

        public void AddWrappedPanel(DockingWrappedPanel panel) => InsertWrappedPanel(places.Count, panel);

        public void InsertWrappedPanel(int index, DockingWrappedPanel panel)
        {
            InsertPlace(index, new DockingPlace(panel));
            // The shares are taken from the current heights before the new place has any, and then
            // the layout is redone.
            ReculculateRelativeHeight();
            UpdateLayout();
        }

        public bool RemoveWrappedPanel(DockingWrappedPanel panel, bool updateDockingSide)
        {
            DockingPlace? place = places.FirstOrDefault(x => x.Panels.Contains(panel));
            // Returns false both when no place holds the panel and when the place refuses to
            // remove it; the layout is redone only on success.
            if (place == null || !place.RemovePanel(panel, true, true, updateDockingSide))
                return false;
            UpdateLayout();
            return true;
        }

        /// <summary>
        /// Shares the height among the places by their current heights, or equally when they have
        /// none yet.
        /// </summary>
        public void ReculculateRelativeHeight()
        {
            if (places.Count == 0)
                return;
            // For example, heights of 100 and 300 give shares of 0.25 and 0.75, and two places
            // with no height give 0.5 each. A place of zero height next to taller ones gets a
            // share of 0.
            double total = places.Sum(x => x.Bounds.Height);
            foreach (DockingPlace place in places)
                place.RelativeHeight = total > 0 ? place.Bounds.Height / total : 1d / places.Count;
        }

        /// <summary>
        /// Lays the places out from top to bottom: a minimised place keeps only its title, a
        /// maximised one takes all the height that the titles of the others leave.
        /// </summary>
        public void Calculate()
        {
            if (places.Count == 0)
                return;
            // Places inside a floating form, or without a manager, get no title row.
            int titleHeight = FloatingForm != null || DockingManager == null ? 0 : DockingManager.GetPanelHeaderHeight(this);
            bool anyMaximized = places.Any(x => x.PlaceState == DockingPlaceState.Maximized);
            // While any place is maximised only the maximised places are open; otherwise every
            // place that is not minimised is open. Closed places keep just their title height.
            List<DockingPlace> open = places.Where(x => anyMaximized ? x.PlaceState == DockingPlaceState.Maximized : x.PlaceState != DockingPlaceState.Minimized).ToList();
            // For example, a client height of 400, titles of 20 and one minimised place out of
            // three leave 380 for the two open places.
            int free = Math.Max(ClientSize.Height - (places.Count - open.Count) * titleHeight, 0);
            double totalShare = open.Sum(x => x.RelativeHeight);
            int y = 0;
            foreach (DockingPlace place in places)
            {
                int height = titleHeight;
                if (open.Contains(place))
                {
                    // Each open place gets its rounded share, and the last open place takes
                    // whatever is left, so the heights fill the client height exactly despite
                    // rounding. With shares of 0.3 and 0.3 and 380 free, the first gets 190 and
                    // the last gets the remaining 190.
                    height = place == open.Last() ? free : (int)Math.Round(free * (totalShare > 0 ? place.RelativeHeight / totalShare : 1d / open.Count));
                    free -= height;
                }
                place.Bounds = new Rectangle(0, y, ClientSize.Width, height);
                y += height;
                LayoutButtons(place);
                if (place.ActivePanel != null)
                {
                    place.ActivePanel.Panel.Bounds = place.PanelBounds;
                    // The panel stays hidden for a closed place and while the container shows only
                    // previews.
                    place.ActivePanel.Panel.Visible = open.Contains(place) && !place.ShowOnlyPreview;
                }
            }
            Invalidate();
        }

        private void LayoutButtons(DockingPlace place)
        {
            Rectangle area = place.SwitchButtonAreaBounds;
            int size = area.Width;
            // The buttons are squares as wide as the switch area, stacked downwards; with a width
            // of 24, button i starts 24 × i below the top of the area.
            for (int i = 0; i < place.buttons.Count; i++)
                place.buttons[i].Bounds = new Rectangle(area.X, area.Y + i * size, size, size);
        }

        public void UpdateLayout()
        {
            Calculate();
            Invalidate();
        }

        /// <summary>
        /// Only flags are set here; panel visibility follows at the next Calculate.
        /// </summary>
        public void ShowOnlyPreviews()
        {
            foreach (DockingPlace place in places)
                place.ShowOnlyPreview = true;
        }

        public void ShowFullPanels()
        {
            foreach (DockingPlace place in places)
                place.ShowOnlyPreview = false;
            // Clearing the hover place removes the drop shading once the full panels are back.
            hoverPlace = null;
        }

        public void RestoreMaximized()
        {
            foreach (DockingPlace place in places.Where(x => x.PlaceState == DockingPlaceState.Maximized))
                place.Restore();
            UpdateLayout();
        }

        /// <summary>
        /// Remembers where a dragged place would go at this point: the place under it and whether
        /// the point is in its upper, middle or lower third.
        /// </summary>
        public void Hover(Point location)
        {
            hoverPlace = places.FirstOrDefault(x => x.Bounds.Contains(location));
            if (hoverPlace != null)
            {
                // For a height of 90, the third is 30: offsets below 30 insert before, below 60
                // join the group, and the rest insert after. The minimum of 1 keeps very short
                // places from having a zero third. A point outside every place leaves the previous
                // target unchanged.
                int third = Math.Max(hoverPlace.Bounds.Height / 3, 1);
                int offset = location.Y - hoverPlace.Bounds.Y;
                hoverTarget = offset < third ? DragTargetType.Before : offset < 2 * third ? DragTargetType.AddToGroup : DragTargetType.After;
            }
            Invalidate();
        }

        public void DropItemToHoverPlace(DockingPlace item)
        {
            // The form is read first because RemovePlace clears the item's parent container.
            FloatingForm? form = item.ParentContainer?.FloatingForm;
            form?.Controls.Clear();
            if (item.ParentContainer != null)
                item.ParentContainer.RemovePlace(item, false);
            // A hover place that is no longer in this container, such as the item itself once
            // removed, makes the item go to the end.
            if (hoverPlace == null || !places.Contains(hoverPlace))
                AddPlace(item);
            else if (hoverTarget == DragTargetType.AddToGroup)
                hoverPlace.Add(item);
            else
                InsertPlace(places.IndexOf(hoverPlace) + (hoverTarget == DragTargetType.After ? 1 : 0), item);
            foreach (DockingPlace place in places)
                place.ActivePanel?.Panel.Show();
            hoverPlace = null;
            // With the item placed, the manager no longer has a dragged item, and a floating form
            // the item came from is closed.
            if (DockingManager != null)
                DockingManager.DraggedItem = null!;
            form?.CloseOnDock();
            // The side is updated here, once, because the removal above was asked not to update
            // it.
            DockingSide?.UpdateContainers();
            DockingSide?.UpdateSize();
            ReculculateRelativeHeight();
            UpdateLayout();
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            Calculate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            var g = new DockingContainerGraphics(e.Graphics) { Font = Font };
            foreach (DockingPlace place in places)
                place.Draw(g, false);
            if (IsHover && hoverPlace != null)
            {
                Rectangle bounds = hoverPlace.Bounds;
                int third = bounds.Height / 3;
                // The shaded part is the upper third for Before, the lower third for After, and
                // the whole place for joining its group.
                Rectangle mark = hoverTarget == DragTargetType.Before ? new Rectangle(bounds.X, bounds.Y, bounds.Width, third)
                    : hoverTarget == DragTargetType.After ? new Rectangle(bounds.X, bounds.Bottom - third, bounds.Width, third) : bounds;
                using (var brush = new SolidBrush(Color.FromArgb(96, ApplicationRenderer.BasicStyle.ActivePanelTitleColor1)))
                    e.Graphics.FillRectangle(brush, mark);
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            foreach (DockingPlace place in places)
            {
                place.HoverTitle = place.TitleBounds.Contains(e.Location);
                // A point over several title buttons counts for the left button first, then the
                // right, then auto-hide.
                place.HoverTitleButton = place.LeftButtonBounds.Contains(e.Location) ? TitleButtonType.LeftButton
                    : place.RightButtonBounds.Contains(e.Location) ? TitleButtonType.RightButton
                    : place.AutoHideButtonBounds.Contains(e.Location) ? TitleButtonType.AutoHideButton : TitleButtonType.None;
                place.HoverButton = place.ButtonAt(e.Location);
            }
            // A drag starts only when a title press is recorded, the left button is held, a
            // manager exists and the pointer has moved beyond the system drag size on either axis.
            if (pressedPlace != null && e.Button == MouseButtons.Left && DockingManager != null
                && (Math.Abs(e.X - pressedLocation.X) > SystemInformation.DragSize.Width || Math.Abs(e.Y - pressedLocation.Y) > SystemInformation.DragSize.Height))
                StartDragging(pressedPlace);
            Invalidate();
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            foreach (DockingPlace place in places)
            {
                place.HoverTitle = false;
                place.HoverTitleButton = TitleButtonType.None;
                place.HoverButton = null!;
            }
            Invalidate();
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            DockingPlace? place = places.FirstOrDefault(x => x.Bounds.Contains(e.Location));
            if (place == null || e.Button != MouseButtons.Left)
                return;
            PanelButton? button = place.ButtonAt(e.Location);
            if (button != null)
            {
                place.SwitchTo(button.Panel);
                UpdateLayout();
            }
            else if (place.HoverTitleButton == TitleButtonType.None && place.TitleBounds.Contains(e.Location) && FloatingForm == null)
            {
                pressedPlace = place;
                pressedLocation = e.Location;
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            // Clearing the press here means a press released without moving far enough never
            // drags.
            pressedPlace = null;
            DockingPlace? place = places.FirstOrDefault(x => x.TitleBounds.Contains(e.Location));
            if (place?.ActivePanel == null || e.Button != MouseButtons.Left)
                return;
            DockingWrappedPanel panel = place.ActivePanel;
            switch (place.HoverTitleButton)
            {
                case TitleButtonType.LeftButton:
                    // The left title button toggles between maximised and restored.
                    if (place.PlaceState == DockingPlaceState.Maximized)
                        place.Restore();
                    else
                        place.PlaceState = DockingPlaceState.Maximized;
                    UpdateLayout();
                    break;
                case TitleButtonType.AutoHideButton:
                    DockingSide side = DockingSide!;
                    if (side == null) break;
                    // A docked panel moves to the side's auto-hidden stack; in any other mode the
                    // container is the pop-out of an auto-hidden panel, so it hides and the panel
                    // docks back on the side.
                    if (ContainerMode == ContainerMode.Docked)
                    {
                        place.RemovePanel(panel, true, true);
                        side.AddToAutoHidenStack(panel);
                    }
                    else
                    {
                        // An auto-hidden panel shown in its pop-out container is docked back.
                        place.RemoveFromParentBeforeDragging();
                        place.RemovePanel(panel, true, false);
                        Visible = false;
                        side.AddWrappedPanel(panel);
                    }
                    break;
                case TitleButtonType.RightButton:
                    // The first click on the right button pins an unpinned panel; a click on a
                    // pinned panel hides it through the manager.
                    if (panel.IsPinned)
                        DockingManager?.HidePanel(panel);
                    else
                        panel.IsPinned = true;
                    Invalidate();
                    break;
            }
        }

        private void StartDragging(DockingPlace place)
        {
            pressedPlace = null;
            // OnMouseMove starts a drag only when a manager exists, so it is not null here.
            DockingManager manager = DockingManager!;
            // The screen bounds are read while the place is still laid out in this container.
            Rectangle bounds = RectangleToScreen(place.Bounds);
            // The container and the index are kept so the dragged place can return to the same
            // spot.
            place.SavedContainer = this;
            place.SavedPosition = places.IndexOf(place);
            place.RemoveFromParentBeforeDragging();
            manager.DraggedItem = place;
            // The floating form has the size of the place, with its top-left corner 20 px left of
            // the cursor and 10 px above it.
            var form = new FloatingForm(manager, place, new Rectangle(Cursor.Position.X - 20, Cursor.Position.Y - 10, bounds.Width, bounds.Height));
            form.Show(manager.ParentForm);
        }
    }
}
