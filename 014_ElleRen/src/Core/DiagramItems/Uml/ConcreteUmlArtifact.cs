/*
 * Draws a UML artifact as a box with a document icon and optional attribute and operation
 * compartments, and keeps per-element overrides for which compartments and visibility signs
 * appear. Each nullable show flag wins when set; when it is null the parent diagram's part setting
 * applies, and with no parent diagram the result is true. CalculateLayoutInternal records the Y
 * positions (afterNameLineY, afterAttributesLineY, nameSectionY) that DrawElement reads for
 * separator lines and the icon area, so layout has to run before drawing. SaveDetails writes only
 * the flags that are set into an "artifact" element, LoadItemDetails reads them back, and
 * GetAutoSize estimates a size from the name, stereotypes, tagged values and compartments.
 */
using ElleRen.Core.DiagramItems.Concrete;
using System;
using DiagramDrawer = ElleRen.Core.DiagramRendering.DiagramDrawer;
using System.Drawing;
using ElleRen.Core.DiagramItems.Fields;
using ElleRen.Core.DiagramItems.Uml.Interfaces;
using ElleRen.Core.Projecting;
using System.Linq;
using Shapes = ElleRen.Core.DiagramRendering.Shapes;
using Rectangle = System.Drawing.Rectangle;
using ElleRen.Core.ProjectXml;
using ElleRen.ProjectXml;
using System.Xml.Linq;
using DrawingParameters = ElleRen.Core.DiagramRendering.DrawingParameters;
using GarreTix.Common.Drawing;
using ElleRen.Core.Common;
using ElleRen.Core.DiagramItems.Common;

namespace ElleRen.Core.DiagramItems.Uml
{
	[Serializable]
	public class ConcreteUmlArtifact<T> : ConcreteEntity<T>, IConcreteElementWithAttributes, IConcreteElementWithOperations
		where T : class, IUmlArtifact
	{
		public bool? ShowAttributes
		{
			get { return showAttributes; }
			set
			{
				// An unchanged value raises no change notification, and on a locked instance the
				// new value is dropped without any error.
				if (showAttributes != value)
				{
					if (!IsLockedInstance())
					{
						showAttributes = value;
						OnPropertyChanged(value, "ShowAttributes");
					}
				}
			}
		}

		public bool? ShowAttributeVisibility
		{
			get { return showAttributeVisibility; }
			set
			{
				if (showAttributeVisibility != value)
				{
					if (!IsLockedInstance())
					{
						showAttributeVisibility = value;
						OnPropertyChanged(value, "ShowAttributeVisibility");
					}
				}
			}
		}

		public bool IsAttributeVisibilitySignDisplayed
		{
			// Because ?? binds looser than ||, this reads as showAttributeVisibility ?? (no
			// diagram || diagram setting): an explicit false hides the sign even when the diagram
			// shows it.
			get { return showAttributeVisibility ?? ParentDiagram == null || ParentDiagram.PartSettings.ShowAttributeVisibility; }
		}

		public bool AreAttributesDisplayed
		{
			get
			{
				if (AreFieldsDisplayed)
				{
					// Attributes require fields to be shown at all, so an explicit true here is
					// still ignored when AreFieldsDisplayed is false.
					return showAttributes ?? (ParentDiagram == null || ParentDiagram.PartSettings.ShowAttributes);
				}
				return false;
			}
		}

		public bool? ShowOperations
		{
			get { return showOperations; }
			set
			{
				if (showOperations != value)
				{
					if (!IsLockedInstance())
					{
						showOperations = value;
						OnPropertyChanged(value, "ShowOperations");
					}
				}
			}
		}

		public bool? ShowOperationParameters
		{
			get { return showOperationParameters; }
			set
			{
				if (showOperationParameters != value)
				{
					if (!IsLockedInstance())
					{
						showOperationParameters = value;
						OnPropertyChanged(value, "ShowOperationParameters");
					}
				}
			}
		}

		public bool? ShowOperationVisibility
		{
			get { return showOperationVisibility; }
			set
			{
				if (showOperationVisibility != value)
				{
					if (!IsLockedInstance())
					{
						showOperationVisibility = value;
						OnPropertyChanged(value, "ShowOperationVisibility");
					}
				}
			}
		}

		public bool IsOperationVisibilitySignDisplayed
		{
			get { return showOperationVisibility ?? ParentDiagram == null || ParentDiagram.PartSettings.ShowOperationVisibility; }
		}

		public bool AreOperationsDisplayed
		{
			get
			{
				if (AreFieldsDisplayed)
				{
					return showOperations ?? (ParentDiagram == null || ParentDiagram.PartSettings.ShowOperations);
				}
				return false;
			}
		}

		public bool AreOperationParametersDisplayed
		{
			// Unlike attributes and operations, this does not check AreFieldsDisplayed.
			get { return showOperationParameters ?? ParentDiagram == null || ParentDiagram.PartSettings.ShowOperationParameters; }
		}

		public ConcreteUmlArtifact(T item)
			: base(item)
		{

		}

		public ConcreteUmlArtifact(T item, RectangleF bounds)
			: base(item, bounds)
		{

		}

		protected ConcreteUmlArtifact()
		{
			
		}

		protected override void DrawElement(DiagramDrawer drawer, DrawingParameters param)
		{
			ItemStyle style = param.GetStyle(Style);
			RectangleF bounds = Bounds;

			// Default and stereotype-icon styles draw the full box with compartments; any other
			// style draws only a document icon above the name.
			if (PresentationStyle == PresentationStyle.Default || PresentationStyle == PresentationStyle.StereotypeIcon)
			{
				DrawRectangle(drawer, param, bounds, 0, false, null, null, 1);

				Shapes.DrawDocument(drawer, param, style, GetIconBounds(), true);

				// Simplified rendering draws just the name and returns before the clip is set, so
				// skipping the ResetClip at the end is harmless.
				if (param.SimplifiedRendering)
				{
					DrawName(drawer, param, Rectangle.Round(bounds));
					return;
				}

				// Clips to the element's screen rectangle, grown by one pixel, so compartment text
				// cannot paint outside the box; the clip is reset after drawing.
				drawer.Graphics.SetClip(DrawingUtils.InflateRectangle(drawer.RectangleToScreen(new RectangleF(Bounds.X, Bounds.Y, Bounds.Width, Bounds.Height)), 1), System.Drawing.Drawing2D.CombineMode.Replace);

				DrawStereotypes(drawer, param, false);

				DrawName(drawer, param);

				DrawTaggedValues(drawer, param, false);

				if (AreFieldsDisplayed)
				{
					if (AreAttributesDisplayed || AreOperationsDisplayed)
					{
						// The separator under the name sits at afterNameLineY, which the last
						// layout pass computed.
						drawer.DrawLine(style, new PointF(Bounds.Left, afterNameLineY), new PointF(Bounds.Right, afterNameLineY));
					}
				}

				ElementWithAttributes elementWithAttributes = new ElementWithAttributes(this);
				elementWithAttributes.DrawAttributes(drawer, param);

				if (AreFieldsDisplayed && AreAttributesDisplayed)
				{
					// The line under the attributes is drawn 3 units below the Y that the
					// attribute layout reported.
					drawer.DrawLine(style, new PointF(Bounds.Left, afterAttributesLineY + 3), new PointF(Bounds.Right, afterAttributesLineY + 3));
				}

				ElementWithOperations elementWithOperations = new ElementWithOperations(this);
				elementWithOperations.DrawOperations(drawer, param);

				DrawFixedFields(drawer, param);

				if (ModelElement.HasStereotypes)
				{
					StereotypeProcessor compartments = new StereotypeProcessor(this);
					compartments.DrawStereotypeCompartments(drawer, param);
				}
			}
			else
			{
				// The icon fills the area from the top of the bounds down to nameSectionY; if the
				// name is at the very top, the height is zero or negative and the icon is skipped.
				RectangleF iconBounds = Bounds;
				iconBounds.Height = nameSectionY - iconBounds.Top;
				if (iconBounds.Height > 0.0f && iconBounds.Width > 0.0f)
				{
					Shapes.DrawDocument(drawer, param, style, iconBounds, false);
				}

				DrawStereotypes(drawer, param, false);

				DrawName(drawer, param);

				DrawTaggedValues(drawer, param, false);
			}

			drawer.Graphics.ResetClip();
		}

		/// <summary>
		/// Top of the name-and-fields area in non-default styles, set during layout and read by
		/// DrawElement.
		/// </summary>
		private float nameSectionY;


		/// <summary>
		/// Outline of a 10 by 15 page whose top-right corner is cut diagonally from (6,0) to
		/// (10,4).
		/// </summary>
		private static PointF[] iconPoints = new PointF[]
		{
			new PointF(0.0f, 0.0f),
			new PointF(0.0f, 15.0f),
			new PointF(10.0f, 15.0f),
			new PointF(10.0f, 4.0f),
			new PointF(6.0f, 0.0f)
		};

		private float afterAttributesLineY;
		private bool? showAttributes;
		private bool? showAttributeVisibility;

		private float afterOperationsLineY = 0.0f;
		private bool? showOperations;
		private bool? showOperationParameters;
		private bool? showOperationVisibility;

		protected override LayoutCalculationInfo CalculateLayoutInternal(DiagramDrawer drawer)
		{
			ItemStyle style = Style;
			RectangleF bounds = Bounds;
			float lastY = 0.0f;

			if (PresentationStyle == PresentationStyle.Default || PresentationStyle == PresentationStyle.StereotypeIcon)
			{
				RectangleF innerBounds = style.GetInnerBounds(bounds);

				// lastY is a running Y cursor; each layout step below places its content at the
				// cursor and advances it.
				lastY = innerBounds.Y;

				CalculateStereotypesLayout(drawer, innerBounds, ref lastY);

				float nameHeight = drawer.MeasureNameString(style, GetDisplayedName(), innerBounds.Width).Height;

				// The width is truncated and then increased by one, so a fractional inner width
				// such as 99.6 becomes 100.
				NameBounds = new RectangleF(innerBounds.Left, lastY, (int)(innerBounds.Width) + 1, nameHeight);

				lastY += NameBounds.Height;

				CalculateTaggedValues(drawer, innerBounds, ref lastY);

				float borderWidth = style.GetBorderWidth() + style.Padding.Vertical;

				// The name separator sits halfway through the gap made of border width and
				// vertical padding.
				afterNameLineY = lastY + borderWidth / 2;

				lastY += borderWidth;

				//calculate attribute positions
				ElementWithAttributes elementWithAttributes = new ElementWithAttributes(this);
				// The attribute layout advances this by ref, so afterwards it holds the Y for the
				// line under the attributes.
				afterAttributesLineY = lastY;

				elementWithAttributes.CalculateAttributesLayout(drawer, innerBounds, ref lastY, ref afterAttributesLineY, true);

				ElementWithOperations elementWithOperations = new ElementWithOperations(this);
				afterOperationsLineY = lastY;

				elementWithOperations.CalculateOperationsLayout(drawer, innerBounds, ref lastY, ref afterOperationsLineY, true);

				CalculateFixedFieldsLayout(drawer, Bounds, ref lastY);

				if (ModelElement.HasStereotypes)
				{
					StereotypeProcessor compartments = new StereotypeProcessor(this);
					float height = 0;
					compartments.CalculateCompartmentLayout(drawer, innerBounds, ref lastY, ref height, true, false);
				}

				// With no compartment shown, the earlier positions are replaced by the standard
				// top layout with an inline stereotype, and the name separator goes 4 units below
				// the name plus the bottom padding.
				if (!AreFieldsDisplayed || (!AreAttributesDisplayed && !AreOperationsDisplayed))
				{
					lastY = CalculateStandardTopLayout(drawer, inlineStereotype: true).LastY;
					afterNameLineY = NameBounds.Bottom + style.Padding.Bottom + 4;
				}
			}
			else
			{
				lastY = CalculateStandardBottomLayout(drawer).LastY;

				// The topmost field's Y marks where the icon area ends; with no fields, the name's
				// Y is used; with the name hidden, the icon takes the full height.
				if (IsNameDisplayed)
				{
					if (Fields.Any())
					{
						nameSectionY = Fields.Select(x => x.Bounds).OrderBy(x => x.Y).FirstOrDefault().Y;
					}
					else
					{
						nameSectionY = NameBounds.Y;
					}
				}
				else
				{
					nameSectionY = bounds.Bottom;
				}
			}

			// Stores the hash of the layout just computed and clears the invalidation flag.
			cachedLayoutHash = GetLayoutHash();

			LayoutInvalidated = false;

			return new LayoutCalculationInfo(lastY);
		}

		/// <summary>
		/// Unset flags are not written, so on load they stay null and keep following the diagram
		/// settings.
		/// </summary>
		public override void SaveDetails(SimXmlWriter sxw)
		{
			var w = sxw.Writer;

			w.WriteStartElement("artifact");

			if (showAttributes.HasValue)
			{
				w.WriteAttributeString("show-attributes", SimXmlWriter.BooleanToString(showAttributes.Value));
			}

			if (showOperations.HasValue)
			{
				w.WriteAttributeString("show-operations", SimXmlWriter.BooleanToString(showOperations.Value));
			}

			if (showOperationParameters.HasValue)
			{
				w.WriteAttributeString("show-operation-parameters", SimXmlWriter.BooleanToString(showOperationParameters.Value));
			}

			if (showAttributeVisibility.HasValue)
			{
				w.WriteAttributeString("show-attribute-visibility", SimXmlWriter.BooleanToString(showAttributeVisibility.Value));
			}

			if (showOperationVisibility.HasValue)
			{
				w.WriteAttributeString("show-operation-visibility", SimXmlWriter.BooleanToString(showOperationVisibility.Value));
			}

			w.WriteEndElement();
		}

		public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }

		public override void LoadItemDetails(SimXmlReader reader, XElement elem)
		{
			// With no element or no "artifact" child, the current flags are left unchanged;
			// otherwise all five are overwritten from their attributes.
			if (elem != null)
			{
				XElement artifactElem = elem.Element("artifact");

				if (artifactElem != null)
				{
					showAttributes = SimXmlReader.GetNullableBoolean(artifactElem.Attribute("show-attributes"));
					showOperations = SimXmlReader.GetNullableBoolean(artifactElem.Attribute("show-operations"));
					showOperationParameters = SimXmlReader.GetNullableBoolean(artifactElem.Attribute("show-operation-parameters"));
					showAttributeVisibility = SimXmlReader.GetNullableBoolean(artifactElem.Attribute("show-attribute-visibility"));
					showOperationVisibility = SimXmlReader.GetNullableBoolean(artifactElem.Attribute("show-operation-visibility"));
				}
			}
		}

		public override RectangleF GetAutoSize(DiagramDrawer drawer, bool includeNested = true, int maxWidth = 0, bool useCurrentSizeAsDefault = false)
		{
			StereotypeProcessor stereotypes = null;
			if (ModelElement.HasStereotypes)
			{
				stereotypes = new StereotypeProcessor(this);
			}

			// A maxWidth of 0 means no caller limit, and text is then measured against 350.
			float maxWidthSoFar = maxWidth == 0 ? 350 : maxWidth;

			// 60 is the minimum width. For example, a name measured at 120.4 wide gives intWidth
			// 125, which becomes the width.
			float width = 60;
			int height = 0;
			int intWidth = 0;

			SizeF nameSize = drawer.MeasureNameString(Style, GetDisplayedName(), maxWidthSoFar);
			intWidth = (int)nameSize.Width + 5;
			if (intWidth > width)
			{
				width = intWidth;
			}

			height += (int)Math.Ceiling(nameSize.Height);

			// Adds the room for the separator under the name, matching the gap used in layout.
			height += Style.Padding.Vertical + (int)Style.GetBorderWidth();  //Line under name

			height += (int)CalculateStereotypesAutoHeight(drawer, maxWidthSoFar, ref width);

			height += (int)CalculateTaggedValueAutoHeight(drawer, maxWidthSoFar, ref width);

			// Truncates fractional width gained from stereotypes and tagged values before
			// compartments widen it further.
			width = (int)width;

			if (AreAttributesDisplayed)
			{
				height += ElementWithAttributes.GetMaxHeight(drawer, ModelElement.Attributes, stereotypes, this, maxWidthSoFar, ref width, ref intWidth);
			}

			if (AreOperationsDisplayed)
			{
				// Operations add their own separator gap; attributes do not add one here.
				height += Style.Padding.Vertical + (int)Style.GetBorderWidth();
				height += ElementWithOperations.GetMaxHeight(drawer, ModelElement.Operations, stereotypes, this, maxWidthSoFar, ref width, ref intWidth);
			}

			if (ModelElement.HasStereotypes && stereotypes != null)
			{
				float newWidth = 0;
				float newHeight = 0;

                // The stereotype compartments are measured against a scratch rectangle at Y 0 that
                // is 5000 high, with Bounds.X plus left padding as X, so height limits do not cut
                // the result; the computed size comes back through newHeight and newWidth.
                stereotypes.CalculateCompartmentLayout(drawer, new RectangleF(Bounds.X + Style.Padding.Left, 0, maxWidthSoFar + Style.Padding.Horizontal, 5000 + Style.Padding.Vertical), ref newHeight, ref newWidth, false, true);

				height += (int)newHeight + 1;
				width = (float)Math.Max(width, (int)newWidth);
			}

			// The width is the content width plus horizontal padding and border, rounded up; for
			// example, 125 plus 10 padding plus 1 border gives 136.
			return new RectangleF(Bounds.X, Bounds.Y, (float)(int)Math.Ceiling(width + Style.Padding.Horizontal + Style.GetBorderWidth()), height);
		}
	}
}
