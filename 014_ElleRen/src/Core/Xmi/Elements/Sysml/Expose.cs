/*
 * Reads and writes the SysML expose stereotype in an XMI document, whose only content of its own
 * is the UML dependency it is applied to. Load builds the instance from an XML element through
 * LoadContent, which first lets the base class read its part. SaveContent writes the base content
 * and then a base_Dependency element.
 */
using GarreTix.Common.Utils;
using ElleRen.Core.Xmi.Elements.Uml;
using System.Xml;
using System.Xml.Linq;
namespace ElleRen.Core.Xmi.Elements.Sysml
{
    public class Expose : XmiElement, IExpose
    {
        public IDependency Base_Dependency
        {
            set;
            get;
        }

        internal Expose(XmiFile file, XmiElement parent) : base(file, parent)
        { }

        /// <summary>
        /// Reads the child element with the given name under parentElem; only a null parent makes
        /// this return null.
        /// </summary>
        public static new IExpose Load(XmiFile file, XmiElement owner, XElement parentElem, string name)
        {
            if (parentElem == null)
                return null;
            Expose item = new Expose(file, owner);
            item.LoadContent(parentElem.Element(name));
            return item;
        }

        public static new IExpose Load(XmiFile file, XmiElement owner, XElement xelem)
        {
            if (xelem == null)
                return null;
            Expose item = XmiElement.Load(file, owner, xelem) as Expose;
            if (item == null)
            {
                item = new Expose(file, owner);
                item.LoadContent(xelem);
            }
            return item;
        }

        protected override void LoadContent(XElement xelem)
        {
            base.LoadContent(xelem);
            Base_Dependency = Dependency.Load(File, this, xelem, "base_Dependency");
        }

        public override void SaveContent(XmlTextWriter xw)
        {
            base.SaveContent(xw);
            Base_Dependency.Save(xw, "base_Dependency");
        }
    }
}
