/*
 * Draws a UML activity as a rounded rectangle that can hold other diagram elements, with its
 * stereotypes, name, tagged values, pre/postconditions and parameter lines.
 * CalculateLayoutInternal stacks the condition and parameter rectangles below the standard top
 * layout and caches them in fields. DrawElement then draws text into those cached rectangles, so
 * layout has to run before drawing. Each nullable show-* flag falls back to the parent diagram's
 * PartSettings when it is null. Only flags that are set are written to or read from the "activity"
 * XML child element.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Drawing.Drawing2D;
using System.Xml;
using System.Xml.Linq;
using GarreTix.Common.Drawing;
using ElleRen.Core.Projecting;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.DiagramItems.Common;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.ProjectXml;

using ElleRen.ProjectXml;

namespace ElleRen.Core.DiagramItems.Uml
{
	[Serializable]
	public class ConcreteUmlActivity : ConcreteEntity<UmlActivity>, IConcreteElementWithAttributes, IConcreteElementWithOperations
	{
		/// <summary>
		/// Corner radius shared by DrawElement and GetElementOutlinePath, so the drawn shape and
		/// its outline path match.
		/// </summary>
		private const int shapeRoundWidth = 10;
		/// <summary>
		/// These are reassigned only when the matching condition text is non-blank. DrawConditions
		/// checks the same text, so an old rectangle is not drawn into after a condition is
		/// cleared.
		/// </summary>
		private RectangleF preconditionBounds = RectangleF.Empty;
		private RectangleF postconditionBounds = RectangleF.Empty;
		/// <summary>
		/// One rectangle per model parameter, in model order. It stays null until the first layout,
		/// and while it is null DrawParameters draws nothing.
		/// </summary>
		private List<RectangleF> parametersBounds;
		private float afterAttributesLineY;

		/// <summary>
		/// The prefix is added both when measuring and when drawing, so the measured height fits
		/// the text that is drawn.
		/// </summary>
		private static readonly string preconditionName = "«precondition» ";
		private static readonly string postconditionName = "«postcondition» ";

		#region properties

		/// <summary>
		/// Null means the value comes from the diagram setting. The setter ignores equal values and
		/// locked instances, and raises a change notification only on a real change.
		/// </summary>
		private bool? showAttributes = null;
		public bool? ShowAttributes
		{
			get { return showAttributes; }
			set
			{
				if (showAttributes != value && !IsLockedInstance())
				{
					showAttributes = value;
					OnPropertyChanged(value, nameof(ShowAttributes));
				}
			}
		}

		private bool? showAttributeVisibility = null;
		public bool? ShowAttributeVisibility
		{
			get { return showAttributeVisibility; }
			set
			{
				if (showAttributeVisibility != value && !IsLockedInstance())
				{
					showAttributeVisibility = value;
					OnPropertyChanged(value, nameof(ShowAttributeVisibility));
				}
			}
		}

		#region IConcreteElementWithAttributes Members

		public bool IsAttributeVisibilitySignDisplayed
		{
			get
			{
				// Example: with the flag null and no parent diagram this returns true; an explicit
				// false wins over a diagram setting of true.
				if (showAttributeVisibility == null) return ParentDiagram == null || ParentDiagram.PartSettings.ShowAttributeVisibility; else return (bool)showAttributeVisibility;
			}
		}

		public bool AreAttributesDisplayed
		{
			get
			{
				// Three conditions must all hold: fields shown, the flag or diagram setting on,
				// and Classifier presentation style. With showAttributes set to true but another
				// style, the result is still false.
				if (AreFieldsDisplayed && (showAttributes ?? (ParentDiagram == null || ParentDiagram.PartSettings.ShowAttributes))) return PresentationStyle == PresentationStyle.Classifier; else return false;
			}
		}
		#endregion

		private float afterOperationsLineY;

		private bool? showOperations = null;
		public bool? ShowOperations
		{
			get { return showOperations; }
			set
			{
				if (showOperations != value && !IsLockedInstance())
				{
					showOperations = value;
					OnPropertyChanged(value, nameof(ShowOperations));
				}
			}
		}

		private bool? showOperationParameters = null;
		public bool? ShowOperationParameters
		{
			get { return showOperationParameters; }
			set
			{
				if (showOperationParameters != value && !IsLockedInstance())
				{
					showOperationParameters = value;
					OnPropertyChanged(value, nameof(ShowOperationParameters));
				}
			}
		}

		private bool? showOperationVisibility = null;
		public bool? ShowOperationVisibility
		{
			get { return showOperationVisibility; }
			set
			{
				if (showOperationVisibility != value && !IsLockedInstance())
				{
					showOperationVisibility = value;
					OnPropertyChanged(value, nameof(ShowOperationVisibility));
				}
			}
		}

		#region IConcreteElementWithOperations Members

		public bool IsOperationVisibilitySignDisplayed
		{
			get
			{
				if (showOperationVisibility == null) return ParentDiagram == null || ParentDiagram.PartSettings.ShowOperationVisibility; else return (bool)showOperationVisibility;
			}
		}

		public bool AreOperationsDisplayed
		{
			get
			{
				// Unlike attributes, this does not depend on the presentation style.
				if (AreFieldsDisplayed) return showOperations == null ? ParentDiagram == null || ParentDiagram.PartSettings.ShowOperations : (bool)showOperations; else return false;
			}
		}

		public bool AreOperationParametersDisplayed
		{
			get
			{
				// This is not gated by AreFieldsDisplayed, unlike the two properties above.
				if (showOperationParameters == null) return ParentDiagram == null || ParentDiagram.PartSettings.ShowOperationParameters; else return (bool)showOperationParameters;
			}
		}

		#endregion

		public override bool IsContainer
		{
			get { return true; }
		}

		#endregion

		#region constructors

		protected ConcreteUmlActivity() : base() { }
		public ConcreteUmlActivity(UmlActivity umlActivity) : base(umlActivity) { }

		public ConcreteUmlActivity(UmlActivity umlActivity, RectangleF bounds) : base(umlActivity, bounds) { }

		#endregion

		#region overriden methods

		/// <summary>
		/// Places the default 100 by 50 size at the origin.
		/// </summary>
		public override RectangleF GetDefaultBounds()
		{
			return new RectangleF(0, 0, 100, 50);
		}

		protected override void DrawElement(DiagramDrawer drawer, DrawingParameters param)
		{
			RectangleF drawingRect = Bounds;

			UmlActivity umlAct = this.ModelElement;
			List<UmlActivityParameterNode> parameters = null;
			// The list is taken only when fields are shown; otherwise it stays null, which makes
			// DrawParameters return at once.
			if (AreFieldsDisplayed)
			{
				parameters = umlAct.Parameters.ToList();
			}

			DrawRectangle(drawer, param, drawingRect, shapeRoundWidth);
			// Clips the drawing that follows to the shape's screen rectangle grown by 2, so long
			// text cannot spill past the border. ResetClip at the end undoes this.
			drawer.Graphics.SetClip(DrawingUtils.InflateRectangle(drawer.RectangleToScreen(drawingRect), 2));
			DrawStereotypes(drawer, param);
			DrawName(drawer, param);
			DrawTaggedValues(drawer, param);

			// Layout reserves room for conditions and parameters whether or not fields are shown;
			// drawing them depends on AreFieldsDisplayed.
			if (AreFieldsDisplayed)
			{
				DrawConditions(drawer, param);
			}

			if (AreFieldsDisplayed)
			{
				DrawParameters(drawer, param, parameters);
			}

			drawer.Graphics.ResetClip();
		}	

		private void DrawParameters(DiagramDrawer drawer, DrawingParameters param, List<UmlActivityParameterNode> parameters)
		{
			if (parameters == null || parametersBounds == null)
				return;
			// Guards against the parameter list changing after the last layout. With 3 parameters
			// and 2 cached bounds, only the first two are drawn.
			var count = Math.Min(parameters.Count, parametersBounds.Count);
			for (var i = 0; i < count; i++)
			{
				var r = parametersBounds[i];
				drawer.DrawString(parameters[i].GetParameterString(), Style.TextStyle, r);
			}
		}

		private void DrawConditions(DiagramDrawer drawer, DrawingParameters param)
		{
			var act = ModelElement;

			if (!string.IsNullOrWhiteSpace(act.Precondition))
			{
				drawer.DrawString(preconditionName + act.Precondition, Style.TextStyle, preconditionBounds);
			}
			if (!string.IsNullOrWhiteSpace(act.Postcondition))
			{
				drawer.DrawString(postconditionName + act.Postcondition, Style.TextStyle, postconditionBounds);
			}
		}

		protected override int GetLayoutHash()
		{
			var result = base.GetLayoutHash();
			// We combine using addition instead of XOR so different numbers of params with 
			// like hash component parts (e.g. all 0) are still different
			if (parametersBounds != null)
			{
				// An int's hash code is the int itself, so three parameter rectangles add 3 to the
				// base hash.
				result += parametersBounds.Count.GetHashCode();
			}
			return result;
		}
		/// <summary>
		/// Starts at the y where the standard top layout ends. It then stacks the precondition, the
		/// postcondition and one block per parameter, each spanning the full inner width. The final
		/// y is returned.
		/// </summary>
		protected override LayoutCalculationInfo CalculateLayoutInternal(DiagramDrawer drawer)
		{
			var y = CalculateStandardTopLayout(drawer).LastY;

			UmlActivity umlAct = this.ModelElement;
			// The inner area is Bounds minus Style.Padding; its X and Width are used for every
			// block below.
			var area = DrawingUtils.GetInnerBounds(Bounds, Style.Padding);
			if (!string.IsNullOrWhiteSpace(umlAct.Precondition))
			{
				var height = drawer.MeasureOtherString(Style, preconditionName + umlAct.Precondition, area.Width).Height;
				preconditionBounds = new RectangleF(area.X, y, area.Width, height);
				y += preconditionBounds.Height;
			}
			if (!string.IsNullOrWhiteSpace(umlAct.Postcondition))
			{
				var height = drawer.MeasureOtherString(Style, postconditionName + umlAct.Postcondition, area.Width).Height;
				postconditionBounds = new RectangleF(area.X, y, area.Width, height);
				y += postconditionBounds.Height;
			}
			// This list is rebuilt on every layout, so its count follows the model's current
			// parameters.
			parametersBounds = new List<RectangleF>();
			foreach (var param in umlAct.Parameters)
			{
				var paramText = param.GetParameterString();
				var size = drawer.MeasureOtherString(Style, paramText, area.Width);
				parametersBounds.Add(new RectangleF(area.X, y, area.Width, size.Height));
				y += size.Height;
			}
			return new (y);
		}
		#endregion

		#region reading/saving methods

		/// <summary>
		/// Writes attributes only for flags that have a value. Null flags are left out, so after
		/// loading they keep inheriting the diagram settings.
		/// </summary>
		public override void SaveDetails(SimXmlWriter sxw)
		{
			XmlTextWriter writer = sxw.Writer;
			writer.WriteStartElement("activity");
			if (showAttributes.HasValue)
				writer.WriteAttributeString("show-attributes", SimXmlWriter.BooleanToString(showAttributes.Value));
			if (showOperations.HasValue)
				writer.WriteAttributeString("show-operations", SimXmlWriter.BooleanToString(showOperations.Value));
			if (showOperationParameters.HasValue)
				writer.WriteAttributeString("show-operation-parameters", SimXmlWriter.BooleanToString(showOperationParameters.Value));
			if (showAttributeVisibility.HasValue)
				writer.WriteAttributeString("show-attribute-visibility", SimXmlWriter.BooleanToString(showAttributeVisibility.Value));
			if (showOperationVisibility.HasValue)
				writer.WriteAttributeString("show-operation-visibility", SimXmlWriter.BooleanToString(showOperationVisibility.Value));
			writer.WriteEndElement();
		}

		public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }

		/// <summary>
		/// Uses the same attribute names that SaveDetails writes. If there is no element or no
		/// "activity" child, the current flags are left unchanged.
		/// </summary>
		public override void LoadItemDetails(SimXmlReader reader, XElement elem)
		{
			if (elem != null)
			{
				XElement child = elem.Element("activity");
				if (child != null)
				{
					this.showAttributes = SimXmlReader.GetNullableBoolean(child.Attribute("show-attributes"));
					this.showOperations = SimXmlReader.GetNullableBoolean(child.Attribute("show-operations"));
					this.showOperationParameters = SimXmlReader.GetNullableBoolean(child.Attribute("show-operation-parameters"));
					this.showAttributeVisibility = SimXmlReader.GetNullableBoolean(child.Attribute("show-attribute-visibility"));
					this.showOperationVisibility = SimXmlReader.GetNullableBoolean(child.Attribute("show-operation-visibility"));
				}
			}
		}
		#endregion

		public override DiagramNavigableField GetNameField()
		{
			// The name is edited as multi-line text inside the rounded name rectangle, using the
			// name style's font.
			return DiagramNavigableField.GetMultiLineTextField(this, null, "Name", Name, Rectangle.Round(NameBounds),
				Style.NameStyle.Font, true);
		}

		protected override GraphicsPath GetElementOutlinePath()
		{
			return DrawingUtils.GetRoundRectPath(this.Bounds, shapeRoundWidth);
		}

		#region IConcreteContainer Members

		public override bool CanBeUsedAsContainerFor(IConcreteDiagramElement element)
		{
			return true;
		}

		public override bool CanBeUsedAsContainerFor(IModelElement modelElement)
		{
			return true;
		}

		protected override bool IsInContainerMainAreaInternal(PointF location)
		{
			// A point over the name counts as outside the main area; every other point is treated
			// as inside.
			if (NameBounds.Contains(location)) return false;
			return true;
		}

		public override RectangleF GetContainerNestingArea()
		{
			RectangleF bounds = this.Bounds;
			// The nesting area starts below the name. Example: a name height of 20 and vertical
			// padding of 10 give 35; for bounds with Y 100 and height 200, the area has Y 135 and
			// height 165.
			float nameHeight = NameBounds.Height + 5 + Style.Padding.Vertical;
			return new RectangleF(bounds.X, bounds.Y + nameHeight, bounds.Width, bounds.Height - nameHeight);
		}

		#endregion
	}
}
