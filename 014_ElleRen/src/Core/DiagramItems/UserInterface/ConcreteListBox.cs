/*
 * Draws a list box mockup and simulates hovering and selecting its rows during GUI simulation.
 * Items come from the bound Model's enumerated texts when those exist, otherwise from the
 * element's own ListItems. Drawing and MouseMove derive rows in the same way, from the font height
 * plus 2 plus the vertical field padding and starting below the name caption when it is shown.
 * MouseMove writes hoverItemIndex, MouseDown copies it into selectedItemIndex, arrow keys shift
 * the selection, and drawing reads both. Dropping an element with enumerated data onto the box
 * binds it as the Model.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using GarreTix.Common.Drawing;
using ElleRen.Core.DiagramItems.Common;
using ElleRen.Core.DiagramItems.Fields;
using ElleRen.Core.DiagramItems.UserInterface.Simulation;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.Projecting;
using ElleRen.Core.ProjectXml;
using ElleRen.ProjectXml;


namespace ElleRen.Core.DiagramItems.UserInterface
{
	[Serializable]
	public class ConcreteListBox : ConcreteUIObject, IGuiSimulableElement
	{
		protected ConcreteListBox() : base() { }
		public ConcreteListBox(UIListBox obj) : base(obj) { }
		public ConcreteListBox(UIListBox obj, RectangleF bounds) : base(obj, bounds) { }
		public override RectangleF GetDefaultBounds()
		{
			return base.GetDefaultBounds();
		}

		public bool SupportAutoHoverStyle => false;

		/// <summary>
		/// -1 means no row; neither index is clamped, so a value outside the drawn rows highlights
		/// nothing.
		/// </summary>
		int hoverItemIndex = -1;
		int selectedItemIndex = -1;

		protected override void DrawUIElement(DiagramDrawer drawer, DrawingParameters param)
		{
			var style = param.GetStyle(Style);
			var lb = (UIListBox)ModelElement;
			var bounds = Bounds;
			var innerBounds = bounds.DeflateRectangle(style.Padding, SizeF.Empty);

			var rounding = Math.Max(0, 0 + style.RoundingModifier);
			var borderPath = bounds.GetRoundRectPath(rounding);

			drawer.DrawPathShadow(style, borderPath, bounds);
			drawer.DrawPathBackground(style, borderPath, bounds);

			// Clipping keeps rows and text inside the box; it is reset before the border is drawn
			// so the border itself is not clipped.
			drawer.Graphics.SetClip(drawer.RectangleToScreen(bounds));

			// E.g. a font height of 13 and a vertical field padding of 4 give rows 19 pixels tall.
			int fieldHeight = style.TextStyle.Font.Height + 2 + style.FieldPadding.Vertical;
			var tBounds = NameBounds;

			if (IsNameDisplayed)
				DrawNameCaption(drawer, param, Name, NameBounds);

			if (IsNameDisplayed)
			{
				innerBounds.Y = tBounds.Bottom;
				innerBounds.Height -= tBounds.Height;
			}

			using var hoverBrush = new SolidBrush(Color.FromArgb(60, Color.Black));
			var textItems = GetTextItems();
			int fieldPaddingTop = style.FieldPadding.Top;
			// The row count comes from the available height, not from the number of items; with
			// float division a height of 100 and rows of 19 allows i up to 5, so a sixth, partial
			// row is drawn and clipped.
			for (var i = 0; i < innerBounds.Height / fieldHeight; i++)
			{
				var fieldBounds = new RectangleF(innerBounds.X, innerBounds.Y + fieldHeight * i + fieldPaddingTop, innerBounds.Width, fieldHeight);

				// Alternate
				if (i % 2 == 1 && lb.AlternateRowStyles)
					drawer.FillRectangle(hoverBrush, fieldBounds);

				// Hover
				if (hoverItemIndex == i)
					drawer.FillRectangle(hoverBrush, fieldBounds);

				ItemStyle selectedStyle = null;
				// The selected row is painted with the style's alternate style, which is also
				// passed on so its caption uses that style.
				if (selectedItemIndex == i)
				{
					selectedStyle = style.GetAlternateStyle();
					drawer.DrawRectangleBackground(selectedStyle, fieldBounds);
					drawer.DrawRectangleBorder(selectedStyle, fieldBounds);
				}

				// Text is drawn only for rows that have an item; empty rows still get stripes and
				// highlights.
				if ((textItems == null && i < lb.ListItems.Count) || (textItems != null && i < textItems.Count))
				{
					string text = ((textItems != null) && (i < textItems.Count)) ? textItems[i] : "";
					DrawCaption(drawer, param, text, fieldBounds, selectedStyle);
				}
			}

			if (lb.Disabled)
				drawer.FillPath(new SolidBrush(Color.FromArgb(128, Color.Gray)), borderPath);

			drawer.Graphics.ResetClip();
			drawer.DrawPathBorder(style, borderPath, bounds);
		}

		/// <summary>
		/// The Model's enumerated texts take precedence; a null Model, or a null result from it,
		/// falls back to ListItems.
		/// </summary>
		IList<string> GetTextItems()
		{
			var lb = (UIListBox)ModelElement;
			var textItems = lb.Model?.GetEnumeratedTexts();
			return textItems ?? lb.ListItems;
		}

		protected override LayoutCalculationInfo CalculateLayoutInternal(DiagramDrawer drawer)
		{
			return CalculateStandardTopLayout(drawer);
		}

		public override void SaveDetails(SimXmlWriter sxw) { }
		public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
		{
		}
		public override void LoadItemDetails(SimXmlReader reader, XElement elem)
		{

		}

		/// <summary>
		/// Clicks on the caption edit the name; anywhere else opens a multi-line "List" field
		/// holding ListToString over the area below the caption.
		/// </summary>
		protected override DiagramNavigableField GetFieldAtNormalized(Point location)
		{
			var lb = (UIListBox)ModelElement;
			var tBounds = NameBounds;
			if (tBounds.Contains(location))
				return GetNameField();

			var modelStr = lb.ListToString();
			var nBounds = Bounds;
			nBounds.Y += tBounds.Height; nBounds.Height -= tBounds.Height;

			return DiagramNavigableField.GetMultiLineTextField(this, null, "List", modelStr, Rectangle.Round(nBounds), false);
		}

		public override bool CanBeElementDroppedToThisElement(IConcreteDiagramElement element, string name = null, bool insideContainerArea = false, PointF position = new PointF())
		{
			if (CanBeElementDroppedToThisElement(element?.ModelElement, name, insideContainerArea, position))
				return true;

			return base.CanBeElementDroppedToThisElement(element, name, insideContainerArea, position);
		}
		public override bool CanBeElementDroppedToThisElement(IModelElement element, string name = null, bool insideContainerArea = false, PointF position = new PointF())
		{
			// Accepts an element with enumerated data when no target name is given or the name is
			// Model, and also a null element when the name is Model.
			if (element is IElementWithEnumeratedData && (name == null || name == nameof(UIListBox.Model)) || (element == null && name == nameof(UIListBox.Model)))
				return true;
			return base.CanBeElementDroppedToThisElement(element, name, insideContainerArea, position);
		}
		public override DropElementResult DropElementToThisElement(IModelElement element, string name = null, bool insideContainerArea = false, PointF position = new PointF())
		{
			if (CanBeElementDroppedToThisElement(element, name, insideContainerArea, position))
			{
				// Only elements with enumerated data are assigned; a null element that passed the
				// check falls through to the base drop.
				var tModel = element as IElementWithEnumeratedData;
				if (tModel != null)
				{
					// We do super strange back-assward stuff here to allow undo/redo to work properly with the dynamic List property.
					var lb = (UIListBox)ModelElement;
					var old = lb.Model;
					lb.Model = tModel;
					// The result carries the property name, the previous Model value and the list
					// box.
					return new DropElementResult(nameof(UIListBox.Model), old, lb);
				}
			}

			return base.DropElementToThisElement(element, name, insideContainerArea, position);
		}

		public override RectangleF GetAutoSize(DiagramDrawer drawer, bool includeNested = true, int maxWidth = 0, bool useCurrentSizeAsDefault = false)
		{
			var titleSize = drawer.MeasureNameString(Style, Name, 800f, false);
			int fieldHeight = Style.TextStyle.Font.Height + 2 + Style.FieldPadding.Vertical;

			var items = GetTextItems();
			// Height is one row per item plus the caption height plus Style.Padding.Horizontal.
			float height = ((float)fieldHeight) * items.Count + titleSize.Height + Style.Padding.Horizontal;
			// Width starts from the caption width plus field padding, twice the border width and
			// 2, then grows to the widest measured item.
			float width = (int)Math.Ceiling(titleSize.Width) + Style.FieldPadding.Horizontal + Style.Border.BorderWidth * 2 + 2;
			foreach (var item in items)
			{
				var tSize = drawer.MeasureOtherString(Style, item, 800f, false);
				width = Math.Max(width, tSize.Width);
			}

			return new RectangleF(Bounds.X, Bounds.Y, width, height);
		}

		public void DoubleClick(SimulationContext context, PointF location, GuiSimulationMouseButton button)
		{
		}
		public void MouseDown(SimulationContext context, PointF location, GuiSimulationMouseButton button)
		{
			// Selection takes whatever row MouseMove last computed, so without an earlier move it
			// stays -1.
			selectedItemIndex = hoverItemIndex;
		}
		public void MouseMove(SimulationContext context, PointF location, GuiSimulationMouseButton button)
		{
			// Calculate which item in the list we're hovering over now
			var style = Style;
			var innerBounds = Bounds.DeflateRectangle(style.Padding, SizeF.Empty);
			if (IsNameDisplayed)
			{
				innerBounds.Y = NameBounds.Bottom;
				innerBounds.Height -= NameBounds.Height;
			}

			int fieldHeight = Style.TextStyle.Font.Height + 2 + Style.FieldPadding.Vertical;
			int fieldPaddingTop = style.FieldPadding.Top;
			// E.g. pointer Y 50, inner top 10, top field padding 2 and rows of 19 give floor(38 /
			// 19) = 2, the third row; a point above the first row gives a negative index.
			hoverItemIndex = (int)Math.Floor(((location.Y - innerBounds.Y - fieldPaddingTop) / fieldHeight));
		}
		public void MouseUp(SimulationContext context, PointF location, GuiSimulationMouseButton button)
		{
		}
		public void KeyDown(SimulationContext context, Keys keys)
		{
			// The arrows move the selection by one with no bounds check; from -1, Down selects row
			// 0.
			if (keys == Keys.Down)
				selectedItemIndex++;
			else if (keys == Keys.Up)
				selectedItemIndex--;
		}
		public void KeyUp(SimulationContext context, Keys keys)
		{

		}
		public void DoDefaultAction(SimulationContext context)
		{
		}
	}
}
