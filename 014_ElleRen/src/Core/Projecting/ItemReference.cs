using System.Drawing;
using System.Xml;
using System.Xml.Linq;

namespace ElleRen.Core.Projecting
{
    /// <summary>
    /// Stands in for a model element known only by its id (an owned item read before the element
    /// itself); its Uid is the id, and the element is found by looking that id up in the project.
    /// </summary>
    public class ItemReference : ModelElement
    {
        public ItemReference(string id) : base(null, null, id)
        {
        }

        public override string TypeName => "item-reference";

        public override IConcreteDiagramElement CreateDiagramElement(RectangleF bounds) => null;

        public override void SaveDetail(XmlTextWriter xw)
        {
        }

        public override void SetDetailsFromXElement(ElleRen.Core.ProjectXml.SimXmlReader reader, XElement elem)
        {
        }
    }
}
