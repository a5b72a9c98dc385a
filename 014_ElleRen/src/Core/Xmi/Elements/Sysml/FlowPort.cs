/*
 * Reads and writes the SysML flow port stereotype from XMI: the UML port it extends, a flow
 * direction and an atomic flag. Load fills the instance through LoadContent, and SaveContent
 * writes it back. CreateStereotypeInstance turns it into a FlowPortStereotype for the diagram
 * model, translating the XMI direction value into the diagram's own FlowDirection type.
 */
using GarreTix.Common.Utils;
using ElleRen.Core.DiagramItems.Common;
using ElleRen.Core.DiagramItems.Stereotypes;
using ElleRen.Core.DiagramItems.SysML;
using ElleRen.Core.Xmi.Elements.Uml;
using System.Xml;
using System.Xml.Linq;
namespace ElleRen.Core.Xmi.Elements.Sysml
{
    public class FlowPort : XmiStereotype, IFlowPort
    {
        public IPort Base_Port
        {
            set;
            get;
        }

        public FlowDirection Direction
        {
            set;
            get;
        }

        public bool IsAtomic
        {
            set;
            get;
        }

        internal FlowPort(XmiFile file, XmiElement parent) : base(file, parent)
        { }

        public static new IFlowPort Load(XmiFile file, XmiElement owner, XElement parentElem, string name)
        {
            if (parentElem == null)
                return null;
            FlowPort item = new FlowPort(file, owner);
            item.LoadContent(parentElem.Element(name));
            return item;
        }

        public static new IFlowPort Load(XmiFile file, XmiElement owner, XElement xelem)
        {
            if (xelem == null)
                return null;
            FlowPort item = XmiElement.Load(file, owner, xelem) as FlowPort;
            if (item == null)
            {
                item = new FlowPort(file, owner);
                item.LoadContent(xelem);
            }
            return item;
        }

        protected override void LoadContent(XElement xelem)
        {
            base.LoadContent(xelem);
            Base_Port = Port.Load(File, this, xelem, "base_Port");
            Direction = FlowDirection.Load(File, this, xelem, "direction");
            // isAtomic may appear as either an attribute or a child element; XmlUtils.GetBoolean
            // turns its text into a bool.
            IsAtomic = XmlUtils.GetBoolean(XmlUtils.GetAttributeOrElementValue(xelem, "isAtomic"));
        }

        public override void SaveContent(XmlTextWriter xw)
        {
            // Written before base.SaveContent because an XmlTextWriter attribute must come before
            // any child element of the open element, and the base content may write elements.
            xw.WriteAttributeString("isAtomic", XmlUtils.BooleanToString(IsAtomic));
            base.SaveContent(xw);
            Base_Port.Save(xw, "base_Port");
            Direction.Save(xw, "direction");
        }

        public override StereotypeInstance CreateStereotypeInstance(NewXmiImporter importer)
        {
            FlowPortStereotype item = new FlowPortStereotype();
            item.IsAtomic = IsAtomic;
            // Reference comparison works because Direction comes from FlowDirection.Parse, which
            // returns the shared static instances; a null or unmatched direction leaves
            // item.Direction at the stereotype's own initial value.
            if (Direction == FlowDirection.In)
                item.Direction = DiagramItems.SysML.FlowDirection.In;
            else if (Direction == FlowDirection.Out)
                item.Direction = DiagramItems.SysML.FlowDirection.Out;
            else if (Direction == FlowDirection.Inout)
                item.Direction = DiagramItems.SysML.FlowDirection.InOut;
            return item;
        }
    }
}
