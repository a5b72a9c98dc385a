/*
 * Holds the XMI content of a directed-feature stereotype: the feature it extends and that
 * feature's direction. The static Load methods create or reuse an instance. LoadContent reads both
 * fields after the base content, and SaveContent writes them in the same order.
 * CreateStereotypeInstance translates the XMI direction enum into the diagram model's direction
 * enum.
 */
namespace ElleRen.Core.Xmi.Elements.Sysml
{
	using System.Xml;
	using System.Xml.Linq;
	using ElleRen.Core.Xmi.Elements.Uml;
	using ElleRen.Core.DiagramItems.Common;
	using ElleRen.Core.DiagramItems.Stereotypes;
	using GarreTix.Common.Utils;
	
	public class DirectedFeature : XmiStereotype, IDirectedFeature
	{
		private IFeature _base_Feature;
		private FeatureDirection _featureDirection;

		internal DirectedFeature(XmiFile file, XmiElement parent)
			: base(file, parent)
		{
		}

		/// <summary>
		/// A null parent gives null; otherwise a new instance is always filled from the child named
		/// by name.
		/// </summary>
		public static IDirectedFeature Load(XmiFile file, XmiElement owner, XElement parentElem, string name)
		{
			if (parentElem == null)
				return null;

			var result = new DirectedFeature(file, owner);
			result.LoadContent(parentElem.Element(name));
			return result;
		}
		/// <summary>
		/// When XmiElement.Load returns nothing of this type, this falls back to building and
		/// filling a new instance from xelem.
		/// </summary>
		public static IDirectedFeature Load(XmiFile file, XmiElement owner, XElement xelem)
		{
			if (xelem == null)
				return null;

			var result = XmiElement.Load(file, owner, xelem) as DirectedFeature;
			if (result == null)
			{
				result = new DirectedFeature(file, owner);
				result.LoadContent(xelem);
			}
			return result;
		}
		

		protected override void LoadContent(XElement xelem)
		{
			base.LoadContent(xelem);
			this.Base_Feature = ElleRen.Core.Xmi.Elements.Uml.Feature.Load(this.File, this, xelem, "base_Feature");
			this.FeatureDirection = ElleRen.Core.Xmi.Elements.Sysml.FeatureDirection.Load(this.File, this, xelem, "featureDirection");
		}
		public override void SaveContent(XmlTextWriter xw)
		{
			base.SaveContent(xw);
			this.Base_Feature.Save(xw, "base_Feature");
			this.FeatureDirection.Save(xw, "featureDirection");
		}

		/// <summary>
		/// The two FeatureDirection enums live in different namespaces, so each value is mapped by
		/// name. For example, an XMI value of Required sets Direction to the SysML Required. A
		/// value matching none of the three branches leaves Direction at whatever the new
		/// stereotype starts with.
		/// </summary>
		public override StereotypeInstance CreateStereotypeInstance(NewXmiImporter importer)
		{
			var result = new DirectedFeatureStereotype();
			if (this.FeatureDirection == ElleRen.Core.Xmi.Elements.Sysml.FeatureDirection.Provided)
				result.Direction = ElleRen.Core.DiagramItems.SysML.FeatureDirection.Provided;
			else if (this.FeatureDirection == ElleRen.Core.Xmi.Elements.Sysml.FeatureDirection.ProvidedRequired)
				result.Direction = ElleRen.Core.DiagramItems.SysML.FeatureDirection.ProvidedRequired;
			else if (this.FeatureDirection == ElleRen.Core.Xmi.Elements.Sysml.FeatureDirection.Required)
				result.Direction = ElleRen.Core.DiagramItems.SysML.FeatureDirection.Required;
			return result;
		}


        public IFeature Base_Feature
		{
			get { return _base_Feature; }
            set { _base_Feature = value; }
		}
        public FeatureDirection FeatureDirection
		{
			get { return _featureDirection; }
            set { _featureDirection = value; }
		}
	}
}
