/*
 * Model element for a trapezium drawing shape, holding one slope value that ConcreteTrapezium
 * works from when it is created for given bounds. The slope is guarded by a lock check and change
 * notification. It is persisted as a "slope" attribute of a "drawing-trapezium" child, after the
 * base class writes and reads its own data.
 */
using System.Drawing;
using System.Globalization;
using System.Xml;
using ElleRen.Core.Commands.Mementos;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Comparison;
using ElleRen.Core.Projecting.Dynamics;
using ElleRen.Core.Projecting.Model;
using ElleRen.Core.Rendering;
using ElleRen.Core.Tools;
using ElleRen.Core.Validation;
using ElleRen.ProjectXml;
using System.Xml.Linq;
using ElleRen.Core.DiagramItems.Stereotyping;
using ElleRen.Core.Commands;
using ElleRen.Core.Utilities;
using ElleRen.Core.Projecting.Versioning;
using ElleRen.Core.Customization;
using ElleRen.Core.Utilities.Diagramming;
using GarreTix.Common.Utils;
using GarreTix.Common.Geometry;

namespace ElleRen.Core.DiagramItems.Drawing
{
	[Serializable()]
	public class Trapezium : DrawingModelElement<ConcreteTrapezium>
	{
		#region #### Variables ####

		/// <summary>
		/// Default slope 0.25, the same literal the loader passes to the parser.
		/// </summary>
		float slope = 0.25f;

		#endregion #### Variables ####


		#region #### Properties ####

		public override string TypeName
		{
			get
			{
				return "drawing-trapezium";
			}
		}
		#region  #### Slope ####

		[Comparable()]
		public float Slope
		{
			get	 {return slope;}
			set
			{
				// Skips equal values and locked elements, so no change event fires in those cases.
				if (slope != value && !IsLocked())
				{
					slope = value;
					OnPropertyChanged(value, nameof(Slope));
				}
			}
		}

		#endregion  #### Slope ####

		#endregion #### Properties ####


		#region #### Constructors ####
		public Trapezium()
		{}

		public Trapezium(Project project, string name)
			: base(project, name)
		{}

		public Trapezium(Project project, string name, string id)
			: base(project, name, id)
		{}

		#endregion #### Constructors ####


		#region #### Methods ####

		public override ConcreteTrapezium CreateTypedDiagramElement(System.Drawing.RectangleF bounds)
		{
			return new ConcreteTrapezium(this, bounds);
		}

		public override void SaveDetail(XmlTextWriter xw)
		{
			// Base data is written before the "drawing-trapezium" element, and
			// SetDetailsFromXElement reads it back in the same order.
			base.SaveDetail(xw);

			xw.WriteStartElement("drawing-trapezium");
			xw.WriteAttributeString("slope", this.slope.ToString(NumberFormatInfo.InvariantInfo));
			xw.WriteEndElement();
		}

		public override void SetDetailsFromXElement(SimXmlReader reader, XElement xElem)
		{
			base.SetDetailsFromXElement(reader, xElem);

			XElement elem = xElem.Element("drawing-trapezium");
			// Without a "drawing-trapezium" child the slope keeps its current value.
			if (elem != null)
			{
				this.Slope = Parsers.ParseFloatInvariant(elem.Attribute("slope").GetValue(), 0.25f);
			}
		}

		public override string GetIconKey()
		{
			return "Drawing.Trapezium";
		}
		#endregion #### Methods ####

	}
}
