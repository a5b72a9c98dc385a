/*
 * Defines the model side of a sun-shaped drawing item: a ray count, a ray offset and a sun size
 * that diagram code reads through the properties, plus a factory that wraps the model in a
 * ConcreteSun for given bounds. Values change only through setters that skip equal values and
 * locked elements and raise OnPropertyChanged. SaveDetail and SetDetailsFromXElement round-trip
 * the three values through a "drawing-sun" child element, after the base class has handled its own
 * data.
 */
using System.Drawing;
using System.Globalization;
using System.Xml;
using ElleRen.Core.ChangeTracking;
using ElleRen.Core.Managers;
using ElleRen.Core.Commands.Mementos;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Comparison;
using ElleRen.Core.Projecting.Model;
using ElleRen.Core.Projecting.Styles;
using ElleRen.Core.Projecting.Versioning;
using ElleRen.Core.Rendering;
using ElleRen.Core.Tools;
using ElleRen.Core.Validation;
using ElleRen.ProjectXml;
using System.Xml.Linq;
using GarreTix.Common.Geometry;
using GarreTix.Common.TextRendering;
using GarreTix.Common.Utils;
using ElleRen.Core.Utilities;
using ElleRen.Core.Customization;
using ElleRen.Core.DiagramItems.Stereotyping;
using ElleRen.Core.Utilities.Diagramming;

namespace ElleRen.Core.DiagramItems.Drawing
{
	[Serializable()]
	public class Sun : DrawingModelElement<ConcreteSun>, IRepetitivePatternShape
	{
		#region #### Attributes ####
		/// <summary>
		/// Defaults for a new sun; the loader in SetDetailsFromXElement passes its own literals to
		/// the parser instead of reading these fields.
		/// </summary>
		int repetitions = 8;
		float rayOffset = 0.05f;
		float sunSize = .5f;

#endregion #### Attributes ####


		#region #### Properties ####

		public override string TypeName
		{
			get
			{
				return "drawing-sun";
			}
		}
		
#region #### Repetitions ####

		[Comparable()]
		public int Repetitions
		{
			get {return repetitions;}
			set
			{
				// Equal values and a locked element are ignored silently, so no change event fires
				// for them; RayOffset and SunSize use the same guard.
				if (repetitions != value && !IsLocked())
				{
					repetitions = value;
					OnPropertyChanged(value, nameof(Repetitions));
				}
			}
		}

#endregion #### Repetitions ####

#region #### RayOffset ####

		[Comparable()]
		public float RayOffset
		{
			get {return rayOffset;}
			set
			{
				if (rayOffset != value && !IsLocked())
				{
					rayOffset = value;
					OnPropertyChanged(value, nameof(RayOffset));
				}
			}
		}

#endregion #### RayOffset ####

#region #### SunSize ####

		[Comparable()]
		public float SunSize
		{
			get {return sunSize;}
			set
			{
				if (sunSize != value && !IsLocked())
				{
					sunSize = value;
					OnPropertyChanged(value, nameof(SunSize));
				}
			}
		}

#endregion #### SunSize ####

		/// <summary>
		/// Fixed bounds 3 and 100 reported for the repetition count; Repetitions itself stores
		/// whatever it is given.
		/// </summary>
		public int MinimumRepetitions
		{
			get
			{
				return 3;
			}
		}

		public int MaximumRepetitions
		{
			get
			{
				return 100;
			}
		}


#endregion #### Properties ####


		#region #### Constructors ####
		protected Sun()
			: base()
		{
		}

		public Sun(Project project, string name)
			: base(project, name)
		{
		}

		public Sun(Project project, string name, string id)
			: base(project, name, id)
		{
		}

		/// <summary>
		/// Sets the field directly, so no lock check or change event happens, and no project or
		/// name reaches the base class.
		/// </summary>
		public Sun(int rayCount)
		{
			this.repetitions = rayCount;
		}

		#endregion #### Constructors ####


		#region #### Methods ####

		public override ConcreteSun CreateTypedDiagramElement(System.Drawing.RectangleF bounds)
		{
			return new ConcreteSun(this, bounds);
		}
		public override void SaveDetail(System.Xml.XmlTextWriter xw)
		{
			base.SaveDetail(xw);

			xw.WriteStartElement("drawing-sun");
			// InvariantInfo keeps the decimal point a dot in every culture, so 0.05 is written as
			// "0.05" rather than "0,05" under a German locale and can be read back the same way.
			xw.WriteAttributeString("rays", this.Repetitions.ToString(System.Globalization.NumberFormatInfo.InvariantInfo));
			xw.WriteAttributeString("ray-offset", this.rayOffset.ToString(System.Globalization.NumberFormatInfo.InvariantInfo));
			xw.WriteAttributeString("sun-size", this.sunSize.ToString(System.Globalization.NumberFormatInfo.InvariantInfo));
			xw.WriteEndElement();
		}
		public override void SetDetailsFromXElement(SimXmlReader reader, XElement xElem)
		{
			base.SetDetailsFromXElement(reader, xElem);
			XElement elem = xElem.Element("drawing-sun");
			if (elem != null)
			{
				// Loading goes through the property setters, so a locked element keeps its current
				// values and each differing value raises a change event.
				this.Repetitions = Parsers.ParseIntInvariant(elem.Attribute("rays").GetValue(), 8);
				this.RayOffset = Parsers.ParseFloatInvariant(elem.Attribute("ray-offset").GetValue(), 0.1f);
				this.SunSize = Parsers.ParseFloatInvariant(elem.Attribute("sun-size").GetValue(), 0.5f);
			}
		}
		#endregion #### Methods ####
	}
}
