/*
 * Draws a UML class as a box holding optional stereotypes, the name, a line of super class names,
 * tagged values, and attribute and operation compartments, with a dashed template parameter box
 * hanging over the top right corner. Each nullable Show setting overrides the diagram's part
 * settings, and null falls back to the diagram. DrawElement reruns CalculateLayout whenever
 * LayoutInvalidated is set or GetLayoutHash differs from cachedLayoutHash. CalculateLayout places
 * every ConcreteField and stores the separator positions that the Draw methods read, so drawing
 * depends on layout having run first. GetAutoSize measures the same parts on its own to propose a
 * size, SaveDetails and LoadItemDetails persist the nine overrides as attributes of a "class" XML
 * element, and EditNextField steps keyboard editing through the class's own fields.
 */
using System;
using System.Drawing;
using System.Xml.Linq;
using System.Xml;
using System.Linq;
using System.Collections.Generic;
using System.Windows.Forms;

using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramItems.Fields;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.DiagramRendering.Grips;
using ElleRen.Core.Projecting;
using ElleRen.Core.Commands.ContextCommands;
using ElleRen.Core.Utils;
using ElleRen.ProjectXml;

namespace ElleRen.Core.DiagramItems.UmlObjects
{
	[Serializable]
	public class ConcreteUmlClass : ConcreteEntity<UmlClass>, IConcreteElementWithAttributes, IConcreteElementWithAdditionalAttributes, IConcreteElementWithInheritance
	{
		/// <summary>
		/// Null means follow the diagram's part settings and a value overrides them; SaveDetails
		/// writes each one only when it is not null.
		/// </summary>
		private bool? showAttributes;
		private bool? showOperations;
		private bool? showAttributeVisibility;
		private bool? showOperationVisibility;
		private bool? showTemplateParameters;
		private bool? showOperationParameters;
		/// <summary>
		/// Set by CalculateTemplateParameters, or by DrawCompartment for compartment 0, and read
		/// when drawing the dashed box, by OutlineBounds, and for hit testing in GetGripTypeAt and
		/// ContainsPoint.
		/// </summary>
		private RectangleF templateBoxBounds;
		/// <summary>
		/// Set by CalculateAttributesLayout to the bottom of the last attribute plus 1 and the
		/// bottom padding; DrawElement draws the separator 3 below it.
		/// </summary>
		private float afterAttributesLineY;
		/// <summary>Set by CalculateLayout: the small line under the name that lists the super classes' names.</summary>
		private RectangleF superElementsNamesBounds;

		public bool? ShowAttributes
		{
			get { return showAttributes; }
			set { showAttributes = value; }
		}

		public bool? ShowOperations
		{
			get { return showOperations; }
			set { showOperations = value; }
		}

		public bool? ShowAttributeVisibility
		{
			get { return showAttributeVisibility; }
			set { showAttributeVisibility = value; }
		}

		/// <summary>The element's own setting, else the diagram's (shown when there is no diagram).</summary>
		public bool IsAttributeVisibilitySignDisplayed =>
			showAttributeVisibility ?? (ParentDiagram == null || ParentDiagram.PartSettings.ShowAttributeVisibility);

		public bool? ShowOperationVisibility
		{
			get { return showOperationVisibility; }
			set { showOperationVisibility = value; }
		}

		public bool? ShowTemplateParameters
		{
			get { return showTemplateParameters; }
			set { showTemplateParameters = value; }
		}

		public bool? ShowOperationParameters
		{
			get { return showOperationParameters; }
			set { showOperationParameters = value; }
		}

		public bool? ShowSuperElementsNames { get; set; }

		public bool? ShowInheritedFields { get; set; }

		public bool? ShowAssociationAttributes { get; set; }

		// Like the other parts: the element's own setting, else the diagram's (a new diagram's
		// when there is no diagram, which hides these three).
		public bool AreSuperElementsNamesDisplayed => ShowSuperElementsNames ?? ParentDiagram?.PartSettings.ShowSuperElementsNames ?? false;

		public bool AreInheritedFieldsDisplayed => ShowInheritedFields ?? ParentDiagram?.PartSettings.ShowInheritedFields ?? false;

		public bool AreAssociationAttributesDisplayed => ShowAssociationAttributes ?? ParentDiagram?.PartSettings.ShowAssociationAttributes ?? false;

		/// <summary>
		/// The attributes that the attributes compartment lists: the class's own, then, where they
		/// are shown, those its associations give it and those it inherits (these two read-only).
		/// </summary>
		private List<AttributeField> GetDisplayedAttributes()
		{
			// The concatenation keeps the class's own attributes first; Distinct keeps the first
			// occurrence of each, so an attribute reached twice is listed once, at its earliest
			// place.
			IEnumerable<AttributeField> attributes = ModelElement.Attributes;
			if (AreAssociationAttributesDisplayed)
				attributes = attributes.Concat(ModelElement.GetAssociationAttributes());
			if (AreInheritedFieldsDisplayed)
				attributes = attributes.Concat(ModelElement.GetInheritedAttributes());
			return attributes.Distinct().ToList();
		}

		/// <summary>The class's own operations, then, where inherited fields are shown, its super classes' (read-only).</summary>
		private List<OperationField> GetDisplayedOperations()
		{
			return AreInheritedFieldsDisplayed
				? ModelElement.Operations.Concat(ModelElement.GetInheritedOperations()).Distinct().ToList()
				: ModelElement.Operations.ToList();
		}

		/// <summary>The names of the classes that this class specializes directly, or null when they are not shown or there are none.</summary>
		private string GetSuperElementsNames()
		{
			// Both the hidden setting and an empty list of general classifiers give null, and
			// callers use null to skip the line altogether; super classes A and B give "A, B".
			var names = AreSuperElementsNamesDisplayed ? ModelElement.GetGeneralClassifiers().Select(x => x.Name).ToList() : null;
			return names?.Count > 0 ? string.Join(", ", names) : null;
		}

		public override RectangleF OutlineBounds
		{
			get
			{
				// The same test as in DrawTemplateParameters, so the outline grows only when the
				// box is actually drawn and the class has at least one template parameter.
				if ((this.showTemplateParameters ??
					 (ParentDiagram == null || ParentDiagram.PartSettings.ShowTemplateParameters)) &&
					ModelElement.TemplateParameters.Count > 0)
				{
					// Template parameters appear outside of the element, so we must account for their space when computing the outline bounds
					return RectangleF.Union(base.OutlineBounds, templateBoxBounds);
				}
				return base.OutlineBounds;
			}
		}

		#region Constructors

		protected ConcreteUmlClass()
		{
		}

		public ConcreteUmlClass(UmlClass umlClass) : base(umlClass)
		{
		}

		public ConcreteUmlClass(UmlClass umlClass, RectangleF bounds) : base(umlClass, bounds)
		{
		}

		#endregion

		/// <summary>
		/// These three helpers add italic for abstract, underline for static, or both, to the
		/// incoming font style and keep its other flags, so a bold style becomes bold italic for an
		/// abstract member.
		/// </summary>
		private TextStyle GetAbstractStyle(TextStyle style)
		{
			return TextStyle.WithDifferentFontStyle(style, style.Font.Style | FontStyle.Italic);
		}

		private TextStyle GetStaticStyle(TextStyle style)
		{
			return TextStyle.WithDifferentFontStyle(style, style.Font.Style | FontStyle.Underline);
		}

		private TextStyle GetAbstractStaticStyle(TextStyle style)
		{
			return TextStyle.WithDifferentFontStyle(style, style.Font.Style | FontStyle.Underline | FontStyle.Italic);
		}

		#region Drawing

		protected override void DrawElement(DiagramDrawer drawer, DrawingParameters param)
		{
			// Layout is computed lazily, here on draw, once it is flagged invalid or once the hash
			// of layout-affecting state differs from the one stored by the last CalculateLayout,
			// for example after an attribute is added.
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

			// Draw lines on left and right side if the class is active
			if (ModelElement.IsActive)
			{
				// An active class gets a vertical line at each side, inset by twice the border
				// width plus 3; CalculateLayout narrows innerBounds by the same amount on both
				// sides, so text stays between these lines.
				float x1 = bounds.X + (Style.Border.BorderWidth * 2) + 3;
				float x2 = bounds.Right - (Style.Border.BorderWidth * 2) - 3;
				float y1 = bounds.Y;
				float y2 = bounds.Bottom;

				drawer.DrawInnerLine(Style, x1, y1, x1, y2);
				drawer.DrawInnerLine(Style, x2, y1, x2, y2);
			}

			// The element rectangle is converted to screen coordinates and widened by 2 before
			// clipping.
			drawer.Graphics.SetClip(
				DrawingUtils.InflateRectangle(
					drawer.RectangleToScreen(new RectangleF(Bounds.X, Bounds.Y, Bounds.Width, Bounds.Height)), 2));

			// Everything in this class (excepting the template parameters) is drawn inside a clipping rectangle, preventing
			// stereotypes or fields from being drawn outside the class edges
			DrawStereotypes(drawer, param);

			DrawName(drawer, param);

			// Drawn with the stereotype text style into the bounds that CalculateLayout reserved
			// just under the name.
			if (GetSuperElementsNames() is { } superElementsNames)
			{
				drawer.DrawString(superElementsNames, Style.StereotypeTextStyle, superElementsNamesBounds);
			}

			DrawTaggedValues(drawer, param);

			if (AreFieldsDisplayed)
			{
				// The line under the name area is drawn only when at least one compartment follows
				// it.
				if (AreAttributesDisplayed || AreOperationsDisplayed)
				{
					drawer.DrawLine(Style, new PointF(Bounds.Left, afterNameLineY), new PointF(Bounds.Right, afterNameLineY));
				}
			}

			DrawAttributes(drawer);

			if (AreFieldsDisplayed && AreAttributesDisplayed)
			{
				// 3 below afterAttributesLineY, inside the 5 plus vertical padding gap that
				// CalculateAttributesLayout leaves before the operations.
				drawer.DrawLine(Style, new PointF(Bounds.Left, afterAttributesLineY + 3), new PointF(Bounds.Right, afterAttributesLineY + 3));
			}

			DrawOperations(drawer);

			// The clip must be reset before the template box, because that box lies partly outside
			// the element.
			drawer.Graphics.ResetClip();

			// The template parameters are drawn outside the class area
			DrawTemplateParameters(drawer, param);
		}

		private void DrawOperations(DiagramDrawer drawer)
		{
			if (AreFieldsDisplayed && AreOperationsDisplayed)
			{
				// CalculateOperationsLayout measures text with the visibility sign always
				// included, and GetLayoutHash leaves this setting out, so toggling it changes only
				// the drawn text and does not trigger a new layout.
				bool showOperationVisibility = this.showOperationVisibility ??
											   (ParentDiagram == null ||
												ParentDiagram.PartSettings.ShowOperationVisibility);

				// Walks the ConcreteFields that layout placed rather than the model lists, so
				// inherited operations are drawn too, each at its computed bounds.
				foreach (ConcreteField concreteField in Fields)
				{
					if (concreteField.Field is OperationField)
					{
						OperationField field = (OperationField) concreteField.Field;

						field.DrawBackground(drawer, concreteField.Bounds);
						// Abstract and static gives italic plus underline, abstract alone italic,
						// static alone underline; the field's own override is applied last and
						// wins over these.
						TextStyle style;
						if (field.IsAbstract)
						{
							if (field.IsStatic)
							{
								style = GetAbstractStaticStyle(Style.TextStyle);
							}
							else
							{
								style = GetAbstractStyle(Style.TextStyle);
							}
						}
						else if (field.IsStatic)
						{
							style = GetStaticStyle(Style.TextStyle);
						}
						else
						{
							style = Style.TextStyle;
						}
						style = field.OverrideTextStyle(style);
						string text = field.GetOperationString(showOperationVisibility, AreOperationParametersDisplayed);

						// The highlight is painted before the text so the text stays on top of it.
						if (drawer.HighlightEnabled && drawer.HighlightElement == this &&
							drawer.HighlightPartType == PartType.Attribute && drawer.HighlightPart == field)
						{
							drawer.DrawTextHighlight(style, text, concreteField.TextBounds);
						}

						drawer.DrawString(text, style, concreteField.TextBounds);
						field.DrawBorder(drawer, concreteField.Bounds);
					}
				}
			}
		}

		private void DrawAttributes(DiagramDrawer drawer)
		{
			if (AreFieldsDisplayed && AreAttributesDisplayed)
			{
				bool showAttributeVisibility = this.showAttributeVisibility ??
											   (ParentDiagram == null || ParentDiagram.PartSettings.ShowAttributeVisibility);

				// Same pattern as DrawOperations: background, style by abstract and static, the
				// field's override, optional highlight, text, then border.
				foreach (ConcreteField concreteField in Fields)
				{
					AttributeField field = concreteField.Field as AttributeField;
					if (field != null)
					{
						field.DrawBackground(drawer, concreteField.Bounds);
						TextStyle style;
						if (field.IsAbstract)
						{
							if (field.IsStatic)
							{
								style = GetAbstractStaticStyle(Style.TextStyle);
							}
							else
							{
								style = GetAbstractStyle(Style.TextStyle);
							}
						}
						else if (field.IsStatic)
						{
							style = GetStaticStyle(Style.TextStyle);
						}
						else
						{
							style = Style.TextStyle;
						}
						style = field.OverrideTextStyle(style);
						string text = field.GetAttributeString(showAttributeVisibility);

						if (drawer.HighlightEnabled && drawer.HighlightElement == this &&
							drawer.HighlightPartType == PartType.Attribute && drawer.HighlightPart == field)
						{
							drawer.DrawTextHighlight(style, text, concreteField.TextBounds);
						}

						drawer.DrawString(text, style, concreteField.TextBounds);
						field.DrawBorder(drawer, concreteField.Bounds);
					}
				}
			}
		}

		public override void DrawCompartment(int index, DiagramDrawer drawer, DrawingParameters param, Rectangle bounds)
		{
			// The base part is drawn first; the switch then lays out and draws one compartment
			// inside the caller's bounds, starting at its top.
			base.DrawCompartment(index, drawer, param, bounds);

			float y = bounds.Y;
			switch (index)
			{
				case 0: // Name compartment
					// templateBoxBounds starts as the compartment rectangle and is replaced by
					// CalculateTemplateParameters when template parameters are shown.
					templateBoxBounds = bounds;
					CalculateTemplateParameters(drawer, templateBoxBounds, ref y);
					DrawTemplateParameters(drawer, param);
					break;
				case 1: // Attribute
					CalculateAttributesLayout(drawer, bounds, ref y);
					DrawAttributes(drawer);
					break;
				case 2: // Operation
					CalculateOperationsLayout(drawer, bounds, ref y);
					DrawOperations(drawer);
					break;
				case 3: // Tagged values
					CalculateTaggedValues(drawer, bounds, ref y);
					DrawTaggedValues(drawer, param);
					break;
				default:
					break;
			}
		}

		private void DrawTemplateParameters(DiagramDrawer drawer, DrawingParameters param)
		{
			// Draws a dashed border with 4 units on and 4 off around templateBoxBounds, then each
			// template parameter at the bounds CalculateTemplateParameters gave it.
			if ((showTemplateParameters ?? (ParentDiagram == null || ParentDiagram.PartSettings.ShowTemplateParameters)) &&
				ModelElement.TemplateParameters.Count > 0)
			{
				drawer.DrawRectangleBackground(Style, templateBoxBounds);

				using (Pen p = new Pen(Style.Border.BorderColor, Style.Border.BorderWidth))
				{
					p.DashStyle = System.Drawing.Drawing2D.DashStyle.Custom;
					p.DashPattern = new[] {4f, 4f};
					drawer.DrawRectangle(p, templateBoxBounds);
				}

				foreach (ConcreteField concreteField in Fields)
				{
					if (concreteField.Field is UmlTemplateParameter)
					{
						UmlTemplateParameter field = (UmlTemplateParameter) concreteField.Field;
						drawer.DrawString(field.ToString(), Style.TextStyle, concreteField.Bounds);
					}
				}
			}
		}

		#endregion

		protected override int GetLayoutHash()
		{
			// The hash is a sum of the hash codes of inputs that change the layout; the order of
			// the contributions does not matter.
			int hash = 0;
			hash += Name.GetHashCode();
			hash += Stereotypes.Count.GetHashCode();
			hash += ShowStereotypes.GetHashCode();
			hash += ShowTaggedValues.GetHashCode();
			hash += ShowCustomId.GetHashCode();
			hash += ShowAttributes.GetHashCode();
			hash += ShowOperations.GetHashCode();
			hash += ShowOperationParameters.GetHashCode();
			// The parts that other elements give the class: their counts and the super classes' names.
			hash += 31 * GetDisplayedAttributes().Count + 37 * GetDisplayedOperations().Count;
			hash += GetSuperElementsNames()?.GetHashCode() ?? 0;

			if (Style != null)
			{
				hash += Style.GetHashCode();
			}

			UmlClass umlClass = ModelElement;
			hash += umlClass.Operations.Count.GetHashCode();
			hash += umlClass.Attributes.Count.GetHashCode();
			hash += umlClass.TemplateParameters.Count.GetHashCode();

			// Tagged values count only while they are shown, so adding one to a hidden list does
			// not trigger a layout.
			if (umlClass.TaggedValues != null && AreTaggedValuesDisplayed)
			{
				hash += umlClass.TaggedValues.Count.GetHashCode();
			}

			return hash;
		}

		/// <summary>
		/// The layout runs top to bottom by advancing y: template parameters (which add 10),
		/// stereotypes, the name, super class names, tagged values, the separator gap, attributes,
		/// then operations.
		/// </summary>
		protected override void CalculateLayout(DiagramDrawer drawer)
		{
			// InnerBounds: element bounds minus padding
			RectangleF innerBounds = DrawingUtils.GetInnerBounds(bounds, Style.Padding);

			// Clear any fields in case we've changed them in some way (added, removed, changed)
			ClearFields(0);

			// Offset element for active classes (class lines on left and right edge of element)
			if (ModelElement.IsActive)
			{
				innerBounds.X += 3 + (Style.Border.BorderWidth*2);
				innerBounds.Width -= 6 + (Style.Border.BorderWidth * 4);
			}

			// Start y position of line of text, vertical start offset of each component
			float y = innerBounds.Y;

			CalculateTemplateParameters(drawer, innerBounds, ref y);
			CalculateStereotypesLayout(drawer, innerBounds, ref y);

			// Measured at the inner width, so a long name wraps and raises nameHeight; the stored
			// width is truncated to an int plus 1.
			float nameHeight = drawer.MeasureNameString(Style, GetDisplayedName(), innerBounds.Width).Height;

			NameBounds = new RectangleF(innerBounds.Left, y, (int) innerBounds.Width + 1, nameHeight);
			y += NameBounds.Height;
			superElementsNamesBounds = RectangleF.Empty;
			if (GetSuperElementsNames() is { } superElementsNames)
			{
				float height = drawer.MeasureString(Style.StereotypeTextStyle, superElementsNames, innerBounds.Width).Height;
				superElementsNamesBounds = new RectangleF(innerBounds.Left, y, (int) innerBounds.Width + 1, height);
				y += height;
			}
			CalculateTaggedValues(drawer, innerBounds, ref y);

			// We should have a copy of y here before we start fiddling with its value
			float afterTaggedValuesY = y;

			// afterNameLineY is the position of the line separating the name area from the fields
			afterNameLineY = y + 4 + Style.Padding.Bottom;

			// The gap after the separator is 8 plus the vertical padding; with a padding of 5 at
			// top and bottom the line sits at y + 9 and the first attribute starts at y + 18.
			y += 8 + Style.Padding.Vertical;

			CalculateAttributesLayout(drawer, innerBounds, ref y);
			CalculateOperationsLayout(drawer, innerBounds, ref y);

			// With no compartment shown, the name grows to take the remaining height. For example,
			// inner top 0 and height 100, name at 10 with bottom 30, and tagged values ending at
			// 50 give a new height of 100 − 10 − 20 = 70, bottom 80 and an offset of 50. The super
			// names and tagged values then move down 50, so they end at the inner bottom.
			if (!AreFieldsDisplayed || (!AreAttributesDisplayed && !AreOperationsDisplayed))
			{
				// We're not displaying fields. We need to make the name and tagged values bounds take up the rest of the space

				// Attempt to track how much we're offsetting NameBounds (Y)
				float bottomDifference = NameBounds.Bottom;

				NameBounds = new RectangleF(NameBounds.X, NameBounds.Y, NameBounds.Width, innerBounds.Height - (NameBounds.Y - innerBounds.Y) - (afterTaggedValuesY - NameBounds.Bottom));

				// Calcluate final difference
				bottomDifference = NameBounds.Bottom - bottomDifference;
				superElementsNamesBounds.Offset(0, bottomDifference);

				// Now adjust the n remaining fields
				Fields.AsParallel().Where(x => x.Field is TaggedValueField).ForAll(x =>
					{
						x.Bounds = DrawingUtils.OffsetRectangle(x.Bounds, 0, bottomDifference);
						x.TextBounds = x.Bounds;
					});

				// Rework position of afterNameLineY (top of tagged values)
				afterNameLineY = NameBounds.Bottom + Style.Padding.Bottom + 4;
			}

			ConfirmFieldLayout();

			// Layout is valid
			cachedLayoutHash = GetLayoutHash();
			LayoutInvalidated = false;
		}

		/// <summary>
		/// Each operation gets a full-width row whose height is the text height rounded up plus
		/// padding and margin; text height 14.2 with vertical padding 4 and margin 2 gives 15 + 6 =
		/// 21. Bounds is the row less its margin, TextBounds is that less the padding.
		/// </summary>
		private void CalculateOperationsLayout(DiagramDrawer drawer, RectangleF bounds, ref float y)
		{
			if (AreFieldsDisplayed && AreOperationsDisplayed)
			{
				// Loop through all operations
				foreach (OperationField field in GetDisplayedOperations())
				{
					TextStyle style = field.OverrideTextStyle(Style.TextStyle);
					Padding padding = field.GetPadding();
					Padding margin = field.GetMargin();

					// Measured with the visibility sign shown, whatever the setting; see
					// DrawOperations.
					int height = (int) Math.Ceiling(drawer.MeasureString(style, field.GetOperationString(true, 
						AreOperationParametersDisplayed),
						bounds.Width - padding.Horizontal - margin.Horizontal).Height);

					RectangleF itemBounds = new RectangleF(bounds.X, y,
						(int) bounds.Width + 1,
						height + padding.Vertical + margin.Vertical);

					RectangleF margined = DrawingUtils.DeflateRectangle(itemBounds, margin);
					RectangleF padded = DrawingUtils.DeflateRectangle(margined, padding);
					ConcreteField concreteField = ConfirmField(field);
					concreteField.Bounds = margined;
					concreteField.TextBounds = padded;
					// Inherited operations are shown only; they are edited in their own class.
					concreteField.IsSelectable = concreteField.IsMoveable = ModelElement.Operations.Contains(field);
					y += itemBounds.Height;
				}
				// Leaves 5 below the last operation.
				y += 5;
			}
		}

		/// <summary>
		/// Same row layout as CalculateOperationsLayout, over the displayed attributes, including
		/// association and inherited ones when those are shown.
		/// </summary>
		private void CalculateAttributesLayout(DiagramDrawer drawer, RectangleF bounds, ref float y)
		{
			if (AreFieldsDisplayed && AreAttributesDisplayed)
			{
				foreach (AttributeField field in GetDisplayedAttributes())
				{
					TextStyle style = field.OverrideTextStyle(Style.TextStyle);
					Padding padding = field.GetPadding();
					Padding margin = field.GetMargin();

					int height = (int)Math.Ceiling(drawer.MeasureString(style, field.ToString(), (int)(bounds.Width - padding.Horizontal - margin.Horizontal)).Height);
					RectangleF itemBounds = new RectangleF(bounds.X, y,
						(int)bounds.Width + 1,
						height + padding.Vertical + margin.Vertical);

					RectangleF margined = DrawingUtils.DeflateRectangle(itemBounds, margin);
					RectangleF padded = DrawingUtils.DeflateRectangle(margined, padding);
					ConcreteField concreteField = ConfirmField(field);
					concreteField.Bounds = margined;
					concreteField.TextBounds = padded;
					// Association and inherited attributes are shown only; they are edited where they belong.
					concreteField.IsSelectable = concreteField.IsMoveable = ModelElement.Attributes.Contains(field);
					y += itemBounds.Height;
				}
				// Marks where DrawElement puts the attribute separator; y then skips 5 plus the
				// vertical padding before the operations.
				afterAttributesLineY = y + 1 + Style.Padding.Bottom;
				y += 5 + Style.Padding.Vertical;
			}
		}

		/// <summary>
		/// The parameters are first stacked from a relative top of 0 and measured at width 2000.
		/// innerWidth ends between the widest parameter's width and that width plus 10.
		/// </summary>
		private void CalculateTemplateParameters(DiagramDrawer drawer, RectangleF bounds, ref float y)
		{
			if ((showTemplateParameters ?? (ParentDiagram == null || ParentDiagram.PartSettings.ShowTemplateParameters)) &&
				ModelElement.TemplateParameters.Count != 0)
			{
				List<ConcreteField> concreteFields = new List<ConcreteField>();

				float innerHeight = 0;
				float innerWidth = 0;

				foreach (UmlTemplateParameter field in ModelElement.TemplateParameters)
				{
					SizeF s = drawer.MeasureOtherString(Style, field.ToString(), 2000);

					if (innerWidth < s.Width)
					{
						innerWidth = s.Width + 10;
					}

					RectangleF itemBounds = new RectangleF(bounds.X, innerHeight, bounds.Width, s.Height);

					ConcreteField concreteField = ConfirmField(field);
					concreteField.Bounds = itemBounds;
					concreteField.TextBounds = itemBounds;
					concreteField.IsSelectable = true;
					concreteField.IsMoveable = true;
					concreteFields.Add(concreteField);
					innerHeight += itemBounds.Height;
				}

				// Template box in upper right corner of entity
				float outerHeight = concreteFields[concreteFields.Count - 1].Bounds.Bottom - concreteFields[0].Bounds.Y;
				float x;

				// The box normally starts innerWidth − 20 left of the right edge, so it hangs 20
				// past the right side; a box wider than the bounds starts 20 right of the left
				// edge instead.
				if (bounds.Width < innerWidth)
				{
					x = bounds.X + 20;
				}
				else
				{
					x = bounds.Right - innerWidth + 20;
				}

				foreach (ConcreteField concreteField in concreteFields)
				{
					// Each row is moved so the box's bottom lands 10 below the current y and the
					// box rises above it. Two rows of 15 with y = 5 give outerHeight 30, so the
					// rows start at −15 and 0 and the box spans −15 to 15.
					concreteField.Bounds = new RectangleF(x, y + concreteField.Bounds.Y - outerHeight + 10, 
						innerWidth, concreteField.Bounds.Height);
					concreteField.TextBounds = concreteField.Bounds;
				}
				
				templateBoxBounds = new RectangleF(concreteFields[0].Bounds.X, 
					concreteFields[0].Bounds.Y, innerWidth, outerHeight);

				// Content below starts at the box's bottom edge.
				y += 10;
			}
		}

		#region FileIO

		public override void SaveDetails(SimXmlWriter sxw)
		{
			XmlTextWriter xw = sxw.Writer;

			// Only overrides that are set are written, so a missing attribute means the element
			// follows the diagram; LoadItemDetails reads the same nine attribute names.
			xw.WriteStartElement("class");

			if (showAttributes != null)
			{
				xw.WriteAttributeString("show-attributes", SimXmlWriter.BooleanToString((bool)showAttributes));
			}

			if (showOperations != null)
			{
				xw.WriteAttributeString("show-operations", SimXmlWriter.BooleanToString((bool)showOperations));
			}

			if (showOperationParameters != null)
			{
				xw.WriteAttributeString("show-operation-parameters", SimXmlWriter.BooleanToString((bool)showOperationParameters));
			}

			if (showTemplateParameters != null)
			{
				xw.WriteAttributeString("show-template-parameters", SimXmlWriter.BooleanToString((bool)showTemplateParameters));
			}

			if (showAttributeVisibility != null)
			{
				xw.WriteAttributeString("show-attribute-visibility", SimXmlWriter.BooleanToString((bool)showAttributeVisibility));
			}

			if (showOperationVisibility != null)
			{
				xw.WriteAttributeString("show-operation-visibility", SimXmlWriter.BooleanToString((bool)showOperationVisibility));
			}

			if (ShowSuperElementsNames != null)
			{
				xw.WriteAttributeString("show-super-elements-names", SimXmlWriter.BooleanToString((bool)ShowSuperElementsNames));
			}

			if (ShowInheritedFields != null)
			{
				xw.WriteAttributeString("show-inherited-fields", SimXmlWriter.BooleanToString((bool)ShowInheritedFields));
			}

			if (ShowAssociationAttributes != null)
			{
				xw.WriteAttributeString("show-association-attributes", SimXmlWriter.BooleanToString((bool)ShowAssociationAttributes));
			}

			xw.WriteEndElement();
		}

		public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
		{
		}

		public override void LoadItemDetails(SimXmlReader reader, XElement elem)
		{
			// When elem or its "class" child is missing, the overrides keep their current values.
			if (elem != null)
			{
				XElement infoElement = elem.Element("class");

				if (infoElement != null)
				{
					showAttributes = SimXmlReader.GetNullableBoolean(infoElement.Attribute("show-attributes"));
					showOperations = SimXmlReader.GetNullableBoolean(infoElement.Attribute("show-operations"));
					showOperationParameters = SimXmlReader.GetNullableBoolean(infoElement.Attribute("show-operation-parameters"));
					showTemplateParameters = SimXmlReader.GetNullableBoolean(infoElement.Attribute("show-template-parameters"));
					showAttributeVisibility = SimXmlReader.GetNullableBoolean(infoElement.Attribute("show-attribute-visibility"));
					showOperationVisibility = SimXmlReader.GetNullableBoolean(infoElement.Attribute("show-operation-visibility"));
					ShowSuperElementsNames = SimXmlReader.GetNullableBoolean(infoElement.Attribute("show-super-elements-names"));
					ShowInheritedFields = SimXmlReader.GetNullableBoolean(infoElement.Attribute("show-inherited-fields"));
					ShowAssociationAttributes = SimXmlReader.GetNullableBoolean(infoElement.Attribute("show-association-attributes"));
				}
			}
		}

		#endregion

		public override RectangleF GetAutoSize(DiagramDrawer drawer, bool includeNested = true, int maxWidth = 0)
		{
			// The default cap is 350 when maxWidth is 0, and the width starts at a minimum of 60;
			// a name 120.3 wide measures to 125 and becomes the width.
			float maxAutosizeWidth = maxWidth == 0 ? 350 : maxWidth;
			float width = 60, height;
			int subWidth = 0;

			// Start with the height of the name in the top inner area offset by half the height not used by the offset
			// Try and make the outer width of the name 60
			SizeF sz = drawer.MeasureNameString(Style, GetDisplayedName(), maxAutosizeWidth);

			subWidth = (int)sz.Width + 5;
			if (subWidth > width)
			{
				width = subWidth;
			}

			// The name contributes 5 plus its height rounded up, then the same 8 plus vertical
			// padding gap as CalculateLayout's separator.
			height = 5 + (int)Math.Ceiling(sz.Height);

			height += 8 + Style.Padding.Vertical;
			height += (int)CalculateStereotypesAutoHeight(drawer, maxAutosizeWidth, ref width);
			height += (int)CalculateTaggedValueAutoHeight(drawer, maxAutosizeWidth, ref width);
			if (GetSuperElementsNames() is { } superElementsNames)
			{
				sz = drawer.MeasureString(Style.StereotypeTextStyle, superElementsNames, maxAutosizeWidth);
				width = Math.Max(width, (int)sz.Width + 5);
				height += (int)Math.Ceiling(sz.Height);
			}
			width = (int)width;

			// Process attribute boxes
			if (AreAttributesDisplayed)
			{
				foreach (AttributeField field in GetDisplayedAttributes())
				{
					Padding padding = field.GetPadding();
					Padding margin = field.GetMargin();
					TextStyle style = field.OverrideTextStyle(Style.TextStyle);
					sz = drawer.MeasureString(style, field.ToString(), maxAutosizeWidth);
					subWidth = (int)Math.Ceiling(sz.Width + padding.Horizontal + margin.Horizontal);

					if (subWidth > width)
					{
						width = subWidth;
					}

					height += (int)Math.Ceiling(sz.Height) + padding.Vertical + margin.Vertical;
				}

				height += 5 + Style.Padding.Vertical;
			}

			// Process operation boxes
			if (AreOperationsDisplayed)
			{
				foreach (OperationField field in GetDisplayedOperations())
				{
					Padding padding = field.GetPadding();
					Padding margin = field.GetMargin();
					TextStyle style = field.OverrideTextStyle(Style.TextStyle);
					sz = drawer.MeasureString(style, field.GetOperationString(true, AreOperationParametersDisplayed), maxAutosizeWidth);
					subWidth = (int) Math.Ceiling(sz.Width + padding.Horizontal + margin.Horizontal);

					if (subWidth > width)
					{
						width = subWidth;
					}

					height += (int)Math.Ceiling(sz.Height) + padding.Vertical + margin.Vertical;
				}

				height += 5 + Style.Padding.Vertical;
			}

			// Adds the same 6 plus four border widths that CalculateLayout takes off for the
			// active class lines.
			if (ModelElement.IsActive)
			{
				// Active class lines
				width += (int)(6 + (Style.Border.BorderWidth*4));
			}

			// Return what we've calculated.
			return new RectangleF(Bounds.X, Bounds.Y, (int)Math.Ceiling(width + Style.Padding.Horizontal), height + Style.Padding.Vertical);
		}

		public override DiagramNavigableField EditNextField(IElementEditor diagramControl, DiagramNavigableField editedField, bool reverseOrder, bool nextSection)
		{
			// Only the class's own lists are indexed here, so an association or inherited
			// attribute gives an index of −1 and stops navigation.
			if (editedField.FieldObject is AttributeField && editedField.Parent is ConcreteUmlClass)
			{
				UmlClass umlClass = ((ConcreteUmlClass)editedField.Parent).ModelElement;
				int attributeIndex = umlClass.Attributes.IndexOf((AttributeField)editedField.FieldObject);

				if (attributeIndex < 0)
				{
					// The edited attribute doesn't belong to the class
					return null;
				}

				// Moving forward past the last attribute runs the add command with the global
				// default visibility and returns null instead of a field.
				if (attributeIndex == umlClass.Attributes.Count - 1 && !reverseOrder)
				{
					// Final element, add a new attribute
					ParentDiagram.Project.Execute(
						new AddAttributeCommand((ConcreteUmlClass) editedField.Parent, umlClass, diagramControl,
						                        DefaultElementSettings.GlobalDefault.DefaultAttributeVisibility));

					return null;
				}

				// Return the attribute before (up) or after (down)
				return reverseOrder 
					? editedField.Parent.GetField(umlClass.Attributes[Math.Max(attributeIndex - 1, 0)]) 
					: editedField.Parent.GetField(umlClass.Attributes[attributeIndex + 1]);
			}

			if (editedField.FieldObject is OperationField && editedField.Parent is ConcreteUmlClass)
			{
				UmlClass umlClass = ((ConcreteUmlClass) editedField.Parent).ModelElement;
				int opIndex = umlClass.Operations.IndexOf((OperationField) editedField.FieldObject);

				if (opIndex < 0)
				{
					// The edited operation doesn't belong to the class
					return null;
				}

				if (opIndex == umlClass.Operations.Count - 1 && !reverseOrder)
				{
					// Final element, add a new operation
					ParentDiagram.Project.Execute(
						new AddOperationCommand((ConcreteUmlClass) editedField.Parent, umlClass, diagramControl,
						                        DefaultElementSettings.GlobalDefault.DefaultOperationVisibility));

					return null;
				}

				// Return the operation before (up) or after (down)
				return reverseOrder
					? editedField.Parent.GetField(umlClass.Operations[Math.Max(opIndex - 1, 0)])
					: editedField.Parent.GetField(umlClass.Operations[opIndex + 1]);
			}

			// Template parameters follow the same rule: stop on a foreign field, add past the
			// last, clamp at the first.
			if (editedField.FieldObject is UmlTemplateParameter && editedField.Parent is ConcreteUmlClass)
			{
				UmlClass umlClass = ((ConcreteUmlClass) editedField.Parent).ModelElement;
				int templateIndex = umlClass.TemplateParameters.IndexOf((UmlTemplateParameter) editedField.FieldObject);

				if (templateIndex < 0)
				{
					// The edited template parameter doesn't belong to the class
					return null;
				}

				if (templateIndex == umlClass.TemplateParameters.Count - 1 && !reverseOrder)
				{
					// Final element, add a new template parameter
					ParentDiagram.Project.Execute(
						new AddTemplateParameterCommand((ConcreteUmlClass)editedField.Parent, diagramControl));

					return null;
				}

				// Return the template parameter before (up) or after (down)
				return reverseOrder
					? editedField.Parent.GetField(umlClass.TemplateParameters[Math.Max(templateIndex - 1, 0)])
					: editedField.Parent.GetField(umlClass.TemplateParameters[templateIndex + 1]);
			}

			return null;
		}

		public override ItemGrip GetGripTypeAt(Point location)
		{
			// Checked before the base grips so that where the template box overlaps the corner it
			// acts as a move handle.
			if (templateBoxBounds.Contains(location))
			{
				// The template parameter box is a move area.
				return ItemGrip.MoveArea;
			}

			// Not on a template parameter box, let the ConcreteEntity class handle it.
			return base.GetGripTypeAt(location);
		}

		public override bool ContainsPoint(Point point, bool ignoreLabels)
		{
			// The template box counts as part of the element for hit testing, although it lies
			// partly outside the rotated selection bounds.
			return SelectionBoundsAfterRotation.Contains(point) || templateBoxBounds.Contains(point);
		}

		public bool AreAttributesDisplayed
		{
			get
			{
				// AreFieldsDisplayed gates both compartments; a null override then uses the
				// diagram's setting, and with no diagram they are shown.
				return AreFieldsDisplayed && (showAttributes ?? (ParentDiagram == null || ParentDiagram.PartSettings.ShowAttributes));
			}
		}

		public bool AreOperationsDisplayed
		{
			get
			{
				return AreFieldsDisplayed && (showOperations ?? (ParentDiagram == null || ParentDiagram.PartSettings.ShowOperations)); 
			}
		}

		public bool AreOperationParametersDisplayed
		{
			get {
				return showOperationParameters ?? (ParentDiagram == null || ParentDiagram.PartSettings.ShowOperationParameters);
			}
		}

		public override bool IsDisplayed(object field)
		{
			if (base.IsDisplayed(field))
			{
				// An attribute counts as displayed only when its compartment is shown, layout gave
				// it a ConcreteField, and its top lies above the element's bottom, so rows cut off
				// by a short box are excluded.
				if (field is AttributeField)
				{
					if (!AreAttributesDisplayed)
					{
						return false;
					}

					ConcreteField concreteField = Fields.FirstOrDefault(x => x.Field == field);

					if (concreteField == null)
					{
						return false;
					}

					return concreteField.Bounds.Y < bounds.Bottom;
				}
				else if (field is OperationField)
				{
					return AreOperationsDisplayed;
				}
			}

			return true;
		}

		public override bool IsInContainerMainArea(Point location)
		{
			// Every point outside the name bounds counts as the container's main area.
			return !NameBounds.Contains(location);
		}
	}
}
