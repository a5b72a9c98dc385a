/*
 * Maps the SysML ConstraintProperty stereotype, which holds only the property it is applied to.
 * Loading flows from a static Load overload into LoadContent, base content first and base_Property
 * after. SaveContent writes in the same order, and CreateStereotypeInstance yields a diagram
 * stereotype without that property.
 */
using GarreTix.Common.Utils;
using ElleRen.Core.Xmi.Elements.Uml;
using ElleRen.Core.DiagramItems.Stereotypes;
using ElleRen.Core.DiagramItems.Common;
using System.IO;
using System.Xml;
using System.Xml.Linq;
namespace ElleRen.Core.Xmi.Elements.Sysml
{
    public class ConstraintProperty : XmiStereotype, IConstraintProperty
    {
        private IProperty _base_Property;

        public IProperty Base_Property
        {
            get
            {
                return _base_Property;
            }
            set
            {
                _base_Property = value;
            }
        }

        internal ConstraintProperty(XmiFile file, XmiElement parent)
          : base(file, parent)
        {
        }

        /// <summary>
        /// Always builds a new instance from the child element named name. Null comes back only for
        /// a null parentElem.
        /// </summary>
        public static IConstraintProperty Load(XmiFile file, XmiElement owner, XElement parentElem, string name)
        {
            if (parentElem == null)
                return null;
            var element = new ConstraintProperty(file, owner);
            element.LoadContent(parentElem.Element(name));
            return element;
        }

        /// <summary>
        /// Takes the element from XmiElement.Load if it is a ConstraintProperty. Otherwise it
        /// creates and loads one.
        /// </summary>
        public static IConstraintProperty Load(XmiFile file, XmiElement owner, XElement xelem)
        {
            if (xelem == null)
                return null;
            var element = XmiElement.Load(file, owner, xelem) as ConstraintProperty;
            if (element == null)
            {
                element = new ConstraintProperty(file, owner);
                element.LoadContent(xelem);
            }
            return element;
        }

        protected override void LoadContent(XElement xelem)
        {
            base.LoadContent(xelem);
            this.Base_Property = Property.Load(File, this, xelem, "base_Property");
        }

        public override void SaveContent(XmlTextWriter xw)
        {
            base.SaveContent(xw);
            // Save is called on Base_Property directly, so it must be set before saving.
            Base_Property.Save(xw, "base_Property");
        }

        public override StereotypeInstance CreateStereotypeInstance(NewXmiImporter importer)
        {
            return new ConstraintPropertyStereotype();
        }
    }
}
