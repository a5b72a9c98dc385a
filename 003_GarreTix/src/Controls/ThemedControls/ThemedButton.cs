/*
 * A user control that paints a push button itself and tracks hover and pressed states from mouse
 * events. Mouse handlers set the state flags and force an immediate repaint. OnPaint then picks
 * either the operating system's visual-style button or a flat drawing with a fill, border, centred
 * text and focus rectangle. The flat drawing takes its colours from ApplicationRenderer.BasicStyle
 * when UseDefaultTheme is on and a style exists, and otherwise from the control's own BorderColor,
 * BackColor and ForeColor.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using GarreTix.Common.Drawing;
using GarreTix.Common.Gui.Rendering;
using GarreTix.Common.Utils;

namespace GarreTix.Controls.ThemedControls
{
	public class ThemedButton : UserControl
	{
		private bool isHover;
		private bool isPressed;
		
		private bool useDefaultTheme = true;
		private bool useSystemTheme = true;
		private bool showBorder = true;

		private Color borderColor = SystemColors.ButtonShadow;

		/// <summary>
		/// The setters here and below do not invalidate, so a change made at runtime appears only
		/// on the next repaint.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public bool UseDefaultTheme
		{
			get { return useDefaultTheme; }
			set { useDefaultTheme = value; }
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public bool UseSystemTheme
		{
			get { return useSystemTheme; }
			set { useSystemTheme = value; }
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public bool ShowBorder
		{
			get { return showBorder; }
			set { showBorder = value; }
		}

		/// <summary>
		/// Read-only from outside; only the mouse enter and leave handlers change it.
		/// </summary>
		public bool IsHover
		{
			get { return isHover; }
		}

		public bool IsPressed
		{
			get { return isPressed; }
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public Color BorderColor
		{
			get { return borderColor; }
			set { borderColor = value; }
		}

		#region Properties

		/// <summary>
		/// The attributes make Text show in the designer and property grid and take part in data
		/// binding and designer serialization.
		/// </summary>
		[Browsable(true)]
		[EditorBrowsable(EditorBrowsableState.Always)]
		[Bindable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public override string Text
		{
			get
			{
				return base.Text;
			}
			set
			{
				base.Text = value;
			}
		}

		#endregion Properties

		public ThemedButton()
		{
			InitializeComponent();
			// Double buffering keeps the frequent repaints from hover and press changes from
			// flickering.
			DoubleBuffered = true;
		}

		#region Event handlers

		protected override void OnPaint(PaintEventArgs e)
		{
			Graphics g = e.Graphics;
			Rectangle bounds = new Rectangle(0, 0, Width, Height);

			// With ShowBorder off, this class draws nothing at all, not even the text.
			if (showBorder)
			{
				// The system renderer needs visual styles and a non-Mono runtime. It also needs
				// either the system theme without the default theme, or the default theme with a
				// style that asks for it. A null BasicStyle makes the null-conditional comparison
				// false, so the flat drawing is used.
				if (!Framework.IsRunningOnMono() &&
					Application.RenderWithVisualStyles &&
					((useSystemTheme && !useDefaultTheme) || (useDefaultTheme && ApplicationRenderer.BasicStyle?.TextBoxUseSystemTheme == true)))
				{
					DrawSystemButton(g, bounds);
				}
				else
				{
					DrawCustomButton(g, bounds);
				}
			}

			base.OnPaint(e);
		}

		private void DrawCustomButton(Graphics g, Rectangle bounds)
		{
			// DrawRectangle draws the right and bottom edges at X+Width and Y+Height, so for a
			// width of 143 the right edge lands at x=142, inside the control.
			bounds.Width--;
			bounds.Height--;

			// Back ground color
			Color backColor = GetBackgroundColor();
			Color foreColor = GetForeColor();

			using (Pen pen = new Pen(GetBorderColor()))
			using (SolidBrush brush = new SolidBrush(backColor))
			{
				g.FillRectangle(brush, bounds);
				g.DrawRectangle(pen, bounds);
			}

			if (!string.IsNullOrEmpty(Text))
			{
				TextRenderer.DrawText(g, Text, Font, bounds, foreColor,
					TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter |
					TextFormatFlags.SingleLine);
			}

			// If we have the focus, draw the cute little dotted line
			if (Focused)
			{
				Rectangle focus = DrawingUtils.InflateRectangle(bounds, -4);
				// The dashed focus line uses the control's ForeColor, not the themed foreground
				// colour.
				using (Pen pen = new Pen(ForeColor, 1))
				{
					pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
					g.DrawRectangle(pen, focus);
				}
			}
		}

		private void DrawSystemButton(Graphics g, Rectangle bounds)
		{
			VisualStyleRenderer renderer;
			// Pressed takes priority over hover. Focused and unfocused both use the Normal state.
			if (IsPressed)
				renderer = new VisualStyleRenderer(VisualStyleElement.Button.PushButton.Pressed);
			else if (IsHover)
				renderer = new VisualStyleRenderer(VisualStyleElement.Button.PushButton.Hot);
			else if (Focused)
				renderer = new VisualStyleRenderer(VisualStyleElement.Button.PushButton.Normal);
			else
				renderer = new VisualStyleRenderer(VisualStyleElement.Button.PushButton.Normal);

			renderer.DrawBackground(g, bounds);
			// Passing !Enabled makes the renderer draw the text in its disabled style.
			renderer.DrawText(g, bounds, Text, !Enabled,
				TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
		}

		/// <summary>
		/// With a style active, hover wins over focus. Without one, the BorderColor property is
		/// used in every state.
		/// </summary>
		private Color GetBorderColor()
		{
			if (useDefaultTheme && ApplicationRenderer.BasicStyle != null)
			{
				if (IsHover)
				{
					return ApplicationRenderer.BasicStyle.TextBoxHoverBorderColor;
				}
				else if (Focused)
				{
					return ApplicationRenderer.BasicStyle.TextBoxFocusedBorderColor;
				}

				return ApplicationRenderer.BasicStyle.TextBoxBorderColor;
			}

			return borderColor;
		}

		/// <summary>
		/// The focused and default branches return the same colour, so only hover changes the
		/// background. Pressed does not affect it.
		/// </summary>
		private Color GetBackgroundColor()
		{
			if (useDefaultTheme && ApplicationRenderer.BasicStyle != null)
			{
				if (IsHover)
				{
					return ApplicationRenderer.BasicStyle.ButtonHoverColor1;
				}
				else if (Focused)
				{
					return ApplicationRenderer.BasicStyle.ButtonBackgroundColor1;
				}

				return ApplicationRenderer.BasicStyle.ButtonBackgroundColor1;
			}

			return BackColor;
		}

		private Color GetForeColor()
		{
			if (useDefaultTheme && ApplicationRenderer.BasicStyle != null)
			{
				if (IsHover)
				{
					return ApplicationRenderer.BasicStyle.ButtonHoverForeColor;
				}
				else
				{
					return ApplicationRenderer.BasicStyle.ButtonForeColor;
				}
			}
			return ForeColor;
		}

		#endregion Event handlers

		#region Mouse events

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);

			isPressed = true;
			Invalidate();
			// Update paints synchronously, so the pressed look shows before any click handling
			// runs.
			Update();
		}

		protected override void OnMouseEnter(EventArgs e)
		{
			base.OnMouseEnter(e);

			isHover = true;
			Invalidate();
			Update();
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);

			isPressed = false;
			Invalidate();
			Update();
		}

		protected override void OnMouseLeave(EventArgs e)
		{
			base.OnMouseLeave(e);

			isHover = false;
			Invalidate();
			Update();
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
		}

		#endregion Mouse events

		#region Keyboard events

		protected override void OnClick(EventArgs e)
		{
			base.OnClick(e);
		}

		protected override void OnEnter(EventArgs e)
		{
			base.OnEnter(e);
			// Entering and leaving focus change the focus rectangle and focus border colour, so a
			// repaint is needed.
			Invalidate();
		}

		protected override void OnLeave(EventArgs e)
		{
			base.OnLeave(e);
			Invalidate();
		}

		#endregion Keyboard events

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		private System.ComponentModel.IContainer components = null;

		private void InitializeComponent()
		{
			SuspendLayout();
			// 
			// ThemedButton
			// 
			AutoScaleMode = AutoScaleMode.None;
			Name = "ThemedButton";
			Size = new Size(143, 35);
			ResumeLayout(false);
		}

		#endregion
	}
}
