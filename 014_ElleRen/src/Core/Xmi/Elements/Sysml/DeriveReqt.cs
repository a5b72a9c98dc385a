/*
 * Holds the XMI content of a derive-requirement stereotype. It records the abstraction and
 * directed relationship it applies to, and for each of the source and target a classifier with an
 * ordered property path. Either static Load builds an instance, and LoadContent fills every field
 * from the XML element's named children. SaveContent writes them back in the same order after the
 * base content. CreateStereotypeInstance gives the importer a DeriveReqtStereotype, and the
 * explicit ITrace and IDirectedRelationshipPropertyPath members forward to the public properties,
 * so every interface view reads and writes the same fields.
 */
namespace ElleRen.Core.Xmi.Elements.Sysml
{
	using System.Collections.Generic;
	using System.Xml;
	using System.Xml.Linq;
	using ElleRen.Core.Xmi.Elements.Uml;
	using ElleRen.Core.DiagramItems.Common;
	using ElleRen.Core.DiagramItems.Stereotypes;
	using GarreTix.Common.Utils;
	
	public class DeriveReqt : XmiStereotype, IDeriveReqt
	{
		private IAbstraction _base_Abstraction;
		private IDirectedRelationship _base_DirectedRelationship;
		private IClassifier _sourceContext;
		/// <summary>
		/// Starts empty rather than null, so a new instance has a usable path list before any load;
		/// LoadContent replaces it with whatever LoadList returns.
		/// </summary>
		private List<IProperty> _sourcePropertyPath = new List<IProperty>();
		private IClassifier _targetContext;
		private List<IProperty> _targetPropertyPath = new List<IProperty>();

		internal DeriveReqt(XmiFile file, XmiElement parent)
			: base(file, parent)
		{
		}

		/// <summary>
		/// Only a null parent returns null. The named child is passed on as Element(name) finds it,
		/// so an instance is built whether or not that child is present.
		/// </summary>
		public static IDeriveReqt Load(XmiFile file, XmiElement owner, XElement parentElem, string name)
		{
			if (parentElem == null)
				return null;

			var result = new DeriveReqt(file, owner);
			result.LoadContent(parentElem.Element(name));
			return result;
		}
		/// <summary>
		/// XmiElement.Load is tried first. When its result is not a DeriveReqt, including a null
		/// result, the as-cast yields null and a fresh instance is filled directly from xelem.
		/// </summary>
		public static IDeriveReqt Load(XmiFile file, XmiElement owner, XElement xelem)
		{
			if (xelem == null)
				return null;

			var result = XmiElement.Load(file, owner, xelem) as DeriveReqt;
			if (result == null)
			{
				result = new DeriveReqt(file, owner);
				result.LoadContent(xelem);
			}
			return result;
		}
		

		protected override void LoadContent(XElement xelem)
		{
			// Base content is read before the stereotype fields, matching SaveContent, which also
			// writes base content first.
			base.LoadContent(xelem);
			this.Base_Abstraction = ElleRen.Core.Xmi.Elements.Uml.Abstraction.Load(this.File, this, xelem, "base_Abstraction");
			this.Base_DirectedRelationship = ElleRen.Core.Xmi.Elements.Uml.DirectedRelationship.Load(this.File, this, xelem, "base_DirectedRelationship");
			this.SourceContext = ElleRen.Core.Xmi.Elements.Uml.Classifier.Load(this.File, this, xelem, "sourceContext");
			// Property.Load turns each child under sourcePropertyPath into a property, and the
			// list keeps the document order that makes it a path.
			this.SourcePropertyPath = XmiElement.LoadList<IProperty>(this.File, this, xelem, "sourcePropertyPath", (XmiFile file, XmiElement parent, XElement elem) => { return ElleRen.Core.Xmi.Elements.Uml.Property.Load(file, parent, elem); });
			this.TargetContext = ElleRen.Core.Xmi.Elements.Uml.Classifier.Load(this.File, this, xelem, "targetContext");
			this.TargetPropertyPath = XmiElement.LoadList<IProperty>(this.File, this, xelem, "targetPropertyPath", (XmiFile file, XmiElement parent, XElement elem) => { return ElleRen.Core.Xmi.Elements.Uml.Property.Load(file, parent, elem); });
		}
		public override void SaveContent(XmlTextWriter xw)
		{
			base.SaveContent(xw);
			// These element names must match the ones LoadContent reads, so that a saved file
			// loads back into the same fields.
			this.Base_Abstraction.Save(xw, "base_Abstraction");
			this.Base_DirectedRelationship.Save(xw, "base_DirectedRelationship");
			this.SourceContext.Save(xw, "sourceContext");
			this.SaveArray(xw, "sourcePropertyPath", this.SourcePropertyPath);
			this.TargetContext.Save(xw, "targetContext");
			this.SaveArray(xw, "targetPropertyPath", this.TargetPropertyPath);
		}

		public override StereotypeInstance CreateStereotypeInstance(NewXmiImporter importer)
		{
			// No loaded field is passed to the new stereotype here; it is created with its own
			// starting values.
			return new DeriveReqtStereotype();
		}


        public IAbstraction Base_Abstraction
		{
			get { return _base_Abstraction; }
            set { _base_Abstraction = value; }
		}
        public IDirectedRelationship Base_DirectedRelationship
		{
			get { return _base_DirectedRelationship; }
            set { _base_DirectedRelationship = value; }
		}
        public IClassifier SourceContext
		{
			get { return _sourceContext; }
            set { _sourceContext = value; }
		}
        public List<IProperty> SourcePropertyPath
		{
			get { return _sourcePropertyPath; }
            set { _sourcePropertyPath = value; }
		}
        public IClassifier TargetContext
		{
			get { return _targetContext; }
            set { _targetContext = value; }
		}
        public List<IProperty> TargetPropertyPath
		{
			get { return _targetPropertyPath; }
            set { _targetPropertyPath = value; }
		}
		
		/// <summary>
		/// These explicit implementations route the ITrace and IDirectedRelationshipPropertyPath
		/// members to the public properties, so a value set through any interface changes the same
		/// backing field.
		/// </summary>
		IAbstraction ITrace.Base_Abstraction
		{
			get { return this.Base_Abstraction; }
            set { this.Base_Abstraction = value; }
		}
		
		IDirectedRelationship IDirectedRelationshipPropertyPath.Base_DirectedRelationship
		{
			get { return this.Base_DirectedRelationship; }
            set { this.Base_DirectedRelationship = value; }
		}
		
		IClassifier IDirectedRelationshipPropertyPath.SourceContext
		{
			get { return this.SourceContext; }
            set { this.SourceContext = value; }
		}
		
		List<IProperty> IDirectedRelationshipPropertyPath.SourcePropertyPath
		{
			get { return this.SourcePropertyPath; }
            set { this.SourcePropertyPath = value; }
		}
		
		IClassifier IDirectedRelationshipPropertyPath.TargetContext
		{
			get { return this.TargetContext; }
            set { this.TargetContext = value; }
		}
		
		List<IProperty> IDirectedRelationshipPropertyPath.TargetPropertyPath
		{
			get { return this.TargetPropertyPath; }
            set { this.TargetPropertyPath = value; }
		}
	}
}
