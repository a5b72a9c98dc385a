/*
 * Holds the XMI content of a directed-relationship property path: the relationship it extends and,
 * for each end, a context classifier and an ordered list of properties. Unlike the stereotype
 * classes beside it, it derives from XmiElement, produces no stereotype instance and has a public
 * constructor. LoadContent fills the fields in source-then-target order after the base content,
 * and SaveContent writes them in that same order, so the two methods must be changed together.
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
	
	public class DirectedRelationshipPropertyPath : XmiElement, IDirectedRelationshipPropertyPath
	{
		private IDirectedRelationship _base_DirectedRelationship;
		private IClassifier _sourceContext;
		private List<IProperty> _sourcePropertyPath = new List<IProperty>();
		private IClassifier _targetContext;
		/// <summary>
		/// Both path lists start empty, so callers see a list before any load; LoadContent then
		/// assigns them from LoadList.
		/// </summary>
		private List<IProperty> _targetPropertyPath = new List<IProperty>();

		public DirectedRelationshipPropertyPath(XmiFile file, XmiElement parent)
			: base(file, parent)
		{
		}

		/// <summary>
		/// Unlike the stereotype loaders, this overload builds nothing itself. It returns what
		/// XmiElement.Load yields for the named child, or null when that is not a
		/// DirectedRelationshipPropertyPath.
		/// </summary>
		public static IDirectedRelationshipPropertyPath Load(XmiFile file, XmiElement owner, XElement parentElem, string name)
		{
			if (parentElem == null)
				return null;

			return XmiElement.Load(file, owner, parentElem, name) as DirectedRelationshipPropertyPath;
		}
		/// <summary>
		/// When the generic loader returns something of another type, a new instance is created and
		/// read straight from xelem.
		/// </summary>
		public static IDirectedRelationshipPropertyPath Load(XmiFile file, XmiElement owner, XElement xelem)
		{
			if (xelem == null)
				return null;

			var result = XmiElement.Load(file, owner, xelem) as DirectedRelationshipPropertyPath;
			if (result == null)
			{
				result = new DirectedRelationshipPropertyPath(file, owner);
				result.LoadContent(xelem);
			}
			return result;
		}
		

		protected override void LoadContent(XElement xelem)
		{
			base.LoadContent(xelem);
			this.Base_DirectedRelationship = ElleRen.Core.Xmi.Elements.Uml.DirectedRelationship.Load(this.File, this, xelem, "base_DirectedRelationship");
			this.SourceContext = ElleRen.Core.Xmi.Elements.Uml.Classifier.Load(this.File, this, xelem, "sourceContext");
			// Property.Load turns each child into an IProperty, and the list keeps document order,
			// which gives the path its sequence.
			this.SourcePropertyPath = XmiElement.LoadList<IProperty>(this.File, this, xelem, "sourcePropertyPath", (XmiFile file, XmiElement parent, XElement elem) => { return ElleRen.Core.Xmi.Elements.Uml.Property.Load(file, parent, elem); });
			this.TargetContext = ElleRen.Core.Xmi.Elements.Uml.Classifier.Load(this.File, this, xelem, "targetContext");
			this.TargetPropertyPath = XmiElement.LoadList<IProperty>(this.File, this, xelem, "targetPropertyPath", (XmiFile file, XmiElement parent, XElement elem) => { return ElleRen.Core.Xmi.Elements.Uml.Property.Load(file, parent, elem); });
		}
		public override void SaveContent(XmlTextWriter xw)
		{
			base.SaveContent(xw);
			this.Base_DirectedRelationship.Save(xw, "base_DirectedRelationship");
			this.SourceContext.Save(xw, "sourceContext");
			// SaveArray writes the whole list under one name, mirroring the LoadList call that
			// reads it.
			this.SaveArray(xw, "sourcePropertyPath", this.SourcePropertyPath);
			this.TargetContext.Save(xw, "targetContext");
			this.SaveArray(xw, "targetPropertyPath", this.TargetPropertyPath);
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
	}
}
