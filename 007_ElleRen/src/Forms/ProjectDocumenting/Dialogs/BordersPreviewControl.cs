using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using GarreTix.Common.Drawing;
using GarreTix.Common.Geometry;
using GarreTix.Common.TextRendering;
using GarreTix.Common.Utils;
using ElleRen.Resources.Properties;
using ElleRen.Svg;

namespace ElleRen.Forms.ProjectDocumenting.Dialogs
{
	using Resources = ElleRen.Resources.Properties.Resources;

	/// <summary>
	/// Represents a small square preview of borders with a toggle button per border side.
	/// </summary>
	public partial class BordersPreviewControl : UserControl
	{
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public BordersDefinition Borders
		{
			get
			{
				return borders;
			}

			// Stores the reference, so later toggles and clicks edit the assigned object directly.
			// Null becomes an empty definition so the handlers can set sides without checks.
			set
			{
				borders = value;
				if (borders == null)
					borders = new BordersDefinition(null, null, null, null);
				UpdateButtonChecks();
				// Must follow UpdateButtonChecks. Flipping a button fires its CheckedChanged
				// handler, which sets WasChanged once the control is loaded.
				WasChanged = false;
				UpdatePreview();
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public BorderDefinition DefaultBorderDefinition
		{
			get { return defaultBorderDefinition; }
			set { defaultBorderDefinition = value; }
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public Color ActiveBorderColor
		{
			get
			{
				return activeBorderColor;
			}

			set
			{
				activeBorderColor = value;
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public float ActiveBorderWidth
		{
			get
			{
				return activeBorderWidth;
			}

			set
			{
				activeBorderWidth = value;
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool WasChanged { get; private set; }

		BordersDefinition borders = new BordersDefinition(null, null, null, null);

		Color activeBorderColor = Color.Black;
		float activeBorderWidth = 1;

		/// <summary>
		/// False until OnLoad, so check changes that Borders makes before the control is shown
		/// neither replace sides nor mark a change.
		/// </summary>
		bool initialized = false;

		BorderDefinition defaultBorderDefinition;

		public BordersPreviewControl()
		{
			InitializeComponent();
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			SetIcons();
			initialized = true;
		}

#if !MONO
		protected override void OnDpiChangedAfterParent(EventArgs e)
		{
			base.OnDpiChangedAfterParent(e);
			// Rebuilds the button images for the new DPI.
			SetIcons();
		}
#endif

		private void SetIcons()
		{
			this.leftBorderButton.Image = SvgIcon.FromBytes(Resources.LeftBorder1).GetSmallIcon(this);
			this.topBorderButton.Image = SvgIcon.FromBytes(Resources.TopBorder1).GetSmallIcon(this);
			this.bottomBorderButton.Image = SvgIcon.FromBytes(Resources.BottomBorder1).GetSmallIcon(this);
			this.rightBorderButton.Image = SvgIcon.FromBytes(Resources.RightBorder1).GetSmallIcon(this);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
		}

		private void LeftBorderButton_CheckedChanged(object sender, EventArgs e)
		{
			if (!initialized)
				return;
			if (leftBorderButton.Checked)
				borders.LeftBorder = GetCurrentBorderDefinition();
			else
				borders.LeftBorder = null;
			WasChanged = true;
			UpdatePreview();
		}

		/// <summary>
		/// Each side gets a fresh instance so sides never share one object. It uses the active
		/// width and colour, not DefaultBorderDefinition.
		/// </summary>
		private BorderDefinition GetCurrentBorderDefinition()
		{
			return new BorderDefinition(activeBorderWidth, activeBorderColor);
		}

		private void TopBorderButton_CheckedChanged(object sender, EventArgs e)
		{
			if (!initialized)
				return;
			if (topBorderButton.Checked)
				borders.TopBorder = GetCurrentBorderDefinition();
			else
				borders.TopBorder = null;
			WasChanged = true;
			UpdatePreview();
		}

		private void RightBorderButton_CheckedChanged(object sender, EventArgs e)
		{
			if (!initialized)
				return;
			if (rightBorderButton.Checked)
				borders.RightBorder = GetCurrentBorderDefinition();
			else
				borders.RightBorder = null;
			WasChanged = true;
			UpdatePreview();
		}

		private void BottomBorderButton_CheckedChanged(object sender, EventArgs e)
		{
			if (!initialized)
				return;
			if (bottomBorderButton.Checked)
				borders.BottomBorder = GetCurrentBorderDefinition();
			else
				borders.BottomBorder = null;
			WasChanged = true;
			UpdatePreview();
		}

		private void UpdatePreview()
		{
			previewPictureBox.Refresh();
		}

		private void PreviewPictureBox_MouseDown(object sender, MouseEventArgs e)
		{
			// The 20-pixel inset must match DrawBorderPreview, or clicks pick a side other than
			// the one drawn.
			var innerRect = DrawingUtils.InflateRectangle(new Rectangle(0, 0, previewPictureBox.Width, previewPictureBox.Height), -20);
			var topLineDist = MathUtils.GetDistanceBetweenPointAndLine(new Line(innerRect.X, innerRect.Y, innerRect.Right, innerRect.Y), e.Location);
			var bottomLineDist = MathUtils.GetDistanceBetweenPointAndLine(new Line(innerRect.X, innerRect.Bottom, innerRect.Right, innerRect.Bottom), e.Location);
			var leftLineDist = MathUtils.GetDistanceBetweenPointAndLine(new Line(innerRect.X, innerRect.Y, innerRect.X, innerRect.Bottom), e.Location);
			var rightLineDist = MathUtils.GetDistanceBetweenPointAndLine(new Line(innerRect.Right, innerRect.Y, innerRect.Right, innerRect.Bottom), e.Location);

			// The nearest edge wins. The comparisons are strict, so a click equally close to two
			// edges changes no side.
			if (topLineDist < bottomLineDist && topLineDist < leftLineDist && topLineDist < rightLineDist)
			{
				borders.TopBorder = GetNewBorder(borders.TopBorder);
			}
			else if (bottomLineDist < topLineDist && bottomLineDist < leftLineDist && bottomLineDist < rightLineDist)
			{
				borders.BottomBorder = GetNewBorder(borders.BottomBorder);
			}
			else if (leftLineDist < topLineDist && leftLineDist < bottomLineDist && leftLineDist < rightLineDist)
			{
				borders.LeftBorder = GetNewBorder(borders.LeftBorder);
			}
			else if (rightLineDist < topLineDist && rightLineDist < bottomLineDist && rightLineDist < leftLineDist)
			{
				borders.RightBorder = GetNewBorder(borders.RightBorder);
			}
			WasChanged = true;
			// Syncs the buttons. Any handler this fires sets its side to the same active style or
			// null.
			UpdateButtonChecks();
			previewPictureBox.Invalidate();
		}

		/// <summary>
		/// A side already drawn in exactly the active width and colour is removed. A missing side,
		/// or one in another style, gets the active style. Example: with active 1 black, a side in
		/// 1 red becomes 1 black, and a second click removes it.
		/// </summary>
		private BorderDefinition GetNewBorder(BorderDefinition border)
		{
			if (border != null && border.Color == activeBorderColor && border.Width == activeBorderWidth)
				return null;
			return new BorderDefinition(activeBorderWidth, activeBorderColor);
		}

		private void PreviewPictureBox_Paint(object sender, PaintEventArgs e)
		{
			DrawBorderPreview(e.Graphics);
		}

		private void DrawBorderPreview(Graphics g)
		{
			var innerRect = DrawingUtils.InflateRectangle(new Rectangle(0, 0, previewPictureBox.Width, previewPictureBox.Height), -20);
			// The dashed grey outline marks the paragraph area when no border is set. It is drawn
			// first so borders paint over it.
			using (Pen onlySpacePen = new Pen(Color.Gray, 1f) { DashStyle = System.Drawing.Drawing2D.DashStyle.Custom, DashPattern = new float[] { 4, 4 } })
			{
				g.DrawRectangle(onlySpacePen, innerRect);
				borders?.DrawBorders(new GdiGraphics(g), innerRect);
			}
		}

		private void UpdateButtonChecks()
		{
			if (borders == null)
			{
				leftBorderButton.Checked = false;
				rightBorderButton.Checked = false;
				topBorderButton.Checked = false;
				bottomBorderButton.Checked = false;
			}
			else
			{
				leftBorderButton.Checked = borders.LeftBorder != null;
				rightBorderButton.Checked = borders.RightBorder != null;
				topBorderButton.Checked = borders.TopBorder != null;
				bottomBorderButton.Checked = borders.BottomBorder != null;
			}
		}

		private void BordersPreviewControl_Resize(object sender, EventArgs e)
		{
			// Left and right buttons are centred vertically by their anchors; top and bottom need
			// horizontal centring here.
			topBorderButton.Left = (this.ClientSize.Width - topBorderButton.Width) / 2;
			bottomBorderButton.Left = (this.ClientSize.Width - bottomBorderButton.Width) / 2;
		}
	}
}
