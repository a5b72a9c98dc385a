/*
 * Reads and writes the SysML interface block stereotype from XMI: the UML class it extends and an
 * encapsulation flag. Load builds the instance through LoadContent. SaveContent writes the flag as
 * an attribute ahead of the base content and the base_Class element. CreateStereotypeInstance
 * produces an InterfaceBlockStereotype for the diagram model that carries only IsEncapsulated.
 */
using GarreTix.Common.Utils;
using ElleRen.Core.Xmi.Elements.Uml;
using System.Xml;
using System.Xml.Linq;
using ElleRen.Core.DiagramItems.Common;
using ElleRen.Core.DiagramItems.Stereotypes;
namespace ElleRen.Core.Xmi.Elements.Sysml
{
    public class InterfaceBlock : XmiStereotype, IInterfaceBlock
    {
        public IClass Base_Class
        {
            set;
            get;
        }

        public bool IsEncapsulated
        {
            set;
            get;
        }

        /// <summary>
        /// The IBlock members are implemented explicitly and forward to the public properties, so
        /// code holding an IBlock reference reads and changes the same values as code using the
        /// class directly.
        /// </summary>
        IClass IBlock.Base_Class
        {
            set
            {
                Base_Class = value;
            }
            get
            {
                return Base_Class;
            }
        }

        bool IBlock.IsEncapsulated
        {
            set
            {
                IsEncapsulated = value;
            }
            get
            {
                return IsEncapsulated;
            }
        }

        internal InterfaceBlock(XmiFile file, XmiElement parent) : base(file, parent)
        { }

        public static new IInterfaceBlock Load(XmiFile file, XmiElement owner, XElement parentElem, string name)
        {
            if (parentElem == null)
                return null;
            InterfaceBlock item = new InterfaceBlock(file, owner);
            item.LoadContent(parentElem.Element(name));
            return item;
        }

        public static new IInterfaceBlock Load(XmiFile file, XmiElement owner, XElement xelem)
        {
            if (xelem == null)
                return null;
            InterfaceBlock item = XmiElement.Load(file, owner, xelem) as InterfaceBlock;
            if (item == null)
            {
                item = new InterfaceBlock(file, owner);
                item.LoadContent(xelem);
            }
            return item;
        }

        protected override void LoadContent(XElement xelem)
        {
            base.LoadContent(xelem);
            Base_Class = Uml.Class.Load(File, this, xelem, "base_Class");
            // As with isAtomic on FlowPort, the flag may come from an attribute or from a child
            // element of the same name.
            IsEncapsulated = XmlUtils.GetBoolean(XmlUtils.GetAttributeOrElementValue(xelem, "isEncapsulated"));
        }

        public override void SaveContent(XmlTextWriter xw)
        {
            // The attribute goes first because it cannot be added to the open element once
            // base.SaveContent has written a child element.
            xw.WriteAttributeString("isEncapsulated", XmlUtils.BooleanToString(IsEncapsulated));
            base.SaveContent(xw);
            Base_Class.Save(xw, "base_Class");
        }

        public override StereotypeInstance CreateStereotypeInstance(NewXmiImporter importer)
        {
            return new InterfaceBlockStereotype()
            {
                IsEncapsulated = IsEncapsulated
            };
        }
    }
}
