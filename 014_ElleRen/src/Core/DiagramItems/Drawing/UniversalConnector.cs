/*
 * Model element for a generic connector between diagram items, extending AbstractRelation with a
 * cap type for each end. Cap changes go through setters that check the lock, call MarkAsChanged
 * and raise OnPropertyChanged. Saving writes a "connector" element that stores the caps as
 * lowercase hyphenated names, and loading maps those names back. The two private switch tables
 * must list the same pairs for a cap to survive a round trip.
 */
using System.Drawing;
using System.Xml;
using ElleRen.Core.Commands;
using ElleRen.Core.Commands.Mementos;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Comparison;
using ElleRen.Core.Projecting.Dynamics;
using ElleRen.Core.Projecting.Model;
using ElleRen.Core.Rendering;
using ElleRen.Core.ChangeTracking;
using ElleRen.Core.Projecting.Dynamics.Connecting;
using ElleRen.ProjectXml;
using System.Xml.Linq;
using ElleRen.Core.Construction;
using ElleRen.Core.Utilities;
using ElleRen.Core.Customization;
using ElleRen.Core.DiagramItems.Stereotyping;
using ElleRen.Core.Utilities.Diagramming;
using GarreTix.Common.Geometry;
using GarreTix.Common.Utils;

namespace ElleRen.Core.DiagramItems.Drawing
{
	[Serializable()]
	public class UniversalConnector : AbstractRelation<ConcreteUniversalConnector>
	{
		#region #### Variables ####

		/// <summary>
		/// Both caps start at the enum's default value until they are set or loaded.
		/// </summary>
		ConnectorCapType startCapType;
		ConnectorCapType endCapType;

		#endregion #### Variables ####


		#region #### Properties ####

		public override string TypeName
		{
			get
			{
				return "universal-connector";
			}
		}
		#region  #### StartCapType ####

		[Comparable(), ModelPart()]
		public ConnectorCapType StartCapType
		{
			get	 {return startCapType;}
			set
			{
				// MarkAsChanged runs before the field changes; an equal value or a locked element
				// skips all three steps.
				if (startCapType != value && !IsLocked())
				{
					MarkAsChanged();
					startCapType = value;
					OnPropertyChanged(value, nameof(StartCapType));
				}
			}
		}

		#endregion  #### StartCapType ####
		#region  #### EndCapType ####

		[Comparable(), ModelPart()]
		public ConnectorCapType EndCapType
		{
			get	 {return endCapType;}
			set
			{
				if (endCapType != value && !IsLocked())
				{
					MarkAsChanged();
					endCapType = value;
					OnPropertyChanged(value, nameof(EndCapType));
				}
			}
		}

		#endregion  #### EndCapType ####

		#endregion #### Properties ####


		#region #### Constructors ####

		protected UniversalConnector()
		{ }

		public UniversalConnector(Project project, string name)
			: base(project, name)
		{
			Initialize();
		}

		public UniversalConnector(Project project, string name, string id)
			: base(project, name, id)
		{
			Initialize();
		}

		private void Initialize()
		{
		}

		#endregion #### Constructors ####


		#region #### Methods ####
		public override ConcreteUniversalConnector CreateTypedDiagramElement(System.Drawing.RectangleF bounds)
		{
			// The bounds argument is not passed on; the concrete connector is built from the model
			// alone.
			return new ConcreteUniversalConnector(this);
		}


		public override void SaveDetail(XmlTextWriter xw)
		{
			xw.WriteStartElement("connector");
			// A cap of None writes no attribute, so a plain line gives a bare "connector" element.
			if (this.startCapType != ConnectorCapType.None)
			{
				xw.WriteAttributeString("start-cap", CapTypeToString(this.startCapType));
			}
			if (this.endCapType != ConnectorCapType.None)
			{
				xw.WriteAttributeString("end-cap", CapTypeToString(this.endCapType));
			}
			xw.WriteEndElement();
		}

		/// <summary>
		/// Maps each cap to its stored name, e.g. FilledTriangle to "filled-triangle". A cap with
		/// no case here returns "none". Because that cap is not None it is still written, and
		/// loading "none" yields None, so such a cap does not survive a save and reload.
		/// </summary>
		private static string CapTypeToString(ConnectorCapType capType)
		{
			switch (capType)
			{
				case ConnectorCapType.Arrow:
					return "arrow";
				case ConnectorCapType.Triangle:
					return "triangle";
				case ConnectorCapType.FilledTriangle:
					return "filled-triangle";
				case ConnectorCapType.DoubleArrow:
					return "double-arrow";
				case ConnectorCapType.Dot:
					return "dot";
				case ConnectorCapType.Diamond:
					return "diamond";
				case ConnectorCapType.FilledDiamond:
					return "filled-diamond";
				case ConnectorCapType.Cross:
					return "cross";
				case ConnectorCapType.Square:
					return "square";
				case ConnectorCapType.ReverseArrow:
					return "reverse-arrow";
				case ConnectorCapType.FilledSquare:
					return "filled-square";
				case ConnectorCapType.Circle:
					return "circle";
				case ConnectorCapType.FilledCircle:
					return "filled-circle";
				case ConnectorCapType.Arc:
					return "arc";
				case ConnectorCapType.ComplementaryArc:
					return "complementary-arc";
				case ConnectorCapType.NarrowArrow:
					return "narrow-arrow";
				case ConnectorCapType.WideArrow:
					return "wide-arrow";
			}
			return "none";
		}
		/// <summary>
		/// Inverse of CapTypeToString: "double-arrow" gives DoubleArrow, while a null string,
		/// "none" or any unknown name falls through to None.
		/// </summary>
		private static ConnectorCapType CapTypeFromString(string capType)
		{
			switch (capType)
			{
				case "arrow":
					return ConnectorCapType.Arrow;
				case "triangle":
					return ConnectorCapType.Triangle;
				case "filled-triangle":
					return ConnectorCapType.FilledTriangle;
				case "double-arrow":
					return ConnectorCapType.DoubleArrow;
				case "dot":
					return ConnectorCapType.Dot;
				case "diamond":
					return ConnectorCapType.Diamond;
				case "filled-diamond":
					return ConnectorCapType.FilledDiamond;
				case "cross":
					return ConnectorCapType.Cross;
				case "square":
					return ConnectorCapType.Square;
				case "reverse-arrow":
					return ConnectorCapType.ReverseArrow;
				case "filled-square":
					return ConnectorCapType.FilledSquare;
				case "circle":
					return ConnectorCapType.Circle;
				case "filled-circle":
					return ConnectorCapType.FilledCircle;
				case "narrow-arrow":
					return ConnectorCapType.NarrowArrow;
				case "wide-arrow":
					return ConnectorCapType.WideArrow;
				case "arc":
					return ConnectorCapType.Arc;
				case "complementary-arc":
					return ConnectorCapType.ComplementaryArc;
			}
			return ConnectorCapType.None;
		}

		public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
		{
			base.SetDetailsFromXElement(reader, elem);
			XElement connElem = elem.Element("connector");
			// Without a "connector" child both caps keep their current values.
			if (connElem == null)
			{
				return;
			}

			// The fields are set directly rather than through the properties, so loading skips the
			// lock check, MarkAsChanged and the change events.
			this.startCapType = CapTypeFromString(connElem.Attribute("start-cap").GetValue());
			this.endCapType = CapTypeFromString(connElem.Attribute("end-cap").GetValue());
		}

		#endregion #### Methods ####
	}
}
