using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using GarreTix.Ribbon.RibbonControl.ShortcutKeys;
using GarreTix.Common.Drawing;
namespace GarreTix.Ribbon.RibbonControl
{
	// <summary>Represents an item on the ribbon bar.</summary>
	public abstract class RibbonItem : IShortcutKeysTarget
	{
		private RibbonGroup parentGroup;
		private RibbonDropDownButton owner;
		private string name;
		private string localizationName;
		private string label;
		private bool permanentlyNotAvailable;
		protected Rectangle bounds;
		private object tag;
		private object argument;
		private bool stretchVertically;
		private bool isMouseDown;
		private bool wrapAfter;
		private string tooltipDescription;
		private Image tooltipImage;
		private Keys shortcutKeys;
		private RibbonItemStateUpdater stateUpdater;
		public abstract void Draw(PaintEventArgs e, PaintContext context);
		public abstract RibbonItem Clone();
		// <summary>Represents the method that will handle the ClickEvent-event of a RibbonItem object.</summary>
		public delegate void ClickEventHandler(object sender, EventArgs e);
		// <summary>Occurs when the item is clicked.</summary>
		public event ClickEventHandler Click;
		// <summary>Raises the Click-event.</summary>
		// <param name="e">An EventArgs that contains the event data.</param>
		protected virtual void OnClick(EventArgs e)
		{
			// The default action runs before the Click handlers, and both run when both are set.
			if (DefaultAction != null)
				DefaultAction(new ActionInput(this, null));
			if (Click != null)
				Click(this, e);
		}
		// <summary>Gets or sets the action to be executed on this item.</summary>
		public Action<ActionInput> DefaultAction { get; set; }
		// <summary>Gets or sets the parent group of this RibbonItem.</summary>
		public virtual RibbonGroup ParentGroup
		{
			get
			{
				return parentGroup;
			}
			set
			{
				parentGroup = value;
			}
		}
		// <summary>Gets or sets the owner of this RibbonItem.</summary>
		public RibbonDropDownButton Owner
		{
			get
			{
				return owner;
			}
			set
			{
				owner = value;
			}
		}
		// <summary>Gets the RibbonBar this RibbonItem belongs to.</summary>
		public RibbonBar RibbonBar
		{
			get
			{
				// An owning drop-down button takes precedence over the parent group when finding
				// the ribbon bar.
				if (owner != null)
					return owner.RibbonBar;
				if (parentGroup != null)
					return parentGroup.RibbonBar;
				return null;
			}
		}
		// <summary>Gets the RibbonBarBody this RibbonItem belongs to.</summary>
		public RibbonBarBody RibbonBarBody
		{
			get
			{
				if (ParentGroup == null)
					return null;
				// This assumes a group with a parent group also has an owner chain two levels up;
				// only ParentGroup itself is checked for null.
				return ParentGroup.Owner.Owner;
			}
		}
		// <summary>Gets the mouse cursor used while the mouse is over the item.</summary>
		public virtual Cursor Cursor { get { return Cursors.Default; } }
		// <summary>Gets or sets the Name of this RibbonItem.</summary>
		public string Name
		{
			get
			{
				return name;
			}
			set
			{
				name = value;
			}
		}
		// <summary>Gets or sets the name of the localization string of this RibbonItem.</summary>
		public string LocalizationName
		{
			get
			{
				return localizationName;
			}
			set
			{
				localizationName = value;
			}
		}
		// <summary>Gets or sets the label of the RibbonItem displayed on the ribbon bar.</summary>
		public string Label
		{
			get
			{
				return label;
			}
			set
			{
				label = value;
				OnLabelChanged();
			}
		}
		// <summary>Called after the label changes, so that sizes measured from it are redone.</summary>
		protected virtual void OnLabelChanged()
		{
		}
		private bool enabled = true;
		// <summary>Gets or sets whether the item is enabled.</summary>
		public bool Enabled
		{
			get
			{
				return enabled;
			}
			set
			{
				enabled = value;
			}
		}
		// <summary>Gets or sets whether the RibbonItem is permanently not available.</summary>
		public bool PermanentlyNotAvailable
		{
			get
			{
				return permanentlyNotAvailable;
			}
			set
			{
				permanentlyNotAvailable = value;
			}
		}
		// <summary>Gets or sets where the item is located and how wide/tall it is.</summary>
		public virtual Rectangle Bounds
		{
			get
			{
				return bounds;
			}
			set
			{
				bounds = value;
			}
		}
		// <summary>Gets or sets where the item is located.</summary>
		public Point Location
		{
			get
			{
				return bounds.Location;
			}
			set
			{
				bounds.Location = value;
			}
		}
		// <summary>Gets or sets the width and height of the item.</summary>
		public Size Size
		{
			get
			{
				return bounds.Size;
			}
			set
			{
				bounds.Size = value;
			}
		}
		// <summary>Gets or sets an user-defined field for this RibbonItem.</summary>
		public object Tag
		{
			get
			{
				return tag;
			}
			set
			{
				tag = value;
			}
		}
		// <summary>Gets or sets an user-defined field for this RibbonItem.</summary>
		public object Argument
		{
			get
			{
				return argument;
			}
			set
			{
				argument = value;
			}
		}
		// <summary>Expand this item to the height of the group, if possible.</summary>
		public bool StretchVertically
		{
			get
			{
				return stretchVertically;
			}
			set
			{
				stretchVertically = value;
			}
		}
		// <summary>Gets or sets whether the mouse button is down at the moment.</summary>
		protected bool IsMouseDown
		{
			get
			{
				return isMouseDown;
			}
			set
			{
				isMouseDown = value;
			}
		}
		// <summary>Gets or sets whether the next item should be put to a new row.</summary>
		public bool WrapAfter
		{
			get
			{
				return wrapAfter;
			}
			set
			{
				wrapAfter = value;
			}
		}
		// <summary>Gets or sets the basic description of the item.</summary>
		public string TooltipDescription
		{
			get
			{
				return tooltipDescription;
			}
			set
			{
				tooltipDescription = value;
			}
		}
		// <summary>Gets or sets an image displayed within the tooltip.</summary>
		public Image TooltipImage
		{
			get
			{
				return tooltipImage;
			}
			set
			{
				tooltipImage = value;
			}
		}
		private bool visible = true;
		// <summary>Gets or sets whether the Item is visible or not.</summary>
		public bool Visible
		{
			get
			{
				return visible;
			}
			set
			{
				// Layout is refreshed only on an actual change, and only when the full owner chain
				// up to the body exists.
				if (visible != value)
				{
					visible = value;
					if (parentGroup != null)
						if (parentGroup.Owner != null)
							if (parentGroup.Owner.Owner != null)
								parentGroup.Owner.Owner.UpdateLayout();
				}
			}
		}
		// <summary>Get or sets the keyboard shortcut of the item.</summary>
		public Keys ShortcutKeys
		{
			get
			{
				return shortcutKeys;
			}
			set
			{
				// The shortcut is unregistered under the old keys before the change and registered
				// under the new ones after, so the bar never keeps a stale entry; with no ribbon
				// bar yet, nothing is registered.
				if (RibbonBar != null)
					RibbonBar.UnregisterShortcutKeys(this);
				shortcutKeys = value;
				if (RibbonBar != null)
					RibbonBar.RegisterShortcutKeys(this);
			}
		}
		// <summary>Gets or sets the item state updater for this item.</summary>
		public RibbonItemStateUpdater StateUpdater
		{
			get
			{
				return stateUpdater;
			}
			set
			{
				// The same unregister and register order as ShortcutKeys keeps the bar's updatable
				// list in step with the current updater.
				if (RibbonBar != null)
					RibbonBar.UnregisterStateUpdatable(this);
				stateUpdater = value;
				if (RibbonBar != null)
					RibbonBar.RegisterStateUpdatable(this);
			}
		}
		// <summary>Gets or sets the updater of the item's visibility.</summary>
		public RibbonItemStateUpdater VisibilityStateUpdater { get; set; }
		// <summary>Gets or sets the updater of the item's enabled state.</summary>
		public RibbonItemStateUpdater EnabledStateUpdater { get; set; }
		// <summary>Gets or sets whether the group hides the item for want of room.</summary>
		public bool IsTemporarilyHidden { get; set; }
		// <summary>Gets or sets whether the item was made from a dynamic data item.</summary>
		public bool IsDataItem { get; set; }
		// <summary>Constructs a new RibbonItem object.</summary>
		internal RibbonItem() { }
		// <summary>Constructs a new RibbonItem object.<para>name - The Name of this item. Should agree we the name of the Localizer-string used to load this item.</para></summary>
		public RibbonItem(string name)
		{
			this.name = name;
		}
		// <summary>Constructs a new RibbonItem object.</summary>
		// <param name="name">The Name of this item. Should agree we the name of the Localizer-string used to load this item.</param>
		// <param name="localizationName">The LocalizationName of this item.</param>
		public RibbonItem(string name, string localizationName)
			: this(name)
		{
			this.localizationName = localizationName;
			// The localization name doubles as the initial label until a label is set.
			label = localizationName;
		}
		// <summary>Constructs a new RibbonItem object.</summary>
		// <param name="item">Another item.</param>
		public RibbonItem(RibbonItem item)
		{
			// Copies the Click delegate list as it stands now, so handlers added to either item
			// later are not shared; parent group, owner, enabled state, tooltip and state updater
			// are not copied.
			this.Click = item.Click;
			this.DefaultAction = item.DefaultAction;
			this.bounds = item.bounds;
			this.Label = item.Label;
			this.Name = item.Name;
			// The setter runs here, but a new copy has no ribbon bar yet, so no shortcut gets
			// registered.
			this.ShortcutKeys = item.ShortcutKeys;
			this.StretchVertically = item.StretchVertically;
			this.Tag = item.Tag;
			this.WrapAfter = item.WrapAfter;
		}
		// <summary>Marks the mouse button as down, activates the item and redraws it.</summary>
		// <param name="e">An EventArgs that contains the event data.</param>
		public virtual void MouseDown(MouseEventArgs e)
		{
			isMouseDown = true;
			Activate();
			Invalidate(true);
		}
		private void Activate()
		{
			if (RibbonBarBody != null)
				RibbonBarBody.ActivateRibbonItem(this);
		}
		// <summary>Empty base implementation.</summary>
		// <param name="e">An EventArgs that contains the event data.</param>
		public virtual void MouseMove(MouseEventArgs e)
		{
		}
		// <summary>Performs the Click-event.</summary>
		// <param name="e">An EventArgs that contains the event data.</param>
		public virtual void MouseUp(MouseEventArgs e)
		{
			// A click needs a matching press on this item; a release alone, or one after
			// CancelClick, does nothing.
			if (isMouseDown)
			{
				PerformClick();
				isMouseDown = false;
			}
		}
		// <summary>Performs the click event.</summary>
		public void PerformClick()
		{
			OnClick(new EventArgs());
		}
		// <summary>Empty base implementation.</summary>
		public virtual void MouseLeave()
		{
		}
		// <summary>Calculates this items layout properties.</summary>
		// <param name="g">The graphics used for measuring.</param>
		public virtual void CalculateLayout(Graphics g, PaintContext context)
		{
			//expand to height of group
			if (StretchVertically)
				this.Size = new Size(Size.Width, ParentGroup.InnerBounds.Height);
		}
		// <summary>Returns the client coordinates of the point in terms of screen coordinates.</summary>
		// <param name="point">Point to convert.</param>
		// <returns>Screen coordinates of the point.</returns>
		protected Point PointToScreen(Point point)
		{
			// Items in a floating group convert through that floating owner instead of the bar
			// body; this needs a parent group and, if not floating, a ribbon bar.
			if (ParentGroup.FloatingOwner == null)
				return RibbonBar.Body.PointToScreen(point);
			return ParentGroup.FloatingOwner.AdjustedPointToScreen(point);
		}
		public void Invalidate(bool update = false)
		{
			if (parentGroup != null)
				if (parentGroup.RibbonBar != null)
				{
					// Only this item's bounds are invalidated; an update forces the repaint at
					// once instead of waiting for the message loop.
					parentGroup.RibbonBar.Body.Invalidate(bounds);
					if (update)
						parentGroup.RibbonBar.Body.Update();
				}
		}
		string IShortcutKeysTarget.Name
		{
			get
			{
				// The shortcut manager picks letters from the label, not the Name property.
				return label;
			}
		}
		Rectangle IShortcutKeysTarget.Bounds
		{
			get
			{
				// Item bounds are relative to the body, so they are shifted down by the body's top
				// to match the bar's coordinates used by the preview overlay.
				return DrawingUtils.OffsetRectangle(bounds, 0, RibbonBarBody.Top);
			}
		}
		void IShortcutKeysTarget.Use()
		{
			DoDefaultAction();
		}
		IList<IShortcutKeysTarget> IShortcutKeysTarget.GetShortcutKeyItems()
		{
			// Plain items have no sub-items, so using their code ends the key sequence.
			return null;
		}
		protected virtual void DoDefaultAction()
		{
			// Activating first means the item is active when the click handlers run, as with a
			// mouse press.
			Activate();
			PerformClick();
		}
		/// <summary>
		/// Items that return false here are skipped when shortcut codes are assigned.
		/// </summary>
		public virtual bool CanBeActivated
		{
			get {
				return true;
			}
		}
		internal virtual void Offset(int x, int y)
		{
			bounds.Offset(x, y);
		}
		internal void CancelClick()
		{
			IsMouseDown = false;
		}
	}
}
