/*
 * Holds the XMI content of an element property path: the element it extends and an ordered list of
 * properties leading from it. The loaders either return what XmiElement.Load yields or build a new
 * instance. LoadContent reads both fields after the base content, and SaveContent writes them back
 * under the same names.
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
	
	public class ElementPropertyPath : XmiElement, IElementPropertyPath
	{
		private IElement _base_Element;
		private List<IProperty> _propertyPath = new List<IProperty>();

		public ElementPropertyPath(XmiFile file, XmiElement parent)
			: base(file, parent)
		{
		}

		/// <summary>
		/// Returns only what XmiElement.Load yields for the named child, or null when that is not
		/// an ElementPropertyPath; no new instance is built here.
		/// </summary>
		public static IElementPropertyPath Load(XmiFile file, XmiElement owner, XElement parentElem, string name)
		{
			if (parentElem == null)
				return null;

			return XmiElement.Load(file, owner, parentElem, name) as ElementPropertyPath;
		}
		public static IElementPropertyPath Load(XmiFile file, XmiElement owner, XElement xelem)
		{
			if (xelem == null)
				return null;

			var result = XmiElement.Load(file, owner, xelem) as ElementPropertyPath;
			if (result == null)
			{
				result = new ElementPropertyPath(file, owner);
				result.LoadContent(xelem);
			}
			return result;
		}
		

		protected override void LoadContent(XElement xelem)
		{
			base.LoadContent(xelem);
			this.Base_Element = ElleRen.Core.Xmi.Elements.Uml.Element.Load(this.File, this, xelem, "base_Element");
			// Property.Load turns each child under propertyPath into an IProperty, kept in
			// document order so the sequence of the path survives a load and save.
			this.PropertyPath = XmiElement.LoadList<IProperty>(this.File, this, xelem, "propertyPath", (XmiFile file, XmiElement parent, XElement elem) => { return ElleRen.Core.Xmi.Elements.Uml.Property.Load(file, parent, elem); });
		}
		public override void SaveContent(XmlTextWriter xw)
		{
			base.SaveContent(xw);
			this.Base_Element.Save(xw, "base_Element");
			this.SaveArray(xw, "propertyPath", this.PropertyPath);
		}


        public IElement Base_Element
		{
			get { return _base_Element; }
            set { _base_Element = value; }
		}
        public List<IProperty> PropertyPath
		{
			get { return _propertyPath; }
            set { _propertyPath = value; }
		}
	}
}
