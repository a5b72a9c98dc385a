/*
 * Draws a semi-transparent borderless form over the header's screen area that labels each visible
 * header button with its panel name. Labels are staggered over three rows so neighbouring names do
 * not overlap, and a leader line runs from each label toward its button. The form fades in when
 * shown and repaints when the hovered button changes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

namespace DockablePanel.Controls.DockablePanel
{
	public partial class HeaderTooltip : Form
	{

		public DockingSideHeader Header
		{
			get;
			private set;
		}

		private HeaderButton hoverButton;
		public HeaderButton HoverButton
		{
			get { return hoverButton; }
			set 
			{ 
				hoverButton = value;
				// Repaints so the hovered label turns white.
				Invalidate();
			}
		}

		public bool IsAbove
		{
			get;
			set;
		}

		DateTime animationStart;

		public HeaderTooltip(DockingSideHeader header)
		{
			InitializeComponent();
			Opacity = 0.8;
			Header = header;
		}

		protected override bool ShowWithoutActivation
		{
			get
			{
				return true;
			}
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);

			Graphics g = e.Graphics;
			g.SmoothingMode = SmoothingMode.AntiAlias;

			g.FillRectangle(new LinearGradientBrush(ClientRectangle, Color.Black, Color.FromArgb(50, 50, 50), LinearGradientMode.Vertical), ClientRectangle);

			StringFormat sf = new StringFormat();
			sf.Alignment = StringAlignment.Center;
			sf.LineAlignment = StringAlignment.Center;

			// The first pass collects label rectangles, and the second pass reads them by index;
			// both passes apply the same filters in the same order, so rs[i] matches.
			List<Rectangle> rs = new List<Rectangle>();

			int i = 0;

			foreach (HeaderButton button in Header.Buttons)
			{
				// Button bounds are header coordinates, which line up because the form has the
				// header's width; the first button that ends past the right edge stops the loop.
				if (button.Bounds.Right > Width)
				{
					break;
				}

				// A button gets a label while at least two thirds of its width lies at or past the
				// left edge.
				if (button.Bounds.X + button.Bounds.Width / 3 >= 0)
				{
					int tmpy = 0;

					// Rows cycle bottom, middle, top: labels 0 and 3 sit at Height - 21, labels 1
					// and 4 at Height - 40, and labels 2 and 5 at Height - 60.
					if (i % 3 == 0)
					{
						tmpy = Height - 21;
					}
					else if (i % 3 == 1)
					{
						tmpy = Height - 40;
					}
					else
					{
						tmpy = Height - 60;
					}

					int w = (int)g.MeasureString(button.Panel.PanelName, Font).Width + 5;
					// The label is centred on its button and clamped into the form; a 60-pixel
					// label over a button at x 10 of width 35 starts at 10 + 17 - 30 = -3 and
					// moves to 0.
					Rectangle r = new Rectangle(button.Bounds.X + button.Bounds.Width/2 - w/2, tmpy, w, 20);

					if (r.X < 0)
					{
						r.X = 0;
					}

					if (r.Right > Width)
					{
						r.X = Width - r.Width;
					}

					rs.Add(r);

					Color c;

					if (hoverButton == button)
					{
						c = Color.White;
					}
					else
					{
						c = Color.Black;
					}
					// Above the header the leader runs from the label's bottom edge down to the
					// form's bottom; below it, the leader runs from the top edge up to 0.
					if (IsAbove)
					{
						g.DrawLine(new Pen(c, 2), r.X, r.Bottom, r.Right, r.Bottom);
						g.DrawLine(new Pen(c), r.X + r.Width/2, r.Bottom, r.X + r.Width/2, Height);
					}
					else
					{
						g.DrawLine(new Pen(c, 2), r.X, r.Y, r.Right, r.Y);
						g.DrawLine(new Pen(c), r.X + r.Width/2, r.Y, r.X + r.Width/2, 0);
					}

					i++;
				}
			}

			i = 0;

			foreach (HeaderButton button in Header.Buttons)
			{
				if (button.Bounds.Right > Width)
				{
					return;
				}

				if (button.Bounds.X + button.Bounds.Width / 3 >= 0)
				{
					Rectangle tmp = rs[i];

					if (hoverButton == button)
					{
						g.DrawString(button.Panel.PanelName, Font, Brushes.White, tmp, sf);
					}
					else
					{
						g.DrawString(button.Panel.PanelName, Font, new SolidBrush(Color.FromArgb(180, 180, 180)), tmp, sf);
					}

					i++;
				}
			}
		}

		public void ShowAnimated(Form form)
		{
			Opacity = 0;
			// Starts fully transparent, and the 30 ms designer timer raises the opacity.
			Show(ParentForm);
			animationStart = DateTime.Now;
			animationTimer.Start();
		}

		private void animationTimer_Tick(object sender, EventArgs e)
		{
			// Opacity rises linearly to 0.8 over 300 ms; at 150 ms it is 0.4.
			double op = Math.Min(DateTime.Now.Subtract(animationStart).TotalMilliseconds / 300 * 0.8, 1);

			Opacity = op;

			// The timer stops once the value, rounded to two decimals, equals 0.8, and the opacity
			// is pinned there.
			if (Math.Round(op - 0.8,2) == 0)
			{
				Opacity = 0.8;
				animationTimer.Stop();
			}
			
			Invalidate();
			Update();
		}
	}
}
