/*
 * Draws an alert box: a rounded panel with a type-specific icon in a 50-pixel left strip, and the
 * title and message stacked to its right. CalculateLayoutInternal fills titleBounds and
 * messageBounds, which drawing and both field lookups then read, so layout has to run before them.
 * Clicks in those areas open the name or the message for editing.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using GarreTix.Common.Drawing;
using ElleRen.Resources.Properties;
using ElleRen.Core.DiagramItems.Common;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.Projecting;
using ElleRen.ProjectXml;
using System.Linq;
using System.Xml.Linq;

namespace ElleRen.Core.DiagramItems.UserInterface {
    [System.Serializable]
    public class ConcreteAlert : ConcreteUIObject
    {
        /// <summary>
        /// Title and message areas from the last layout, both starting 50 pixels in from the left
        /// edge.
        /// </summary>
        private RectangleF titleBounds;
        private RectangleF messageBounds;

        protected ConcreteAlert() { }
		public ConcreteAlert(UIAlert obj) : base(obj) { }
		public ConcreteAlert(UIAlert obj, System.Drawing.RectangleF bounds) : base(obj, bounds) { }

		public override System.Drawing.RectangleF GetDefaultBounds() 
		{ 
			// default width of 250, height of 60
			return new System.Drawing.RectangleF(0, 0, 250, 60);
		}

		    protected override void DrawUIElement(ElleRen.Core.DiagramRendering.DiagramDrawer drawer, ElleRen.Core.DiagramRendering.DrawingParameters param)
        {
            ElleRen.Core.Projecting.ItemStyle style = param.GetStyle(Style);
			UIAlert alert = (UIAlert)ModelElement;
			
			System.Drawing.RectangleF bounds = Bounds;
			
			float modifier = 0;
			System.Drawing.Drawing2D.GraphicsPath rrp = GarreTix.Common.Drawing.DrawingUtils.GetRoundRectPath(bounds, modifier + style.RoundingModifier);
			drawer.DrawPathShadow(style, rrp, (System.Drawing.RectangleF)bounds);
			drawer.DrawPathBackground(style, rrp, (System.Drawing.RectangleF)bounds);
			drawer.DrawPathBorder(style, rrp, (System.Drawing.RectangleF)bounds);
			
			// The 40 by 40 icon is centered in the left strip, which is 50 wide or the whole
			// control if that is narrower.
			RectangleF iconBounds = DrawingUtils.GetBoundsWithinBounds(new SizeF(40, 40), new RectangleF(bounds.X, bounds.Y, Math.Min(50, bounds.Width), bounds.Height), false, ContentAlignment.MiddleCenter);
			// Alert types other than the four below leave dp null, so no icon is drawn.
			ElleRen.Core.Projecting.ItemStyle alertStyle = null;
			System.Drawing.Drawing2D.GraphicsPath dp = null;

			if (alert.AlertType == AlertType.Info)
			{
				dp = ShapeLibrary.GetInfoPath(iconBounds);
				alertStyle = style.GetAlternateStyle();
			}
			else if (alert.AlertType == AlertType.Question)
			{
				dp = ShapeLibrary.GetQuestionPath(iconBounds);
				alertStyle = style.GetAlternateStyle();
			}
			else if (alert.AlertType == AlertType.Warning)
			{
				dp = ShapeLibrary.GetWarningPath(iconBounds);
				// Warning and Error use named alternate styles, while Info and Question use the
				// default alternate style.
				alertStyle = style.GetAlternateStyle("Warning", false, true);
			}
			else if (alert.AlertType == AlertType.Error)
			{
				dp = ShapeLibrary.GetErrorPath(iconBounds);
				alertStyle = style.GetAlternateStyle("Error", false, true);
			}
			
			if (dp != null)
			{
				drawer.DrawPathBackground(alertStyle, dp, (System.Drawing.RectangleF)iconBounds);
				drawer.DrawPathBorder(alertStyle, dp, (System.Drawing.RectangleF)iconBounds);
			}
			
			// draw the text - using the style of the class name, not the field names
			
			DrawNameCaption(drawer, param, Name, titleBounds, null);
			// The message uses the ordinary caption style, while the title above uses the name
			// style.
			DrawCaption(drawer, param, alert.Message, messageBounds, null);
			
			    if (alert.Disabled)
			    {
			        // A half-transparent gray fill over the rounded outline marks the alert as
			        // disabled.
			        drawer.FillPath(new System.Drawing.SolidBrush(System.Drawing.Color.FromArgb(128, System.Drawing.Color.Gray)), rrp);
			    }
		}

        /// <summary>
        /// Measures the title and message at the text width (control width less 50), each at least
        /// 10 high, and centers the pair vertically with a 5-pixel gap. Example: height 60 with two
        /// 15-pixel lines gives a 35-pixel block, so the title starts 12.5 and the message 32.5
        /// below the top.
        /// </summary>
        protected override ElleRen.Core.DiagramItems.Common.LayoutCalculationInfo CalculateLayoutInternal(ElleRen.Core.DiagramRendering.DiagramDrawer drawer)
        {
            UIAlert alert = (UIAlert)ModelElement;
			
			RectangleF bounds = Bounds;
			ItemStyle style = Style;

			float titleHeight = Math.Max(drawer.MeasureNameString(style, alert.Name, bounds.Width - 50, false).Height, 10);
			float messageHeight = Math.Max(drawer.MeasureNameString(style, alert.Message, bounds.Width - 50, false).Height, 10);
			// If the block is taller than the control, the offset is clamped to 0 and the text
			// starts at the top.
			float titleY = bounds.Y + Math.Max((bounds.Height - (titleHeight + messageHeight + 5)) / 2, 0);
			titleBounds = new RectangleF(bounds.X + 50, titleY, bounds.Width - 50, titleHeight);
			titleY += titleBounds.Height + 5;
			messageBounds = new RectangleF(bounds.X + 50, titleY, bounds.Width - 50, messageHeight);
			
			return new LayoutCalculationInfo();
        }

		public override void SetDetailsFromXElement(SimXmlReader reader, System.Xml.Linq.XElement elem)
		{
		}

		#region Getting/Setting Fields

		/// <summary>
		/// Edits the name as multi-line text over the title area, linked to the first name field in
		/// Fields.
		/// </summary>
		public override DiagramNavigableField GetNameField()
		{
			return new DiagramNavigableField(this, null, "Name", Name, Rectangle.Round(titleBounds), Style.NameStyle.Font) { MultilineText = true, ConcreteField = this.Fields.FirstOrDefault(x => x.Field is ElleRen.Core.DiagramItems.Fields.NameField) };
		}
	
		/// <summary>
		/// The title is tested first; a point outside both areas, such as on the icon, gives no
		/// field.
		/// </summary>
		protected override ElleRen.Core.Projecting.DiagramNavigableField GetFieldAtNormalized(System.Drawing.Point location)
		{
			UIAlert alert = (UIAlert)ModelElement;
			if (titleBounds.Contains(location))
			{
				return GetNameField();
			}
			else if (messageBounds.Contains(location))
			{
				return DiagramNavigableField.GetMultiLineTextField(this, null, "Message", alert.Message, Rectangle.Round(messageBounds), false);
			}
			return null;
		}
		#endregion
    }
}
