/*
 * Maps the SysML ConstraintBlock stereotype, which extends a class (base_Class) and carries an
 * isEncapsulated flag. It also serves as an IBlock through explicit members that forward to the
 * same fields. Load routes through LoadContent, which reads base content first. SaveContent writes
 * the flag as an attribute ahead of everything else. CreateStereotypeInstance passes the flag on
 * to the diagram stereotype.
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
    public class ConstraintBlock : XmiStereotype, IConstraintBlock
    {
        private IClass _base_Class;
        private bool _isEncapsulated;

        public IClass Base_Class
        {
            get
            {
                return _base_Class;
            }
            set
            {
                _base_Class = value;
            }
        }

        public bool IsEncapsulated
        {
            get
            {
                return _isEncapsulated;
            }
            set
            {
                _isEncapsulated = value;
            }
        }

        /// <summary>
        /// The IBlock members only forward to the public properties, so both views read and write
        /// the same two fields.
        /// </summary>
        IClass IBlock.Base_Class
        {
            get
            {
                return this.Base_Class;
            }
            set
            {
                this.Base_Class = value;
            }
        }

        bool IBlock.IsEncapsulated
        {
            get
            {
                return this.IsEncapsulated;
            }
            set
            {
                this.IsEncapsulated = value;
            }
        }

        internal ConstraintBlock(XmiFile file, XmiElement parent)
          : base(file, parent)
        {
        }

        public static IConstraintBlock Load(XmiFile file, XmiElement owner, XElement parentElem, string name)
        {
            if (parentElem == null)
                return null;
            var element = new ConstraintBlock(file, owner);
            element.LoadContent(parentElem.Element(name));
            return element;
        }

        /// <summary>
        /// Prefers the element XmiElement.Load returns when it is a ConstraintBlock. Otherwise it
        /// constructs one and loads it from xelem.
        /// </summary>
        public static IConstraintBlock Load(XmiFile file, XmiElement owner, XElement xelem)
        {
            if (xelem == null)
                return null;
            var element = XmiElement.Load(file, owner, xelem) as ConstraintBlock;
            if (element == null)
            {
                element = new ConstraintBlock(file, owner);
                element.LoadContent(xelem);
            }
            return element;
        }

        protected override void LoadContent(XElement xelem)
        {
            base.LoadContent(xelem);
            this.Base_Class = Class.Load(File, this, xelem, "base_Class");
            // The value is fetched through XmlUtils.GetAttributeOrElementValue and converted by
            // XmlUtils.GetBoolean. It is the only loaded value later copied to the diagram
            // stereotype.
            this.IsEncapsulated = XmlUtils.GetBoolean(XmlUtils.GetAttributeOrElementValue(xelem, "isEncapsulated"));
        }

        public override void SaveContent(XmlTextWriter xw)
        {
            // Written first because an XmlWriter accepts attributes only while the start tag is
            // still open, before any child content that base.SaveContent or the base_Class save
            // may write.
            xw.WriteAttributeString("isEncapsulated", XmlUtils.BooleanToString(_isEncapsulated));
            base.SaveContent(xw);
            Base_Class.Save(xw, "base_Class");
        }

        public override StereotypeInstance CreateStereotypeInstance(NewXmiImporter importer)
        {
            // IsEncapsulated is copied so the diagram stereotype keeps the flag loaded from XMI.
            // Base_Class is not passed on.
            return new ConstraintBlockStereotype() { IsEncapsulated = this.IsEncapsulated };
        }
    }
}
