/*
 * Draws a UML use case as an ellipse and lays out what goes inside it: stereotypes, the name,
 * tagged values, an optional "extension points" compartment, and up to three indicator icons for
 * design scope, goal level and state. The compartment lists the extension point text of each
 * extend relationship attached to the use case. CalculateLayoutInternal fills the cached rectangle
 * fields that DrawElement and DrawExtensionPoints later read, and DrawExtensionPoints reruns the
 * layout itself when its cached rows no longer match the current extensions. Sizing keeps a 120:75
 * width-to-height ratio, while GetAutoSize searches for a width that fits the name. The per-item
 * extension point setting is a nullable flag stored in a "use-case" XML element, and null falls
 * back to the diagram's part settings.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Xml;
using System.Linq;
using System.Xml.Serialization;
using System.Xml.Linq;
using ElleRen.ProjectXml;
using ElleRen.Core.DiagramItems.Common;
using ElleRen.Core.Projecting;
using ElleRen.Core.ProjectXml;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.DiagramItems.Concrete;
using GarreTix.Common.Geometry;
using GarreTix.Common.Drawing;
using ElleRen.Core.Projecting.Comparison;

namespace ElleRen.Core.DiagramItems.Uml
{
	[Serializable]
	public class ConcreteUmlUseCase : ConcreteEntity<UmlUseCase>
	{
		/// <summary>
		/// Static, so the title text is shared by every use case; it is both drawn and measured for
		/// layout, so changing it affects all of them.
		/// </summary>
		private static string extensionPointsTitle = "extension points";

        public static string ExtensionPointsTitle
        {
            get { return extensionPointsTitle; }
            set { extensionPointsTitle = value; }
        }

        protected ConcreteUmlUseCase()
		{
		}

		public ConcreteUmlUseCase(UmlUseCase umlUseCase)
			: base(umlUseCase)
		{
		}

		public ConcreteUmlUseCase(UmlUseCase umlUseCase, RectangleF bounds)
			: base(umlUseCase, bounds)
		{
		}

		/// <summary>
		/// indicatorsBounds is the whole icon block; the three icon rectangles are first built
		/// relative to (0,0) by CalculateIndicatorBounds and then shifted by the block's location
		/// during layout.
		/// </summary>
		RectangleF indicatorsBounds;
		RectangleF designScopeIndicatorBounds;
		RectangleF goalLevelIndicatorBounds;
		RectangleF statusIndicatorBounds;
		RectangleF extensionPointsTitleBounds;
		/// <summary>
		/// Null means the item follows the diagram's ShowExtensionPoints part setting; true or
		/// false overrides it for this use case only.
		/// </summary>
		bool? showExtensionPoints;
		/// <summary>
		/// One rectangle per entry of GetExtensions, in the same order, so index i when drawing
		/// refers to the same extend relationship as index i here.
		/// </summary>
		List<RectangleF> extensionPointsBounds = new List<RectangleF>();

		public override RectangleF GetDefaultBounds()
		{
			return new RectangleF(0, 0, 120, 75);
		}

		protected override void DrawElement(DiagramDrawer drawer, DrawingParameters param)
		{
			
			ItemStyle style = param.GetStyle(Style);

			RectangleF bounds = this.Bounds;

			drawer.DrawEllipseShadow(style, bounds);
			drawer.DrawEllipseBackground(style, bounds);
			drawer.DrawEllipseBorder(style, bounds);

			// The clip is the item's screen rectangle grown by 2, limiting the text and icons
			// drawn after the outline to about the ellipse's box; it is removed at the end.
			drawer.Graphics.SetClip(DrawingUtils.InflateRectangle(drawer.RectangleToScreen(bounds), 2));

			DrawStereotypes(drawer, param);

			// The name is fitted against a polygon approximating the ellipse rather than the
			// bounding rectangle, so its lines can follow the curve.
			var ellipsePoints = DrawingUtils.ApproximateEllipse(bounds).ToArray();
			DrawNameInShape(drawer, param, ellipsePoints);

			DrawTaggedValues(drawer, param);

			DrawExtensionPoints(drawer, param, style);

			if (AreSpecialIndicatorsDisplayed)
			{
				// The interpolation mode is saved and restored so high-quality scaling of the
				// icons does not carry over to later drawing on the shared Graphics.
				var interpolation = drawer.Graphics.InterpolationMode;
				drawer.Graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;

				if (ModelElement.DesignScope != null)
					drawer.DrawImage(ModelElement.DesignScope.Icon, designScopeIndicatorBounds);
				if (ModelElement.GoalLevel != null)
					drawer.DrawImage(ModelElement.GoalLevel.Icon, goalLevelIndicatorBounds);
				if (ModelElement.State != null)
					drawer.DrawImage(ModelElement.State.Icon, statusIndicatorBounds);

				drawer.Graphics.InterpolationMode = interpolation;
			}

			drawer.Graphics.ResetClip();
		}

		private void DrawExtensionPoints(DiagramDrawer drawer, DrawingParameters param, ItemStyle style)
		{
            // The item's own flag wins; when it is null the diagram's setting is used, and a
            // missing diagram or settings counts as false.
            if (showExtensionPoints ?? ParentDiagram?.PartSettings?.ShowExtensionPoints == true)
			{
				var extensions = GetExtensions();

				if (extensions.Count > 0)
				{
					// If an extend relationship was added or removed since the last layout, the
					// row count differs, and the rectangles are rebuilt before they are indexed
					// below.
					if (extensionPointsBounds == null || extensionPointsBounds.Count != extensions.Count)
						CalculateLayout(drawer);

					var oldClip = drawer.Graphics.Clip;
					// Clipping to the actual ellipse path cuts off any part of the title and rows
					// that reaches past the curved outline.
					drawer.Graphics.SetClip(drawer.GetEllipsePath(drawer.RectangleToScreen(Bounds)));

					drawer.DrawString(extensionPointsTitle, style.TextStyle, extensionPointsTitleBounds);
					// The underline runs along the bottom edge of the title rectangle, separating
					// it from the rows.
					drawer.DrawLine(style.Border.BorderPen, extensionPointsTitleBounds.X, extensionPointsTitleBounds.Bottom, extensionPointsTitleBounds.Right, extensionPointsTitleBounds.Bottom);

					for (int i = 0; i < extensions.Count; i++)
					{
						// A null extension point is drawn as an empty string, so each row still
						// uses its own rectangle.
						if (((ConcreteUmlExtend)extensions[i]).ModelElement is UmlExtend umlExtend)
							drawer.DrawString(umlExtend.ExtensionPoint ?? "", style.TextStyle, extensionPointsBounds[i]);
					}

					drawer.Graphics.ResetClip();
					// Puts back the clip DrawElement had set, which stays active until DrawElement
					// resets it.
					drawer.Graphics.Clip = oldClip;
				}
			}
		}

		/// <summary>
		/// Calculates layout using parameters unrelated to autosize.
		/// </summary>
		protected override LayoutCalculationInfo CalculateLayoutInternal(DiagramDrawer drawer)
		{
			RectangleF bounds = this.Bounds;

			var extensions = GetExtensions();

			if (extensionPointsBounds != null)
				extensionPointsBounds = new List<RectangleF>();
			int indicatorsOffset = 0;

			if (AreSpecialIndicatorsDisplayed)
			{
				// The icon block is built first because its height decides how far down the name
				// starts; one row of 20-high icons gives an offset of 25.
				CalculateIndicatorBounds(drawer);

				if (indicatorsBounds.Height > 0)
					indicatorsOffset = (int)indicatorsBounds.Height + 5;
			}

			float lastY = 0f;

			// The standard layout is used as is when nothing extra is shown, or when there are no
			// extensions and no icons; otherwise the extension title and rows are stacked below
			// the name and the whole content is centered vertically.
			if ((!AreExtensionPointsDisplayed && !AreSpecialIndicatorsDisplayed) || (extensions.Count == 0 && indicatorsBounds.Width == 0))
			{
				extensionPointsBounds.Clear();
				lastY = CalculateStandardTopLayout(drawer, indicatorsOffset, true).LastY;
			}
			else
			{
				indicatorsOffset += 20; //Clear the top line of the ellipse.

				float standardLayout = CalculateStandardTopLayout(drawer, indicatorsOffset, false).LastY;

				// The title height is measured at the full ellipse width; each row below is
				// measured the same way and starts where the previous one ended.
				float height = drawer.MeasureOtherString(Style, ConcreteUmlUseCase.extensionPointsTitle, bounds.Width).Height;

				extensionPointsTitleBounds = new RectangleF(bounds.Left, standardLayout, bounds.Width, height);

				standardLayout += extensionPointsTitleBounds.Height;

				extensionPointsBounds.Clear();
				foreach (var extension in extensions)
				{
					string text = ((UmlExtend)extension.ModelElement).ExtensionPoint;
					float height2 = drawer.MeasureOtherString(Style, text, bounds.Width).Height;
					var newBounds = new RectangleF(bounds.Left, standardLayout, bounds.Width, height2);
					standardLayout += newBounds.Height;
					extensionPointsBounds.Add(newBounds);
				}

				// Half the space left between the last row and the bottom edge, truncated to whole
				// units; bounds ending at 75 and content ending at 55 give 10, so everything moves
				// down 10.
				var availableSpace = (int)((bounds.Bottom - standardLayout) / 2);

				// Moves the name and other base parts as well as the title and rows, through the
				// override below.
				OffsetInnerParts(0, availableSpace);

				//Find ellipse intersection to get width of line.

				for (int i = 0; i < extensionPointsBounds.Count; i++)
				{
					var ellipseBounds = extensionPointsBounds[i];

					//Add a buffer zone for floating point error and short lines near the ellipse
					var ellipseBounds1 = ellipseBounds.Y;
					// A second test line at three quarters of the row height; checking two heights
					// keeps the narrower chord, so text near the top or bottom of the ellipse
					// still fits.
					var ellipseBounds2 = ellipseBounds.Y + ellipseBounds.Height / 4 * 3;

					// The horizontal test lines reach 100 units beyond each side so they always
					// cross the ellipse when their y lies within it.
					var i1 = DrawingUtils.GetEllipseLineIntersection(new Line(bounds.X - 100, ellipseBounds1, bounds.Right + 100, ellipseBounds1), bounds);
					var i2 = DrawingUtils.GetEllipseLineIntersection(new Line(bounds.X - 100, ellipseBounds2, bounds.Right + 100, ellipseBounds2), bounds);

					// If either line misses the ellipse, for example on a row below its bottom,
					// the row keeps the full width.
					if (i1.Length != 0 && i2.Length != 0)
					{
						//Start of the line can be the furthest left point of the previously calculated points.
						float start = Math.Max(i1.Min(x => x.X), i2.Min(x => x.X));

						//End of the line is the furthest right point.
						float end = Math.Min(i1.Max(x => x.X), i2.Max(x => x.X));

						// The row is narrowed to the chord; chords from 10 to 110 and from 20 to
						// 100 give start 20, end 100, width 80.
						ellipseBounds.X = start;
						ellipseBounds.Width = end - start;

						extensionPointsBounds[i] = ellipseBounds;
					}
				}

				lastY = standardLayout;
			}

			if (AreSpecialIndicatorsDisplayed)
			{
				// The block is centered horizontally over the name and placed 5 units above it,
				// the same gap used for indicatorsOffset.
				indicatorsBounds.X = NameBounds.X + (NameBounds.Width - indicatorsBounds.Width) / 2;
				indicatorsBounds.Y = NameBounds.Y - indicatorsBounds.Height - 5;

				// Converts the icon rectangles from block-relative to diagram coordinates;
				// CalculateIndicatorBounds rebuilds each present icon from (0,0) on every layout,
				// so its offset does not build up.
				designScopeIndicatorBounds.Offset(indicatorsBounds.Location);
				goalLevelIndicatorBounds.Offset(indicatorsBounds.Location);
				statusIndicatorBounds.Offset(indicatorsBounds.Location);
			}

			return new LayoutCalculationInfo(lastY);
		}

		protected override void OffsetInnerParts(float offsetX, float offsetY)
		{
			base.OffsetInnerParts(offsetX, offsetY);
			extensionPointsTitleBounds.Offset(offsetX, offsetY);

			// RectangleF is a struct, so each row is copied, offset and written back into the
			// list.
			for (int i = 0; i < extensionPointsBounds.Count; i++)
			{
				RectangleF bounds = extensionPointsBounds[i];
				bounds.Offset(offsetX, offsetY);
				extensionPointsBounds[i] = bounds;
			}
		}

		/// <summary>
		/// Lays out 20×20 icons left to right with 5 units between them, wrapping when the next
		/// icon would exceed the item's Width. With Width 120 and all three present they sit at x
		/// 0, 25 and 50, giving a 75×20 block; with Width 40 each one wraps, giving a 25×70 block.
		/// No icons yields an empty rectangle.
		/// </summary>
		private void CalculateIndicatorBounds(DiagramDrawer drawer)
		{
			int designScopeIndicatorWidth = 20;
			int designScopeIndicatorHeight = 20;
			int designScopeIndicatorPaddingH = 5;
			int designScopeIndicatorPaddingV = 5;

			int indicatorsMaxWidth = 0;
			int indicatorsCurrentWidth = 0;
			int indicatorsCurrentHeight = 0;

			if (ModelElement.DesignScope != null)
			{
				designScopeIndicatorBounds = new RectangleF(indicatorsCurrentWidth, indicatorsCurrentHeight, designScopeIndicatorWidth, designScopeIndicatorHeight);
				indicatorsCurrentWidth += designScopeIndicatorWidth + designScopeIndicatorPaddingH;
			}

			if (indicatorsCurrentWidth + designScopeIndicatorWidth > Width)
			{
				indicatorsMaxWidth = indicatorsCurrentWidth;
				indicatorsCurrentHeight += designScopeIndicatorHeight + designScopeIndicatorPaddingV;
				indicatorsCurrentWidth = 0;
			}

			if (ModelElement.GoalLevel != null)
			{
				goalLevelIndicatorBounds = new RectangleF(indicatorsCurrentWidth, indicatorsCurrentHeight, designScopeIndicatorWidth, designScopeIndicatorHeight);
				indicatorsCurrentWidth += designScopeIndicatorWidth + designScopeIndicatorPaddingH;
			}

			if (indicatorsCurrentWidth + designScopeIndicatorWidth > Width)
			{
				indicatorsMaxWidth = indicatorsCurrentWidth;
				indicatorsCurrentHeight += designScopeIndicatorHeight + designScopeIndicatorPaddingV;
				indicatorsCurrentWidth = 0;
			}

			if (ModelElement.State != null)
			{
				statusIndicatorBounds = new RectangleF(indicatorsCurrentWidth, indicatorsCurrentHeight, designScopeIndicatorWidth, designScopeIndicatorHeight);
				indicatorsCurrentWidth += designScopeIndicatorWidth + designScopeIndicatorPaddingH;
			}

			// The last row's height is added only if it holds an icon; wrapped rows already added
			// theirs along with the padding.
			if (indicatorsCurrentWidth != 0)
				indicatorsCurrentHeight += designScopeIndicatorHeight;

			// Without wrapping, the block width is the single row's width, including the trailing
			// 5 of padding.
			if (indicatorsMaxWidth == 0)
				indicatorsMaxWidth = indicatorsCurrentWidth;

			if (indicatorsMaxWidth > 0)
				indicatorsBounds = new RectangleF(0, 0, indicatorsMaxWidth, indicatorsCurrentHeight);
			else
				indicatorsBounds = RectangleF.Empty;
		}

		/// <summary>
		/// Adds each extend relationship, its extension point text and the count, so adding,
		/// removing or renaming an extension point changes the hash along with the base layout
		/// inputs.
		/// </summary>
		protected override int GetLayoutHash()
		{
			int hash = base.GetLayoutHash();

			var extensions = GetExtensions();

			foreach (var extension in extensions)
			{
				hash += extension.GetHashCode();
				hash += ((UmlExtend)extension.ModelElement).ExtensionPoint.GetHashCode();
			}

			hash += extensions.Count * 7;

			return hash;
		}

		/// <summary>
		/// Extend relationships attached to this use case where it is not the From end, in the
		/// order of Relationships; layout and drawing pair them with rows by index.
		/// </summary>
		public List<ConcreteUmlExtend> GetExtensions()
		{
			return Relationships.Where(x => x is ConcreteUmlExtend && x.FromItem != this).Select(x => (ConcreteUmlExtend)x).ToList();
		}

        public override void SaveDetails(SimXmlWriter sxw)
		{
			XmlTextWriter writer = sxw.Writer;
			writer.WriteStartElement("use-case");

            // The attribute is written only when the item overrides the diagram setting; leaving
            // it out keeps the null, follow-the-diagram state on reload.
            if (showExtensionPoints.HasValue)
            {
                writer.WriteAttributeString("show-extension-points", SimXmlWriter.BooleanToString(showExtensionPoints.Value));
            }

            writer.WriteEndElement();
		}

		public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
		{
		}

		public override void LoadItemDetails(SimXmlReader reader, XElement elem)
		{
			// Without a "use-case" element the field keeps its current value.
			XElement umlUseCaseElement = elem.Element("use-case");
			if (umlUseCaseElement != null)
			{
                showExtensionPoints = SimXmlReader.GetNullableBoolean(umlUseCaseElement.Attribute("show-extension-points"));
            }
		}

		/// <summary>
		/// Gets a point along the perimeter of the ellipse.
		/// </summary>
		protected override Point GetUnrotatedPointOnBorder(double perimeterPosition)
		{
			// Regular ellipse
			return PathUtils.GetPointOnEllipse(GetMarginBounds(), perimeterPosition);
		}

		protected override Point GetUnrotatedPointOnBorder(double perimeterPosition, double absolutePosition)
		{
			// Regular ellipse
			return PathUtils.GetPointOnEllipse(GetMarginBounds(), perimeterPosition, absolutePosition);
		}

		public override void ApplyBoundsConstraints()
		{
			// Use cases must have a 16:10 aspect ratio.

			RectangleF bounds = this.Bounds;
			// Height follows width at 120:75; a width of 200 gives a height of 125, set without
			// triggering a recalculation.
			SetBoundsWithoutRecalculation(new RectangleF(bounds.X, bounds.Y, bounds.Width, (float)Math.Round(bounds.Width / 120.0f * 75.0f)));
		}

		/// <summary>
		/// Finds an ellipse width for the name by wrapping it narrower, then grows the result to
		/// fit stereotypes and tagged values.
		/// </summary>
		public override RectangleF GetAutoSize(DiagramDrawer drawer, bool includeNested = true, int maxWidth = 0, bool useCurrentSizeAsDefault = false)
		{
			// The maximum width is the given limit, or 500 if none is set.
			int width = maxWidth == 0 ? 500 : maxWidth;

			float minWidth = 100;

			float eWidthNew = 0.0f;
			float totHeightNew = 0.0f;

			var baseMeasurement = drawer.MeasureNameString(Style, GetDisplayedName(), width);

			eWidthNew = baseMeasurement.Width + 5f;
			float eHNeeded = ((float)eWidthNew / 120f) * 75f; // Aspect ratio
			int iter = 1;
			float prevEWidth = eWidthNew;

			float ogNewWidth = eWidthNew;

			// While the ellipse height implied by the width (width × 75 / 120) exceeds the text
			// height plus vertical padding, the name is remeasured 10 units narrower than the
			// first width each time. The loop stops after 19 tries or once the width is 60 or
			// less. A name 300 wide gives width 305 and needs 190.6 of height, far above one line,
			// so it is wrapped narrower.
			while (eHNeeded > baseMeasurement.Height + (Style.Padding.Vertical) && iter < 20 && eWidthNew > 60f)
			{
				prevEWidth = eWidthNew;

				baseMeasurement = drawer.MeasureNameString(Style, GetDisplayedName(), (ogNewWidth - (iter * 10)));
				eWidthNew = baseMeasurement.Width + 5f;

				eHNeeded = ((float)eWidthNew / 120f) * 75f; // Aspect ratio
				iter++;
			}
			// The width goes back to the one measured before the last loop step; the height added
			// below comes from the last measurement.
			eWidthNew = prevEWidth;
			eHNeeded = ((float)eWidthNew / 120f) * 75f; // Aspect ratio

			if ((eWidthNew > minWidth))
				minWidth = eWidthNew;

			totHeightNew += baseMeasurement.Height;

			totHeightNew += CalculateStereotypesAutoHeight(drawer, width, ref minWidth);
			totHeightNew += CalculateTaggedValueAutoHeight(drawer, width, ref minWidth);

			// Converts the content height to the width an ellipse of that height needs at 120:75;
			// a height of 75 requires a width of 120.
			float totalHeightTest = totHeightNew / 75f * 120f; // Aspect ratio

			if (totalHeightTest > minWidth)
				minWidth = totalHeightTest;

			// Keeps the current location and rounds both sides up; the width before padding is at
			// least 100.
			return new RectangleF(Bounds.X, Bounds.Y, (int)Math.Ceiling(minWidth + (Style.Padding.Horizontal)), (int)Math.Ceiling(totHeightNew + (Style.Padding.Vertical)));
		}

		public override DiagramNavigableField GetNameField()
		{
			return DiagramNavigableField.GetMultiLineTextField(this, null, "Name", this.Name, Rectangle.Round(NameBounds), this.Style.NameStyle.Font, true);
		}

		public bool AreExtensionPointsDisplayed
		{
			// Same fallback as DrawExtensionPoints, giving false when there is no parent diagram.
			get { return showExtensionPoints ?? ParentDiagram != null && ParentDiagram.PartSettings.ShowExtensionPoints; }
		}

		[Comparable]
		public bool? ShowExtensionPoints
		{
			get { return showExtensionPoints; }
			set
			{
                // Unchanged values and locked instances are ignored; otherwise the value is stored
                // and a change notification is raised.
                if (showExtensionPoints != value && !IsLockedInstance())
                {
                    showExtensionPoints = value;
                    OnPropertyChanged(value);
                }
			}
		}

		/// <summary>
		/// The outline is the ellipse of Bounds, matching the shape DrawElement paints.
		/// </summary>
		protected override GraphicsPath GetElementOutlinePath()
		{
			return StandardGraphicsPaths.GetEllipsePath(Bounds);
		}

	}
}
