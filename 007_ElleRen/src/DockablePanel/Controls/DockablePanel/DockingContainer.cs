using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GarreTix.Common.Gui.Rendering;
using ElleRen.Controls.DockablePanel;

namespace DockablePanel.Controls.DockablePanel
{
	/// <summary>
	/// One column of a docking side, of a floating form or of an auto-hidden pop-up: it stacks its
	/// places from top to bottom, shares the height among them by their relative heights, draws
	/// their titles and handles the title buttons, the splitters between places, dragging a place
	/// out into a floating form and dropping a dragged place back in.
	/// </summary>
	public class DockingContainer : UserControl
	{
		private const int DragThreshold = 8;

		private readonly List<DockingPlace> places = new List<DockingPlace>();
		private DockingPlace pressedPlace;
		private Point pressLocation;
		private int splitterIndex = -1;
		private DockingPlace hoverPlace;
		private DragTargetType hoverTarget;

		public DockingContainer()
		{
			SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
		}

		public List<DockingPlace> Places => places;
		public DockingSide DockingSide { get; set; }
		public FloatingForm FloatingForm { get; set; }
		public ContainerMode ContainerMode { get; set; } = ContainerMode.Docked;
		public DockingManager DockingManager => DockingSide?.DockingManager ?? FloatingForm?.DockingManager;

		/// <summary>
		/// This container's share of its side's width.
		/// </summary>
		public double RelativeSize { get; set; }
		public bool IsCollapsed { get; set; }

		/// <summary>
		/// True while a dragged place is over this container; Hover tells where it would go.
		/// </summary>
		public bool IsHover { get; set; }
		public DockingWrappedPanel FocusedPanel { get; set; }

		#region Places and panels

		public void AddPlace(DockingPlace place)
		{
			InsertPlace(places.Count, place);
		}

		private void InsertPlace(int index, DockingPlace place)
		{
			place.ParentContainer = this;
			if (place.RelativeHeight <= 0)
				place.RelativeHeight = places.Count == 0 ? 1 : 1d / places.Count;
			places.Insert(Math.Max(0, Math.Min(index, places.Count)), place);
			IsCollapsed = false;
			if (place.ActivePanel != null)
				place.AddControlsTo(this);
			ReculculateRelativeHeight();
		}

		public void RemovePlace(DockingPlace place, bool updateDockingSide)
		{
			if (!places.Remove(place))
				return;
			place.RemoveControlsFrom(this);
			place.ParentContainer = null;
			if (places.Count == 0 && ContainerMode == ContainerMode.Docked)
				IsCollapsed = true;
			if (updateDockingSide && DockingSide != null)
				DockingSide.UpdateContainers();
			UpdateLayout();
		}

		public bool HasAnyPlaces()
		{
			return places.Count > 0;
		}

		public bool HasPanel(DockingWrappedPanel panel)
		{
			return places.Any(x => x.Panels.Contains(panel));
		}

		public bool ContainsPanel(DockingWrappedPanel panel)
		{
			return HasPanel(panel);
		}

		public List<DockingWrappedPanel> GetAllPanels()
		{
			return places.SelectMany(x => x.Panels).ToList();
		}

		public void AddWrappedPanel(DockingWrappedPanel panel)
		{
			AddPlace(new DockingPlace(panel));
		}

		public void InsertWrappedPanel(int index, DockingWrappedPanel panel)
		{
			InsertPlace(index, new DockingPlace(panel));
		}

		public bool RemoveWrappedPanel(DockingWrappedPanel panel, bool updateDockingSide)
		{
			DockingPlace place = places.FirstOrDefault(x => x.Panels.Contains(panel));
			if (place == null)
				return false;
			place.RemovePanel(panel, true, true, updateDockingSide);
			UpdateLayout();
			return true;
		}

		/// <summary>
		/// Scales the relative heights so that they add up to one; places without a height get an
		/// equal share.
		/// </summary>
		public void ReculculateRelativeHeight()
		{
			if (places.Count == 0)
				return;
			double total = places.Sum(x => Math.Max(0, x.RelativeHeight));
			foreach (DockingPlace place in places)
				place.RelativeHeight = total > 0 ? Math.Max(0, place.RelativeHeight) / total : 1d / places.Count;
		}

		#endregion

		#region Layout

		private int TitleHeight => FloatingForm != null || DockingManager == null ? 0 : DockingManager.GetPanelHeaderHeight(this);

		/// <summary>
		/// Sets each place's bounds: a minimized place keeps only its title, a maximized one takes
		/// what the others leave, the rest share the height by their relative heights. The active
		/// panel of each place is put in its panel area.
		/// </summary>
		public void Calculate()
		{
			if (places.Count == 0)
				return;
			Rectangle area = ClientRectangle;
			int title = TitleHeight;
			bool anyMaximized = places.Any(x => x.PlaceState == DockingPlaceState.Maximized);
			bool IsFixed(DockingPlace x) => x.PlaceState == DockingPlaceState.Minimized || (anyMaximized && x.PlaceState != DockingPlaceState.Maximized);
			List<DockingPlace> flexible = places.Where(x => !IsFixed(x)).ToList();
			int free = Math.Max(0, area.Height - (places.Count - flexible.Count) * title);
			double shares = flexible.Sum(x => anyMaximized ? 1 : x.RelativeHeight);
			var heights = new Dictionary<DockingPlace, int>();
			int used = 0;
			for (int i = 0; i < flexible.Count; i++)
			{
				// The last place takes what rounding left, so the places fill the container.
				int height = i == flexible.Count - 1 ? free - used
					: (int)Math.Round(free * (anyMaximized ? 1 : flexible[i].RelativeHeight) / (shares > 0 ? shares : 1));
				heights[flexible[i]] = Math.Max(0, height);
				used += heights[flexible[i]];
			}
			int y = area.Top;
			foreach (DockingPlace place in places)
			{
				int height = IsFixed(place) ? title : heights[place];
				place.Bounds = new Rectangle(area.Left, y, area.Width, height);
				y += height;
				DockingWrappedPanel active = place.ActivePanel;
				if (active != null)
				{
					active.Panel.Bounds = place.PanelBounds;
					active.Panel.Visible = !place.ShowOnlyPreview && !IsFixed(place);
				}
			}
		}

		public void UpdateLayout()
		{
			Calculate();
			Invalidate();
		}

		protected override void OnResize(EventArgs e)
		{
			base.OnResize(e);
			Calculate();
		}

		public void RestoreMaximized()
		{
			foreach (DockingPlace place in places.Where(x => x.PlaceState == DockingPlaceState.Maximized))
				place.PlaceState = DockingPlaceState.Normal;
			UpdateLayout();
		}

		/// <summary>
		/// While a place is dragged over a collapsed side, the panels show only their previews.
		/// </summary>
		public void ShowOnlyPreviews()
		{
			foreach (DockingPlace place in places)
				place.ShowOnlyPreview = true;
			UpdateLayout();
		}

		public void ShowFullPanels()
		{
			foreach (DockingPlace place in places.Where(x => !x.IsEnforcedMinimized))
				place.ShowOnlyPreview = false;
			UpdateLayout();
		}

		#endregion

		#region Drop target

		/// <summary>
		/// Works out where a dragged place would go: before or after the place under the point (its
		/// top or bottom quarter), or into its group of panels.
		/// </summary>
		public void Hover(Point location)
		{
			hoverPlace = places.FirstOrDefault(x => x.Bounds.Contains(location)) ?? places.LastOrDefault();
			hoverTarget = DragTargetType.AddToGroup;
			if (hoverPlace == null || location.Y > hoverPlace.Bounds.Bottom)
				hoverTarget = DragTargetType.After;
			else if (location.Y < hoverPlace.Bounds.Top + hoverPlace.Bounds.Height / 4)
				hoverTarget = DragTargetType.Before;
			else if (location.Y > hoverPlace.Bounds.Bottom - hoverPlace.Bounds.Height / 4)
				hoverTarget = DragTargetType.After;
			Invalidate();
		}

		private Rectangle GetHoverRectangle()
		{
			if (hoverPlace == null)
				return ClientRectangle;
			Rectangle r = hoverPlace.Bounds;
			switch (hoverTarget)
			{
				case DragTargetType.Before: return new Rectangle(r.X, r.Y, r.Width, r.Height / 4);
				case DragTargetType.After: return new Rectangle(r.X, r.Bottom - r.Height / 4, r.Width, r.Height / 4);
				default: return r;
			}
		}

		/// <summary>
		/// Docks the dragged place where Hover pointed and closes the floating form it came from.
		/// </summary>
		public void DropItemToHoverPlace(DockingPlace place)
		{
			FloatingForm source = DockingManager?.RegisteredFloatingForms.FirstOrDefault(x => x.DockingPlace == place);
			if (hoverPlace != null && hoverTarget == DragTargetType.AddToGroup && hoverPlace != place)
			{
				hoverPlace.Add(place);
				hoverPlace.SwitchTo(hoverPlace.Panels.LastOrDefault());
			}
			else
			{
				int index = hoverPlace == null ? places.Count : places.IndexOf(hoverPlace) + (hoverTarget == DragTargetType.After ? 1 : 0);
				place.RelativeHeight = places.Count == 0 ? 1 : 1d / places.Count;
				InsertPlace(index, place);
			}
			IsHover = false;
			hoverPlace = null;
			if (source != null)
			{
				DockingManager.UnregisterFloatingForm(source);
				source.Close();
			}
			DockingSide?.UpdateContainers();
			UpdateLayout();
		}

		#endregion

		#region Painting and mouse

		protected override void OnPaint(PaintEventArgs e)
		{
			var g = new DockingContainerGraphics(e.Graphics) { Font = Font };
			foreach (DockingPlace place in places)
				place.Draw(g, false);
			if (IsHover)
			{
				using (var brush = new SolidBrush(Color.FromArgb(80, SystemColors.Highlight)))
					e.Graphics.FillRectangle(brush, GetHoverRectangle());
			}
		}

		private int GetSplitterAt(Point location)
		{
			int grip = ApplicationRenderer.Scale(3, this);
			for (int i = 0; i < places.Count - 1; i++)
			{
				if (Math.Abs(location.Y - places[i].Bounds.Bottom) <= grip)
					return i;
			}
			return -1;
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			splitterIndex = GetSplitterAt(e.Location);
			pressedPlace = splitterIndex < 0 ? places.FirstOrDefault(x => x.TitleBounds.Contains(e.Location)) : null;
			pressLocation = e.Location;
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			if (splitterIndex >= 0 && e.Button == MouseButtons.Left)
			{
				MoveSplitter(splitterIndex, e.Y);
				return;
			}
			if (pressedPlace != null && e.Button == MouseButtons.Left && DockingManager != null && FloatingForm == null
				&& (Math.Abs(e.X - pressLocation.X) > DragThreshold || Math.Abs(e.Y - pressLocation.Y) > DragThreshold))
			{
				StartFloating(pressedPlace);
				pressedPlace = null;
				return;
			}
			Cursor = GetSplitterAt(e.Location) >= 0 ? Cursors.HSplit : Cursors.Default;
			foreach (DockingPlace place in places)
			{
				place.HoverTitle = place.TitleBounds.Contains(e.Location);
				place.HoverTitleButton = place.LeftButtonBounds.Contains(e.Location) ? TitleButtonType.LeftButton
					: place.RightButtonBounds.Contains(e.Location) ? TitleButtonType.RightButton
					: place.AutoHideButtonBounds.Contains(e.Location) ? TitleButtonType.AutoHideButton
					: TitleButtonType.None;
				place.HoverButton = place.ButtonAt(e.Location);
			}
			Invalidate();
		}

		protected override void OnMouseLeave(EventArgs e)
		{
			base.OnMouseLeave(e);
			foreach (DockingPlace place in places)
			{
				place.HoverTitle = false;
				place.HoverTitleButton = TitleButtonType.None;
				place.HoverButton = null;
			}
			Invalidate();
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);
			if (splitterIndex >= 0)
			{
				splitterIndex = -1;
				return;
			}
			DockingPlace place = pressedPlace ?? places.FirstOrDefault(x => x.Bounds.Contains(e.Location));
			pressedPlace = null;
			if (place == null || e.Button != MouseButtons.Left)
				return;
			PanelButton button = place.ButtonAt(e.Location);
			if (button != null)
			{
				place.SwitchTo(button.Panel);
				FocusedPanel = button.Panel;
			}
			else if (place.LeftButtonBounds.Contains(e.Location))
			{
				place.PlaceState = place.PlaceState == DockingPlaceState.Minimized ? DockingPlaceState.Normal : DockingPlaceState.Minimized;
			}
			else if (place.AutoHideButtonBounds.Contains(e.Location) && DockingSide != null && place.ActivePanel != null)
			{
				DockingWrappedPanel panel = place.ActivePanel;
				place.RemovePanel(panel, true, false);
				DockingSide.AddToAutoHidenStack(panel);
			}
			else if (place.RightButtonBounds.Contains(e.Location) && place.ActivePanel != null)
			{
				DockingManager?.HidePanel(place.ActivePanel);
			}
			UpdateLayout();
		}

		protected override void OnMouseDoubleClick(MouseEventArgs e)
		{
			base.OnMouseDoubleClick(e);
			DockingPlace place = places.FirstOrDefault(x => x.TitleBounds.Contains(e.Location));
			if (place == null)
				return;
			place.PlaceState = place.PlaceState == DockingPlaceState.Maximized ? DockingPlaceState.Normal : DockingPlaceState.Maximized;
			UpdateLayout();
		}

		/// <summary>
		/// Moves the border below place index to y, taking height from the place below.
		/// </summary>
		private void MoveSplitter(int index, int y)
		{
			DockingPlace upper = places[index];
			DockingPlace lower = places[index + 1];
			int top = upper.Bounds.Top + upper.GetCompactOrFullMinimalHeight();
			int bottom = lower.Bounds.Bottom - lower.GetCompactOrFullMinimalHeight();
			if (bottom <= top)
				return;
			y = Math.Max(top, Math.Min(bottom, y));
			double pair = upper.RelativeHeight + lower.RelativeHeight;
			int pairHeight = upper.Bounds.Height + lower.Bounds.Height;
			if (pairHeight <= 0)
				return;
			upper.RelativeHeight = pair * (y - upper.Bounds.Top) / pairHeight;
			lower.RelativeHeight = pair - upper.RelativeHeight;
			UpdateLayout();
		}

		/// <summary>
		/// Takes the place out of this container and shows it in a floating form under the mouse,
		/// from where it can be dropped onto a container again.
		/// </summary>
		private void StartFloating(DockingPlace place)
		{
			DockingManager manager = DockingManager;
			Rectangle screen = RectangleToScreen(place.Bounds);
			place.RemoveFromParentBeforeDragging();
			var form = new FloatingForm(manager, place, new Rectangle(Cursor.Position.X - 20, Cursor.Position.Y - 10, screen.Width, Math.Max(screen.Height, 200)));
			form.Show(manager.ParentForm);
		}

		#endregion
	}
}
