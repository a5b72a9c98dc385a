/*
 * Lays out and paints a diagram box for a multi-part model element. The box holds stereotypes, the
 * name and tagged values on top, then one titled section per compartment with one row per field.
 * CalculateLayout measures every piece with the drawer and caches rectangles in three dictionaries
 * keyed by compartment type, then stores the layout hash. DrawElement recalculates when that hash
 * or the invalidation flag says so, then paints from the cached rectangles. GetFieldAtNormalized
 * and GetField turn the cached text rectangles into editable fields named "CompartmentField" plus
 * the compartment index, which EditNextField parses back to step between fields. GetAutoSize
 * measures the same content on its own to propose a box size.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ElleRen.Core.Commands;
using ElleRen.Core.Commands.ContextCommands;
using ElleRen.Core.DiagramItems.Fields;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Fields;
using ElleRen.Core.Utils;
using ElleRen.Core.Serialization;

namespace ElleRen.Core.DiagramItems.MultiPartElements
{
	[Serializable]
	public abstract class ConcreteMultiPartElement : ConcreteEntity
	{
		/// <summary>
		/// Casts on every access, so the model element given to the constructor must be an
		/// AbstractMultiPartElement or this throws.
		/// </summary>
		public AbstractMultiPartElement MultiPartElement
		{
			get { return (AbstractMultiPartElement) ModelElement; }
		}

		/// <summary>
		/// Header rectangle of each compartment that was laid out, keyed by its type; a type with
		/// no entry was skipped by CalculateLayout or not laid out yet.
		/// </summary>
		private Dictionary<ElementCompartmentType, RectangleF> partBounds = new Dictionary<ElementCompartmentType, RectangleF>();
		/// <summary>
		/// Per compartment type, each field's row rectangle in field order, already shrunk by the
		/// field's margin; used for the field's background and border.
		/// </summary>
		private Dictionary<ElementCompartmentType, List<RectangleF>> partRowBounds = new Dictionary<ElementCompartmentType, List<RectangleF>>();
		/// <summary>
		/// Per compartment type, each field's text rectangle, which is its row rectangle shrunk
		/// again by the field's padding; used for text, highlight and hit testing.
		/// </summary>
		private Dictionary<ElementCompartmentType, List<RectangleF>> partRowTextBounds = new Dictionary<ElementCompartmentType, List<RectangleF>>();

		protected ConcreteMultiPartElement()
			: base()
		{
		}

		public ConcreteMultiPartElement(AbstractMultiPartElement element)
			: base(element)
		{
		}

		public ConcreteMultiPartElement(AbstractMultiPartElement element, RectangleF bounds)
			: base(element, bounds)
		{
		}

		protected override void DrawElement(DiagramDrawer drawer, DrawingParameters param)
		{
			// Layout is rebuilt lazily: when it was flagged, or when the hash of layout-relevant
			// state no longer matches the one saved at the end of CalculateLayout.
			if (LayoutInvalidated || cachedLayoutHash != GetLayoutHash())
			{
				CalculateLayout(drawer);
			}

			if (param.IsSelected)
			{
				drawer.DrawRectangle(drawer.SelectionPen, Rectangle.Round(Bounds));
			}
			if (param.IsHover)
			{
				drawer.DrawRectangle(drawer.HoverPen, Rectangle.Round(Bounds));
			}

			drawer.DrawRectangleShadow(Style, bounds);
			drawer.DrawRectangleBackground(Style, bounds);
			drawer.DrawRectangleBorder(Style, bounds);

			// Clips all further drawing to the box grown by 2 on each side in screen coordinates,
			// so long text stays inside; ResetClip at the end must run or later items would be
			// clipped too.
			drawer.Graphics.SetClip(DrawingUtils.InflateRectangle(
				drawer.RectangleToScreen(new RectangleF(Bounds.X, Bounds.Y, Bounds.Width, Bounds.Height)), 2));

			DrawStereotypes(drawer, param);
			DrawName(drawer, param);
			DrawTaggedValues(drawer, param);

			if (AreFieldsDisplayed)
			{
				foreach (ElementCompartment compartment in MultiPartElement.Compartments)
				{
					// A compartment with no header rectangle is not drawn here; instead the layout
					// is flagged so the next draw rebuilds it.
					if (partBounds.ContainsKey(compartment.Type))
					{
						RectangleF boxBounds = partBounds[compartment.Type];

						// A separator spans the full box width at the top of each compartment,
						// then the compartment type name is centred in its header rectangle.
						drawer.DrawLine(Style.Border.BorderPen, bounds.Left, boxBounds.Top, bounds.Right, boxBounds.Top);
						drawer.DrawString(compartment.Type.Name, Style.PartHeaderTextStyle.Font, Style.PartHeaderTextStyle.Brush,
							boxBounds, DiagramDrawer.CenterAlignmentFormat);

						// Index i below must line up with the row lists, which CalculateLayout
						// built by walking the same Fields sequence in the same order.
						List<ICompartmentField> fields = compartment.Fields.ToList();

                        if (partRowBounds.Count != fields.Count)
                        {
                            CalculateLayout(drawer);
                        }

						for (int i = 0; i < fields.Count; i++)
						{
							ICompartmentField field = fields[i];
							string text = field.ToString();
							RectangleF rect = partRowBounds[compartment.Type][i];
							RectangleF textRect = partRowTextBounds[compartment.Type][i];
							TextStyle textStyle = field.OverrideTextStyle(Style.TextStyle);
							// Painting order per row is background, optional highlight, text, then
							// border, so the border ends up on top.
							field.DrawBackground(drawer, rect);
							// Highlight is shown only when highlighting is on and the drawer's
							// highlighted element and part are this element and this exact field.
							if (drawer.HighlightEnabled && drawer.HighlightElement == this && drawer.HighlightPart == field)
							{
								drawer.DrawTextHighlight(textStyle, text, textRect);
							}
							drawer.DrawString(text, textStyle, textRect);
							field.DrawBorder(drawer, rect);
						}
					}
					else
					{
                        InvalidateLayout();
					}
				}
			}

			drawer.Graphics.ResetClip();
		}

		/// <summary>
		/// Walks a y cursor down the padded inner area, giving each piece a full-width rectangle
		/// and advancing by its measured height. Example: inner top 10 and two stereotypes 15 high
		/// put the name at 40; a name 20 high puts tagged values at 60.
		/// </summary>
		protected override void CalculateLayout(DiagramDrawer drawer)
		{
            RectangleF innerBounds = DrawingUtils.GetInnerBounds(bounds, Style.Padding);
			float y = innerBounds.Y;

			if (AreStereotypesDisplayed)
			{
                if (stereotypesBounds.Count != 0)
                {
                    stereotypesBounds.Clear();
                }
				// The list is cleared and reused, with capacity set to the stereotype count.
				stereotypesBounds.Capacity = Stereotypes.Count;

				for (int i = 0; i < Stereotypes.Count; i++)
				{
					// Measured at the inner width, so a long stereotype wraps and its rectangle
					// grows taller.
					SizeF size = drawer.MeasureStereotypeString(Style, "«" + Stereotypes[i] + "»", innerBounds.Width);
					float height = size.Height;
                    RectangleF rect = new RectangleF(innerBounds.Left, y, innerBounds.Width + 1, height);
					stereotypesBounds.Add(rect);
					y += height;
				}
			}
			else
			{
				if (stereotypesBounds.Count != 0)
				{
					stereotypesBounds.Clear();
				}
			}

			SizeF nameSize = drawer.MeasureNameString(Style, Name, innerBounds.Width);
			float nameHeight = nameSize.Height;
			NameBounds = new RectangleF(innerBounds.Left, y, innerBounds.Width + 1, nameHeight);
			y += NameBounds.Height;

			CalculateTaggedValues(drawer, innerBounds, ref y);

            // y here is the bottom of the tagged values; it is kept both for the separator
            // position and for the collapsed-name case below.
            float afterNameLineHeight = y;

            afterNameLineY = y;
			// Gap of 8 plus vertical padding before the first compartment; GetAutoSize adds the
			// same amount so both agree.
			y += 8 + Style.Padding.Vertical;

			// Cleared on every layout so that removed or emptied compartments leave no stale
			// rectangles behind.
			partBounds.Clear();
			partRowBounds.Clear();
			partRowTextBounds.Clear();

            if (AreFieldsDisplayed)
			{
                MultiPartElement.GetCompartmentTypes();
                foreach (ElementCompartment compartment in MultiPartElement.Compartments)
				{
					// A compartment gets a header and rows only if it has fields or empty
					// compartments are shown; otherwise it has no entries at all.
					if (AreEmptyCompartmentsDisplayed || compartment.Fields.Count > 0)
					{
						SizeF size = drawer.MeasureOtherString(Style, compartment.Type.Name, innerBounds.Width);
						float height = size.Height;
						RectangleF rect = new RectangleF(innerBounds.X, y, innerBounds.Width + 1, height);
						partBounds.Add(compartment.Type, rect);
						y += height;

						partRowBounds.Add(compartment.Type, new List<RectangleF>());
						partRowTextBounds.Add(compartment.Type, new List<RectangleF>());

						foreach (ICompartmentField field in compartment.Fields)
						{
							Padding padding = field.GetPadding(Style.FieldPadding);
							Padding margin = field.GetMargin();
							// Text is measured at the inner width minus the field's horizontal
							// padding and margin, so its wrapping matches the text rectangle it is
							// drawn in.
							float fieldHeight = drawer.MeasureOtherString(Style, field.ToString(), innerBounds.Width - padding.Horizontal - margin.Horizontal).Height;
							// The row spans text, padding and margin, and y advances by that full
							// height. Example: text 16, padding 2+2, margin 1+1 gives a row of 22,
							// a stored row of 20 and a text rectangle of 16.
							RectangleF rect2 = new RectangleF(innerBounds.X, y, innerBounds.Width + 1, fieldHeight + padding.Vertical + margin.Vertical);
							RectangleF rectMargin = DrawingUtils.DeflateRectangle(rect2, margin);
							partRowBounds[compartment.Type].Add(rectMargin);
							partRowTextBounds[compartment.Type].Add(DrawingUtils.DeflateRectangle(rectMargin, padding));
							y += rect2.Height;
						}
					}
				}
			}


			// With fields hidden, the name stretches to fill the inner height minus the
			// tagged-values block, and the tagged values move down by the same amount. Example:
			// inner 0..100, name 0..20, tagged values 20..50: the name becomes 0..70 and the
			// tagged values 70..100.
			if (!AreFieldsDisplayed)
			{
				float normalHeight = NameBounds.Bottom;
                NameBounds = new RectangleF(NameBounds.X, NameBounds.Y, NameBounds.Width, innerBounds.Height - (NameBounds.Y - innerBounds.Y) - (afterNameLineHeight - NameBounds.Bottom));
                float heightDifference = NameBounds.Bottom - normalHeight;
                for (int i = 0; i < taggedValuesBounds.Count; i++)
                                taggedValuesBounds[i] = DrawingUtils.OffsetRectangle(taggedValuesBounds[i], 0, heightDifference);
                                afterNameLineY = NameBounds.Bottom + Style.Padding.Bottom + 4;
			}

			// The hash is saved last, so later draws with unchanged state skip recalculation.
			cachedLayoutHash = GetLayoutHash();
			LayoutInvalidated = false;
		}

		/// <summary>
		/// Hit test against the cached rectangles: name first, then stereotypes, then compartment
		/// field text; the first hit wins, and null means no hit.
		/// </summary>
		protected override DiagramNavigableField GetFieldAtNormalized(Point location)
		{
			if (NameBounds.Contains(location))
			{
				return new DiagramNavigableField(this, null,
					"Name", Name, Rectangle.Round(NameBounds));
			}
			else
			{
				// Taking the minimum keeps the index valid if the stereotypes changed since the
				// last layout.
				for (int i = 0; i < Math.Min(stereotypesBounds.Count, Stereotypes.Count); i++)
				{
					if (stereotypesBounds[i].Contains(location))
					{
						return new DiagramNavigableField(this, null,
							"Stereotype", i, Stereotypes[i], stereotypesBounds[i]);
					}
				}

				AbstractMultiPartElement element = ((AbstractMultiPartElement) ModelElement);

				for (int c = 0; c < element.Compartments.Count; c++)
				{
					ElementCompartment compartment = element.Compartments[c];
				    if (partRowTextBounds.ContainsKey(compartment.Type))
				    {
					    List<RectangleF> rects = partRowTextBounds[compartment.Type];
					    List<ICompartmentField> fields = compartment.Fields.ToList();
					    // The compartment index travels in this name; EditNextField parses it back
					    // by stripping the same prefix, so both must stay in step.
					    string editType = "CompartmentField" + c;

					    for (int i = 0; i < Math.Min(rects.Count, fields.Count); i++)
					    {
						    if (rects[i].Contains(location))
						    {
							    return new DiagramNavigableField(this, fields[i],
								    editType, i, fields[i].GetEditString(), rects[i])
							    {
								    SupportJumpToNext = true
							    };
						    }
                        }
				    }
				}
			}

			return null;
		}

        /// <summary>
        /// Builds an editor target for an attribute, operation or constraint field. It takes the
        /// field's index in its owner's typed list, the owner's index among compartments, and the
        /// cached text rectangle. It returns null for other field kinds or when no rectangle exists
        /// for that index.
        /// </summary>
        public override DiagramNavigableField GetField(IElementField field)
        {
            AbstractMultiPartElement element = ((AbstractMultiPartElement)ModelElement);
            if (field is AttributeField)
            {
                int index = ((AttributeField)field).Owner.Attributes.IndexOf((AttributeField)field);
                ElementCompartment compartment = (ElementCompartment)((AttributeField)field).Owner;
				int cIndex = element.Compartments.IndexOf(compartment);
				List<RectangleF> fieldTextBounds = GetCompartmentFieldsTextBounds(compartment);

                if (fieldTextBounds.Count > index)
                {
					return new DiagramNavigableField(this, field, "CompartmentField" + cIndex, index, ((ICompartmentField)field).GetEditString(), fieldTextBounds[index])
					{
						SelectedValue = ((AttributeField)field).Name,
						SupportJumpToNext = true,
					};
				}
            }
            else if (field is OperationField)
            {
                int index = ((OperationField)field).Owner.Operations.IndexOf((OperationField)field);
                ElementCompartment compartment = (ElementCompartment)((OperationField)field).Owner;
				int cIndex = element.Compartments.IndexOf(compartment);
				List<RectangleF> fieldTextBounds = GetCompartmentFieldsTextBounds(compartment);

                if (fieldTextBounds.Count > index)
                {
					return new DiagramNavigableField(this, field, "CompartmentField" + cIndex, index, ((ICompartmentField)field).GetEditString(), fieldTextBounds[index])
					{
						SelectedValue = ((OperationField)field).Name,
						SupportJumpToNext = true,
					};
				}
            }
            else if (field is ConstraintField)
            {
                int index = ((ConstraintField)field).Owner.Constraints.IndexOf((ConstraintField)field);
                ElementCompartment compartment = (ElementCompartment)((ConstraintField)field).Owner;
				int cIndex = element.Compartments.IndexOf(compartment);
				List<RectangleF> fieldTextBounds = GetCompartmentFieldsTextBounds(compartment);

                if (fieldTextBounds.Count > index)
                {
					return new DiagramNavigableField(this, field, "CompartmentField" + cIndex, index, ((ICompartmentField)field).GetEditString(), fieldTextBounds[index])
					{
						SelectedValue = ((ConstraintField)field).Constraint,
						SupportJumpToNext = true,
					};
				}
            }

            return null;
        }

		/// <summary>
		/// Both row dictionaries get their keys together in CalculateLayout, so checking one is
		/// enough; compartments that were not laid out give an empty list.
		/// </summary>
		private List<RectangleF> GetCompartmentFieldsBounds(ElementCompartment compartment)
		{
			if (partRowTextBounds.ContainsKey(compartment.Type))
			{
				return partRowBounds[compartment.Type];
			}
			else
			{
				return new List<RectangleF>();
			}
		}

		/// <summary>
		/// An empty list for compartments that were not laid out makes GetField's count check fail,
		/// so it returns null.
		/// </summary>
		private List<RectangleF> GetCompartmentFieldsTextBounds(ElementCompartment compartment)
		{
			if (partRowTextBounds.ContainsKey(compartment.Type))
			{
				return partRowTextBounds[compartment.Type];
			}
			else
			{
				return new List<RectangleF>();
			}
		}

		/// <summary>
		/// Steps within one compartment only. Forward from the last field, it runs an add command
		/// for that field's kind and returns null. Backward, it moves to the previous field;
		/// otherwise it moves to the next one.
		/// </summary>
		public override DiagramNavigableField EditNextField(IElementEditor diagramControl, DiagramNavigableField editedField, bool reverseOrder, bool nextSection)
		{
			if (editedField.FieldObject is ICompartmentField &&
				editedField.Parent is ConcreteMultiPartElement)
			{
				AbstractMultiPartElement element = (AbstractMultiPartElement)
					((ConcreteMultiPartElement)editedField.Parent).ModelElement;
				
				// Example: "CompartmentField2" yields compartment index 2.
				int index = int.Parse(editedField.Name.Substring("CompartmentField".Length));
				ElementCompartment compartment = element.Compartments[index];

				int fieldIndex = compartment.Fields.IndexOf((ICompartmentField)editedField.FieldObject);
				// A field that is no longer in the compartment ends navigation.
				if (fieldIndex < 0)
				{
					return null;
				}

				if (fieldIndex == compartment.Fields.Count - 1 && !reverseOrder)
				{
				    if (editedField.FieldObject is AttributeField)
				    {
                        ParentDiagram.Project.Execute(new AddAttributeCommand((ConcreteMultiPartElement)editedField.Parent,
                            (IElementWithAttributes)compartment, diagramControl, DefaultElementSettings.GlobalDefault.DefaultAttributeVisibility));
				    }
				    else if (editedField.FieldObject is OperationField)
				    {
                        ParentDiagram.Project.Execute(new AddOperationCommand((ConcreteMultiPartElement)editedField.Parent,
                            (IElementWithOperations)compartment, diagramControl, DefaultElementSettings.GlobalDefault.DefaultOperationVisibility));
				    }
				    else if (editedField.FieldObject is ConstraintField)
				    {
                        ParentDiagram.Project.Execute(new AddConstraintCommand((ConcreteMultiPartElement)editedField.Parent,
                            (IElementWithConstraints)compartment, diagramControl));
				    }
					return null;
				}
				else if (reverseOrder)
				{
					// Example: going back from field 0 gives Math.Max(-1, 0) = 0, so the first
					// field stays selected.
					return editedField.Parent.GetField(compartment.Fields[Math.Max(fieldIndex - 1, 0)]);
				}
				else
				{
					return editedField.Parent.GetField(compartment.Fields[fieldIndex + 1]);
				}
			}

			return null;
		}

		/// <summary>
		/// Width starts at a minimum of 60 and only grows to fit each measured string plus slack: 5
		/// for the name, 10 for headers and fields. Heights are summed. A maxWidth of 0 means a
		/// wrapping width of 350.
		/// </summary>
		public override RectangleF GetAutoSize(DiagramDrawer drawer, bool includeNested = true, int maxWidth = 0)
		{
			float reqMaxWidth = maxWidth == 0 ? 350 : maxWidth;

		    float width = 60;
			float partWidth = 0;
			float height = 5;

			SizeF nameSize = drawer.MeasureNameString(Style, GetDisplayedName(), reqMaxWidth);
			partWidth = nameSize.Width + 5;
			if (partWidth > width)
			{
				width = partWidth;
			}
			height += nameSize.Height;

			// Same gap of 8 plus vertical padding that CalculateLayout leaves before the
			// compartments.
			height += 8 + Style.Padding.Vertical;

		    height += CalculateStereotypesAutoHeight(drawer, reqMaxWidth, ref width);
		    height += CalculateTaggedValueAutoHeight(drawer, reqMaxWidth, ref width);

            if (AreFieldsDisplayed)
            {
                MultiPartElement.GetCompartmentTypes();
                foreach (ElementCompartment compartment in MultiPartElement.Compartments)
                {
                    if (AreEmptyCompartmentsDisplayed || compartment.Fields.Count > 0)
                    {
                        SizeF partSize = drawer.MeasureOtherString(Style, compartment.Type.Name, reqMaxWidth);
                        partWidth = partSize.Width + 10;
                        if (partWidth > width)
                        {
                            width = partWidth;
                        }
                        height += partSize.Height;

                        foreach (ICompartmentField field in compartment.Fields)
                        {
                            Padding padding = field.GetPadding(Style.FieldPadding);
                            Padding margin = field.GetMargin();
                            SizeF fieldSize = drawer.MeasureOtherString(Style, field.ToString(), reqMaxWidth);
                            partWidth = fieldSize.Width + 10 + padding.Horizontal + margin.Horizontal;
                            if (partWidth > width)
                            {
                                width = partWidth;
                            }
                            height += fieldSize.Height + padding.Vertical + margin.Vertical;
                        }
                    }
                }
            }

            // An active UmlClass gets 6 plus four border widths of extra width.
            if (ModelElement is UmlClass umlClass && umlClass.IsActive)
                width += 6 + Style.Border.BorderWidth * 4;

		    // Keeps the current position and rounds up after adding padding. Example: width 125.3
		    // with horizontal padding 10 gives 136.
		    return new RectangleF(Bounds.X, Bounds.Y,
                (int)Math.Ceiling(width + Style.Padding.Horizontal),
                (int)Math.Ceiling(height + Style.Padding.Vertical));
		}
	}
}
