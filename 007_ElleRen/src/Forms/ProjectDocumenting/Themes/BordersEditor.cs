/*
 * A custom-drawn control that previews a BordersDefinition inside an inset rectangle and lets the
 * user pick a side, or all sides, with the mouse. Mouse movement updates the hover side. A
 * mouse-down fixes the selected side and raises SelectedBorderChanged with that side's
 * BorderDefinition. The hover side and the selected side are drawn as colored lines outside the
 * preview rectangle, with the selection twice as far out as the hover line, so both show at once.
 * ChangeSelectedBorderProperties puts a new BorderDefinition for the selected side into the
 * definition. Nothing is painted while Definition is null.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using GarreTix.Common.Drawing;
using GarreTix.Common.Gui.Rendering;
using GarreTix.Common.TextRendering;
using DesignerSerializationVisibility = System.ComponentModel.DesignerSerializationVisibility;
using DesignerSerializationVisibilityAttribute = System.ComponentModel.DesignerSerializationVisibilityAttribute;
using IContainer = System.ComponentModel.IContainer;
using Math = System.Math;

namespace ElleRen.Forms.ProjectDocumenting.Themes
{
	public class BordersEditor : System.Windows.Forms.UserControl
	{
		public delegate void BorderEventHandler(object sender, BorderEventArgs e);
		public event BorderEventHandler SelectedBorderChanged;

		/// <summary>
		/// Set back to None when the mouse leaves, so the hover line disappears.
		/// </summary>
		private BorderType hoverBorderType;
		private BordersDefinition definition = null;
		private BorderType selectedBorderType;
		/// <summary>
		/// Refers to the definition's own border for the selected side, or null when that side has
		/// none.
		/// </summary>
		private BorderDefinition selectedBorder;

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public BordersDefinition Definition
		{
			get { return this.definition; }
			set
			{
				// Replacing the definition does not reset the selection or raise
				// SelectedBorderChanged; the control is only repainted.
				this.definition = value;
				Invalidate();
			}
		}
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public BorderType SelectedBorderType
		{
			get { return this.selectedBorderType; }
			set
			{
				this.selectedBorderType = value;
				Invalidate();
			}
		}
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public BorderDefinition SelectedBorder
		{
			get { return this.selectedBorder; }
			set
			{
				// The event is raised on every assignment, even when the value is unchanged.
				this.selectedBorder = value;
				Invalidate();
				OnSelectedBorderChanged(new BorderEventArgs(this.selectedBorder));
			}
		}
		protected virtual void OnSelectedBorderChanged(BorderEventArgs e)
		{
			if (this.SelectedBorderChanged != null)
				this.SelectedBorderChanged(this, e);
		}

		private System.ComponentModel.IContainer components = null;

		public BordersEditor()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			// The side type is set before SelectedBorder because the SelectedBorder setter raises
			// the event, and handlers read SelectedBorderType to decide whether anything is
			// selected.
			SelectedBorderType = GetBorderFromPosition(e.X, e.Y);
			SelectedBorder = GetBorderDefinition(selectedBorderType);
			Invalidate();
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			this.hoverBorderType = GetBorderFromPosition(e.X, e.Y);
			Invalidate();
		}

		protected override void OnMouseLeave(EventArgs e)
		{
			base.OnMouseLeave(e);
			this.hoverBorderType = BorderType.None;
			Invalidate();
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			if (this.definition == null)
				return;
			Graphics g = e.Graphics;
			// A 14-unit margin is kept around the preview so the selection lines fit outside it.
			// If Scale returns 14 unchanged, the default 163 by 149 size gives a rectangle at
			// (14,14) that is 135 by 121.
			int hoverBorder = ApplicationRenderer.Scale(14, this);
			Rectangle controlBounds = new Rectangle(hoverBorder, hoverBorder,
				this.ClientSize.Width - 2 * hoverBorder, this.ClientSize.Height - 2 * hoverBorder);
			int borderSelectionOffset = ApplicationRenderer.Scale(2, this);
			var style = ApplicationRenderer.GetStyle(this);
			DrawBorderSelection(g, this.hoverBorderType, controlBounds, borderSelectionOffset,
				style.HoverColor1);
			DrawBorderSelection(g, this.selectedBorderType, controlBounds, borderSelectionOffset*2,
				style.ListSelectionColor1);
			this.definition.DrawBorders(new GdiGraphics(g), controlBounds);
		}

		private void DrawBorderSelection(Graphics g, BorderType borderType, Rectangle bounds, int offset, Color color)
		{
			// All draws all four lines. Each other type draws only its own side.
			if (borderType == BorderType.None)
				return;
			// use the scaled width so it scales with windows resolution
			int borderWidth = ApplicationRenderer.Scale(3, this);
			using (Pen pen = new Pen(color, borderWidth))
			{
				if (borderType == BorderType.Left || borderType == BorderType.All)
				{
					g.DrawLine(pen, new Point(bounds.X - offset, bounds.Y),
						new Point(bounds.X - offset, bounds.Bottom));
				}
				if (borderType == BorderType.Right || borderType == BorderType.All)
				{
					g.DrawLine(pen, new Point(bounds.Right + offset, bounds.Y),
						new Point(bounds.Right + offset, bounds.Bottom));
				}
				if (borderType == BorderType.Top || borderType == BorderType.All)
				{
					g.DrawLine(pen, new Point(bounds.X, bounds.Y - offset),
						new Point(bounds.Right, bounds.Y - offset));
				}
				if (borderType == BorderType.Bottom || borderType == BorderType.All)
				{
					g.DrawLine(pen, new Point(bounds.X, bounds.Bottom + offset),
						new Point(bounds.Right, bounds.Bottom + offset));
				}
			}
		}

		/// <summary>
		/// The first four checks cover an outer band 10 scaled units wide. They are tested in the
		/// order left, right, top, bottom, so corners go to Left or Right. The next checks widen
		/// each side's zone to the larger of its border width plus the band plus 6, and twice the
		/// band. With a band of 10 and a left border of width 5, that is max(21, 20) = 21, so x
		/// below 21 selects Left; with no left border the limit is 20. Anything further in selects
		/// All.
		/// </summary>
		private BorderType GetBorderFromPosition(int x, int y)
		{
			int borderFromEdge = ApplicationRenderer.Scale(10, this);
			if (x < borderFromEdge)
			{
				return BorderType.Left;
			}
			else if (x > this.Width - borderFromEdge)
			{
				return BorderType.Right;
			}
			else if (y < borderFromEdge)
			{
				return BorderType.Top;
			}
			else if (y > this.Height - borderFromEdge)
			{
				return BorderType.Bottom;
			}
			else if (x < Math.Max((this.definition.LeftBorder?.Width ?? 0) + borderFromEdge + 6, borderFromEdge*2))
			{
				return BorderType.Left;
			}
			else if (x > this.Width - Math.Max((this.definition.RightBorder?.Width ?? 0) + borderFromEdge + 6, borderFromEdge*2))
			{
				return BorderType.Right;
			}
			else if (y < Math.Max((this.definition.TopBorder?.Width ?? 0) + borderFromEdge + 6, borderFromEdge*2))
			{
				return BorderType.Top;
			}
			else if (y > this.Height - Math.Max((this.definition.BottomBorder?.Width ?? 0) + borderFromEdge + 6, borderFromEdge*2))
			{
				return BorderType.Bottom;
			}
			else
			{
				return BorderType.All;
			}
		}

		/// <summary>
		/// Returns null for None, and for any side the definition leaves unset.
		/// </summary>
		private BorderDefinition GetBorderDefinition(BorderType borderType)
		{
			switch (borderType)
			{
				case BorderType.All:
					return this.definition.Border;
				case BorderType.Left:
					return this.definition.LeftBorder;
				case BorderType.Right:
					return this.definition.RightBorder;
				case BorderType.Top:
					return this.definition.TopBorder;
				case BorderType.Bottom:
					return this.definition.BottomBorder;
			}
			return null;
		}

		/// <summary>
		/// The layout depends on the client size, so each resize triggers a repaint.
		/// </summary>
		protected override void OnResize(EventArgs e)
		{
			base.OnResize(e);
			Invalidate();
		}

		/// <summary>
		/// Puts a new BorderDefinition instance in place rather than changing the old one. The
		/// field is assigned directly, bypassing the SelectedBorder setter, so no
		/// SelectedBorderChanged event is raised back into the caller's handler. When the selected
		/// type is None, nothing changes apart from the repaint.
		/// </summary>
		public void ChangeSelectedBorderProperties(int width, Color color)
		{
			switch (this.selectedBorderType)
			{
				case BorderType.All:
					this.definition.Border = new BorderDefinition(width, color);
					this.selectedBorder = this.definition.Border;
					break;
				case BorderType.Top:
					this.definition.TopBorder = new BorderDefinition(width, color);
					this.selectedBorder = this.definition.TopBorder;
					break;
				case BorderType.Bottom:
					this.definition.BottomBorder = new BorderDefinition(width, color);
					this.selectedBorder = this.definition.BottomBorder;
					break;
				case BorderType.Left:
					this.definition.LeftBorder = new BorderDefinition(width, color);
					this.selectedBorder = this.definition.LeftBorder;
					break;
				case BorderType.Right:
					this.definition.RightBorder = new BorderDefinition(width, color);
					this.selectedBorder = this.definition.RightBorder;
					break;
			}
			this.Invalidate();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (this.components != null)
				{
					this.components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// BordersEditor
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.DoubleBuffered = true;
			this.Name = "BordersEditor";
			this.Size = new System.Drawing.Size(163,149);
			this.ResumeLayout(false);

		}
	}
}
