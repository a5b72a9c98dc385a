/*
 * Draws a horizontal strip of square buttons, one per panel registered with the DockingManager,
 * and shows a panel when its button is left-clicked. The strip scrolls sideways through
 * HeaderOffsetX. A right-button drag in the mouse handlers or the wheel through ProcessMouseWheel
 * drives it, and the setter clamps the offset and lays the buttons out again. When the buttons
 * overflow the width, a "..." button at the right edge opens a menu of the buttons that are partly
 * or fully out of view. Hovering shows a standard ToolTip with the panel name, or a HeaderTooltip
 * form after the designer timer fires when ShowCommonToolTip is set.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Drawing.Design;
using System.Linq;
using GarreTix.Controls;
using GarreTix.Common.Gui.Scrollable;
using GarreTix.Common.Gui.Rendering;

namespace DockablePanel.Controls.DockablePanel
{
	public partial class DockingSideHeader : UserControl,IGlobalScrollable
	{
		private DockingSide parentSide;
		/// <summary>
		/// startLocation and startOffsetX are captured on mouse down, so a right-button drag sets
		/// the offset relative to where the drag began.
		/// </summary>
		private Point startLocation = Point.Empty;
		private bool panHeader = false;
		private int startOffsetX;
		private int headerOffsetX;
		private bool showCommonToolTip;
		/// <summary>
		/// Non-null only while the common tooltip form is open: the timer tick creates it and mouse
		/// leave closes it.
		/// </summary>
		private HeaderTooltip headerTooltip;
		/// <summary>
		/// Meaningful only while moreButtonDisplayed is true.
		/// </summary>
		private Rectangle moreButtonBounds;
		private bool moreButtonDisplayed;
		private bool moreButtonHover;
		private HeaderButton hoverButton;
		private HeaderButton selectedButton;
		private int buttonSize = 0;

		/// <summary>
		/// Kept in left-to-right order, because the clamp in HeaderOffsetX and UpdateMoreButton
		/// read the first and last entries as the ends of the strip.
		/// </summary>
		List<HeaderButton> buttons = new List<HeaderButton>();

        public DockingManager DockingManager
        {
            get { return parentSide.DockingManager; }
        }

		public DockingSide ParentSide
		{
			get { return parentSide; }
			set { parentSide = value; }
		}

		public ReadOnlyCollection<HeaderButton> Buttons
		{
			// Wraps the current list, and InitializeButtons replaces that list, so a wrapper
			// obtained earlier keeps showing the old buttons.
			get { return buttons.AsReadOnly(); }
		}
		public int HeaderOffsetX
		{
			get { return headerOffsetX; }
			set 
			{ 
				headerOffsetX = value;
				if (buttons.Count > 0)
				{
					// Last.Right minus first.X is the strip length whatever the offset, and 30
					// pixels of slack let the last button clear the overflow button; five 35-pixel
					// buttons with 2-pixel gaps give 183, so with Width 100 the lowest offset is
					// -(183 - 100 + 30) = -113.
					int maxPosition = -(buttons[buttons.Count - 1].Bounds.Right - buttons[0].Bounds.X - Width + 30);
					if (headerOffsetX < maxPosition)
					{ 
						headerOffsetX = maxPosition;
					}
				}
				// Applied after the lower bound so that the offset ends at 0 when every button
				// fits, even though maxPosition is then positive; a 183-pixel strip with Width 291
				// gives maxPosition 78 and a result of 0.
				if (headerOffsetX > 0)
				{
					headerOffsetX = 0;
				}
				UpdateButtonPosition();
				Invalidate(); 
			}
		}

		public bool ShowCommonToolTip
		{
			get { return showCommonToolTip; }
			set { showCommonToolTip = value; }
		}



		public int ButtonSize
		{
			get { return buttonSize; }
			set { buttonSize = value; }
		}



		public DockingSideHeader(DockingSide parentSide)
		{
			InitializeComponent();

            ParentSide = parentSide;
		}

		/// <summary>
		/// Rebuilds the buttons from DockingManager.RegisteredPanels in registration order,
		/// starting at x 0 whatever the current offset, and does nothing while the manager is null.
		/// </summary>
		internal void InitializeButtons()
		{
            if (DockingManager == null)
            {
                return;
            }

			buttons = new List<HeaderButton>();
			// Buttons are square and sit 2 pixels in from the top and bottom; the designer height
			// of 39 makes each 35 wide, and the 2-pixel gap gives a stride of 37.
			buttonSize = Height - 4;

			int i = 0;

			foreach (DockingWrappedPanel panel in DockingManager.RegisteredPanels)
			{
				HeaderButton button = new HeaderButton(panel);
				button.Bounds = new Rectangle(i, 2, buttonSize, buttonSize);
				buttons.Add(button);				
				i += button.Bounds.Width + 2;
			}
			
			UpdateCheckedState();
			UpdateMoreButton();
		}

		private void UpdateButtonPosition()
		{
			// Lays the buttons out again from headerOffsetX with the same 2-pixel gap, keeping
			// each one's Y, so it must run after any change of offset or height.
			int i = headerOffsetX;
			buttonSize = Height - 4;

			foreach (HeaderButton button in buttons)
			{
				button.Bounds = new Rectangle(i, button.Bounds.Y,buttonSize,buttonSize);
				i += button.Bounds.Width + 2;
			}
		}

		/// <summary>
		/// Checked mirrors whether the manager reports the panel as added; it runs after building
		/// the buttons and after every click.
		/// </summary>
		public void UpdateCheckedState()
		{
			foreach (HeaderButton button in buttons)
			{
                button.Checked = DockingManager.WasAdded(button.Panel);
			}
		}

		protected override void OnResize(EventArgs e)
		{
			base.OnResize(e);
			UpdateButtonPosition();
			UpdateMoreButton();
			Invalidate();
		}

		/// <summary>
		/// The overflow button appears only when the last button ends past the right edge; it takes
		/// the rightmost 15 pixels and is drawn over any buttons beneath it.
		/// </summary>
		private void UpdateMoreButton()
		{
			if (buttons.Count > 0)
			{
				if (buttons.Last().Bounds.Right > Width)
				{
					moreButtonBounds = new Rectangle(Width - 15, 0, 14, Height - 1);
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

			// Panning needs the flag set by a right-button press and the right button still held;
			// the new offset is the offset at press time plus the horizontal drag distance, and
			// the setter clamps it.
			if (panHeader && e.Button == MouseButtons.Right)
			{
				HeaderOffsetX = startOffsetX + (e.Location.X - startLocation.X);

				// The open tooltip form reads the button bounds, so it repaints to follow the
				// scroll.
				if (headerTooltip != null)
				{
					headerTooltip.Invalidate();
				}
			}
			else
			{
				SetHoverButton(e);
				ShowTooltip(hoverButton, e.X, e.Y);
			}

			Invalidate();
		}

		private void SetHoverButton(MouseEventArgs e)
		{
            // The overflow button takes priority over any button underneath, and while it is
            // hovered hoverButton keeps its previous value.
            if (moreButtonDisplayed && moreButtonBounds.Contains(e.Location))
            {
                moreButtonHover = true;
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

			panHeader = false;
		}

		private void ShowTooltip(HeaderButton hoverButton, int x,int y)
		{
			if (showCommonToolTip)
			{
				ShowCommonTooltip();
			}
			else
			{
				if (hoverButton != null)
				{
					string hoverText = hoverButton.Panel.PanelName;

					// The tip is reset only when the text differs or the ToolTip is inactive;
					// clearing and hiding it first drops the previous button's tip before the new
					// name is assigned.
					if (toolTip.GetToolTip(this) != hoverText || !toolTip.Active)
					{
						toolTip.SetToolTip(this, null);
						toolTip.Hide(this);

						toolTip.SetToolTip(this, hoverText);
					}
				}
			}
		}

		private void ShowCommonTooltip()
		{
			// Only the timer tick creates the form, after the designer's 2500 ms interval; later
			// moves only change which button it highlights.
			if (headerTooltip==null)
			{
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

		private HeaderButton GetButtonAt(Point location)
		{
			foreach (HeaderButton button in buttons)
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

			// Saved on every press, so a drag that starts here pans from the current offset.
			startOffsetX = headerOffsetX;
			startLocation = e.Location;

			if (moreButtonHover)
			{
				// A fresh menu is built from the current positions on every press, so it lists the
				// buttons that are hidden at that moment.
				ContextMenuStrip contextMenu = new ContextMenuStrip();
				contextMenu.Renderer = ApplicationDefaults.DefaultToolStripRenderer;
				contextMenu.Items.AddRange(GetContextMenuItems().ToArray());
				contextMenu.ItemClicked += new ToolStripItemClickedEventHandler(contextMenu_ItemClicked);

				contextMenu.Show(this,new Point(moreButtonBounds.X,moreButtonBounds.Bottom),ToolStripDropDownDirection.BelowRight);
			
			}
			else
			{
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
            // After the manager shows the panel on this header's side, the panel's container lays
            // itself out again and every button's checked flag is refreshed.
            DockingManager.ShowPanel(parentSide, button.Panel);
            if (button.Panel.ParentContainer != null)
            {
                button.Panel.ParentContainer.UpdateLayout();
            }
			UpdateCheckedState();
		}

		void contextMenu_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
		{
			if (e.ClickedItem.Tag is HeaderButton)
			{
				ClickButton((HeaderButton)e.ClickedItem.Tag);
			}
		}

		private List<ToolStripItem> GetContextMenuItems()
		{
			List<ToolStripItem> result = new List<ToolStripItem>();

			// A button is listed when it starts left of the strip or reaches under the overflow
			// button, that is, when it is at least partly out of view.
			foreach (HeaderButton button in buttons.Where(x=>x.Bounds.X < 0 || x.Bounds.Right > moreButtonBounds.X))
			{
				ToolStripMenuItem item = new ToolStripMenuItem(button.Panel.PanelName, button.Panel.PanelIcon);
                item.Checked = DockingManager.WasAdded(button.Panel);
				item.Tag = button;
				result.Add(item);
			}

			return result;
		}

		protected override void OnMouseEnter(EventArgs e)
		{
			base.OnMouseEnter(e);

			// Entering registers this control with ScrollMessageFilter, and OnMouseLeave
			// unregisters it.
			ScrollMessageFilter.Instance.EnterControl(this);
		}

		protected override void OnMouseLeave(EventArgs e)
		{
			base.OnMouseLeave(e);

			// Leaving closes the tooltip form, clears the hover state and stops a pending timer,
			// so the form appears again only after a new 2500 ms hover.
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
			base.OnPaint(e);

            Graphics g = e.Graphics;
            g.InterpolationMode = InterpolationMode.HighQualityBicubic;

			g.FillRectangle(new LinearGradientBrush(Bounds, Color.WhiteSmoke, Color.WhiteSmoke,LinearGradientMode.Vertical), Bounds);

			foreach (HeaderButton button in buttons)
			{
				if (button.Checked)
				{
					ApplicationRenderer.DrawCheckedButton(g, button.Bounds);
				}

				if (hoverButton == button)
				{
					ApplicationRenderer.DrawButtonHover(g, button.Bounds);
				}

				if (button.Panel.PanelIcon != null)
				{
					Rectangle buttonRect = button.Bounds;
					// The icon is inset 3 pixels on every side so the checked and hover highlights
					// stay visible around it.
					buttonRect.Inflate(-3, -3);
					g.DrawImage(button.Panel.PanelIcon, buttonRect);
				}
			}

			if (moreButtonDisplayed)
			{
				if (moreButtonHover)
				{
					g.FillRectangle(new LinearGradientBrush(moreButtonBounds, Color.DodgerBlue, Color.LightSkyBlue, LinearGradientMode.Vertical), moreButtonBounds);
					g.DrawRectangle(Pens.DodgerBlue, moreButtonBounds);
				}
				else
				{
                    g.FillRectangle(Brushes.LightGray, moreButtonBounds);
                    g.DrawRectangle(Pens.Gray, moreButtonBounds);
				}

				g.DrawString("...", Font, Brushes.Black, moreButtonBounds, new StringFormat() { LineAlignment = StringAlignment.Center, Alignment = StringAlignment.Center});
			}
		}

		private void tooltipTimer_Tick(object sender, EventArgs e)
		{
			ShowTooltipForm();
			// Stopping after the first tick opens the form once per hover, and ShowCommonTooltip
			// does not start the timer again while the form exists.
			tooltipTimer.Stop();
		}

		private void ShowTooltipForm()
		{
			headerTooltip = new HeaderTooltip(this);

			Rectangle screenRect = RectangleToScreen(ClientRectangle);

			// The form is 60 pixels tall and as wide as the header; it goes above the header
			// unless it would then start above screen y 0, in which case it goes below and IsAbove
			// false tells it to draw its leader lines upward.
			if (screenRect.Y - 60 < 0)
			{
				headerTooltip.IsAbove = false;
				screenRect.Y = screenRect.Bottom;
				screenRect.Height = 60;
			}
			else
			{
				headerTooltip.IsAbove = true;
				screenRect.Height = 60;
				screenRect.Y -= screenRect.Height;
			}

			headerTooltip.HoverButton = hoverButton;
            headerTooltip.Bounds = screenRect;
            headerTooltip.ShowAnimated(ParentForm);
        }

		#region IGlobalScrollable Members

		public void ProcessMouseWheel(MouseEventArgs e)
		{
			// Only the sign of Delta matters: each call moves the strip 30 pixels, right for a
			// positive delta and left otherwise, and the setter clamps the result.
			if (e.Delta > 0)
			{
				HeaderOffsetX += 30;
			}
			else
			{
				HeaderOffsetX -= 30;
			}
		}
		#endregion
	}
}
