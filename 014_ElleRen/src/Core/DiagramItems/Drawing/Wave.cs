/*
 * Model element for a wave drawing shape with a wave size and a slope, which ConcreteWave uses
 * when it is built for given bounds. Both values change only through lock-checked setters that
 * raise OnPropertyChanged. They are stored as "size" and "slope" attributes of a "drawing-wave"
 * child, written after the base class data and read back in the same order.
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
	public class Wave : DrawingModelElement<ConcreteWave>
	{
		#region #### Variables ####

		/// <summary>
		/// Wave size starts at 0.2 and slope at the float default 0; the loader passes its own
		/// literals, 0.1 and 0, to the parser.
		/// </summary>
		float waveSize = .2f;
		float slope;

		#endregion #### Variables ####


		#region #### Properties ####

		public override string TypeName
		{
			get
			{
				return "drawing-wave";
			}
		}

		#region  #### WaveSize ####

		[Comparable()]
		public float WaveSize
		{
			get	 {return waveSize;}
			set
			{
				// Equal values and a locked element are ignored, the same as in Slope.
				if (waveSize != value && !IsLocked())
				{
					waveSize = value;
					OnPropertyChanged(value, nameof(WaveSize));
				}
			}
		}

		#endregion  #### WaveSize ####

		#region  #### Slope ####

		[Comparable()]
		public float Slope
		{
			get	 {return slope;}
			set
			{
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
		public Wave()
		{}

		public Wave(Project project, string name)
			: base(project, name)
		{}

		public Wave(Project project, string name, string id)
			: base(project, name, id)
		{}

		#endregion #### Constructors ####


		#region #### Methods ####

		public override ConcreteWave CreateTypedDiagramElement(System.Drawing.RectangleF bounds)
		{
			return new ConcreteWave(this, bounds);
		}

		public override void SaveDetail(XmlTextWriter xw)
		{
			base.SaveDetail(xw);

			xw.WriteStartElement("drawing-wave");
			// Invariant formatting writes 0.2 as "0.2" in every culture, matching the invariant
			// parse on load.
			xw.WriteAttributeString("size", this.waveSize.ToString(NumberFormatInfo.InvariantInfo));
			xw.WriteAttributeString("slope", this.slope.ToString(NumberFormatInfo.InvariantInfo));
			xw.WriteEndElement();
		}

		public override void SetDetailsFromXElement(SimXmlReader reader, XElement xElem)
		{
			base.SetDetailsFromXElement(reader, xElem);

			XElement elem = xElem.Element("drawing-wave");
			// Without a "drawing-wave" child both values stay as they are; with one, each value
			// goes through its setter and lock check.
			if (elem != null)
			{
				this.WaveSize = Parsers.ParseFloatInvariant(elem.Attribute("size").GetValue(), 0.1f);
				this.Slope = Parsers.ParseFloatInvariant(elem.Attribute("slope").GetValue(), 0);
			}
		}


		#endregion #### Methods ####
	}
}
