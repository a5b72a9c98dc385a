/*
 * Holds the XMI content of a discrete-rate stereotype: references to the activity edge, object
 * node or parameter it applies to, and the rate as an instance specification. Load builds an
 * instance, and LoadContent reads the three base references and the rate after the base content.
 * SaveContent writes them in the same order. The class can also be used as an IRate, whose members
 * forward to the same fields, and CreateStereotypeInstance gives the importer a
 * DiscreteStereotype.
 */
namespace ElleRen.Core.Xmi.Elements.Sysml
{
	using System.Xml;
	using System.Xml.Linq;
	using ElleRen.Core.Xmi.Elements.Uml;
	using ElleRen.Core.DiagramItems.Common;
	using ElleRen.Core.DiagramItems.Stereotypes;
	using GarreTix.Common.Utils;
	
	public class Discrete : XmiStereotype, IDiscrete
	{
		private IActivityEdge _base_ActivityEdge;
		private IObjectNode _base_ObjectNode;
		private IParameter _base_Parameter;
		private IInstanceSpecification _rate;

		internal Discrete(XmiFile file, XmiElement parent)
			: base(file, parent)
		{
		}

		/// <summary>
		/// Only a null parent stops the load; otherwise the child found by name is read into a new
		/// instance.
		/// </summary>
		public static IDiscrete Load(XmiFile file, XmiElement owner, XElement parentElem, string name)
		{
			if (parentElem == null)
				return null;

			var result = new Discrete(file, owner);
			result.LoadContent(parentElem.Element(name));
			return result;
		}
		/// <summary>
		/// Reuses what XmiElement.Load returns when it is a Discrete; otherwise reads a new
		/// instance from xelem.
		/// </summary>
		public static IDiscrete Load(XmiFile file, XmiElement owner, XElement xelem)
		{
			if (xelem == null)
				return null;

			var result = XmiElement.Load(file, owner, xelem) as Discrete;
			if (result == null)
			{
				result = new Discrete(file, owner);
				result.LoadContent(xelem);
			}
			return result;
		}
		

		protected override void LoadContent(XElement xelem)
		{
			base.LoadContent(xelem);
			this.Base_ActivityEdge = ElleRen.Core.Xmi.Elements.Uml.ActivityEdge.Load(this.File, this, xelem, "base_ActivityEdge");
			this.Base_ObjectNode = ElleRen.Core.Xmi.Elements.Uml.ObjectNode.Load(this.File, this, xelem, "base_ObjectNode");
			this.Base_Parameter = ElleRen.Core.Xmi.Elements.Uml.Parameter.Load(this.File, this, xelem, "base_Parameter");
			// The rate is read from the child named rate and is also exposed through IRate as
			// RateValue.
			this.Rate = ElleRen.Core.Xmi.Elements.Uml.InstanceSpecification.Load(this.File, this, xelem, "rate");
		}
		public override void SaveContent(XmlTextWriter xw)
		{
			base.SaveContent(xw);
			this.Base_ActivityEdge.Save(xw, "base_ActivityEdge");
			this.Base_ObjectNode.Save(xw, "base_ObjectNode");
			this.Base_Parameter.Save(xw, "base_Parameter");
			this.Rate.Save(xw, "rate");
		}

		public override StereotypeInstance CreateStereotypeInstance(NewXmiImporter importer)
		{
			// No loaded reference or rate is passed into the returned stereotype here.
			return new DiscreteStereotype();
		}


        public IActivityEdge Base_ActivityEdge
		{
			get { return _base_ActivityEdge; }
            set { _base_ActivityEdge = value; }
		}
        public IObjectNode Base_ObjectNode
		{
			get { return _base_ObjectNode; }
            set { _base_ObjectNode = value; }
		}
        public IParameter Base_Parameter
		{
			get { return _base_Parameter; }
            set { _base_Parameter = value; }
		}
        public IInstanceSpecification Rate
		{
			get { return _rate; }
            set { _rate = value; }
		}
		
		IActivityEdge IRate.Base_ActivityEdge
		{
			get { return this.Base_ActivityEdge; }
            set { this.Base_ActivityEdge = value; }
		}
		
		IObjectNode IRate.Base_ObjectNode
		{
			get { return this.Base_ObjectNode; }
            set { this.Base_ObjectNode = value; }
		}
		
		IParameter IRate.Base_Parameter
		{
			get { return this.Base_Parameter; }
            set { this.Base_Parameter = value; }
		}
		
		/// <summary>
		/// IRate calls this member RateValue while the class calls it Rate, but both read and write
		/// the same _rate field.
		/// </summary>
		IInstanceSpecification IRate.RateValue
		{
			get { return this.Rate; }
            set { this.Rate = value; }
		}
	}
}
