/*
 * Holds the XMI content of a distributed-property stereotype, whose only field is the property it
 * extends. LoadContent and SaveContent read and write that reference after the base content, and
 * CreateStereotypeInstance gives the importer a DistributedPropertyStereotype.
 */
namespace ElleRen.Core.Xmi.Elements.Sysml
{
	using System.Xml;
	using System.Xml.Linq;
	using ElleRen.Core.Xmi.Elements.Uml;
	using ElleRen.Core.DiagramItems.Common;
	using ElleRen.Core.DiagramItems.Stereotypes;
	using GarreTix.Common.Utils;
	
	public class DistributedProperty : XmiStereotype, IDistributedProperty
	{
		private IProperty _base_Property;

		internal DistributedProperty(XmiFile file, XmiElement parent)
			: base(file, parent)
		{
		}

		/// <summary>
		/// A null parent yields null; otherwise a fresh instance always reads the child named by
		/// name.
		/// </summary>
		public static IDistributedProperty Load(XmiFile file, XmiElement owner, XElement parentElem, string name)
		{
			if (parentElem == null)
				return null;

			var result = new DistributedProperty(file, owner);
			result.LoadContent(parentElem.Element(name));
			return result;
		}
		/// <summary>
		/// When XmiElement.Load gives no DistributedProperty, this falls back to a new instance
		/// read from xelem.
		/// </summary>
		public static IDistributedProperty Load(XmiFile file, XmiElement owner, XElement xelem)
		{
			if (xelem == null)
				return null;

			var result = XmiElement.Load(file, owner, xelem) as DistributedProperty;
			if (result == null)
			{
				result = new DistributedProperty(file, owner);
				result.LoadContent(xelem);
			}
			return result;
		}
		

		protected override void LoadContent(XElement xelem)
		{
			base.LoadContent(xelem);
			this.Base_Property = ElleRen.Core.Xmi.Elements.Uml.Property.Load(this.File, this, xelem, "base_Property");
		}
		public override void SaveContent(XmlTextWriter xw)
		{
			base.SaveContent(xw);
			this.Base_Property.Save(xw, "base_Property");
		}

		public override StereotypeInstance CreateStereotypeInstance(NewXmiImporter importer)
		{
			// The returned stereotype is created without the loaded Base_Property.
			return new DistributedPropertyStereotype();
		}


        public IProperty Base_Property
		{
			get { return _base_Property; }
            set { _base_Property = value; }
		}
	}
}
