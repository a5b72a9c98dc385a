using System;
using System.Xml;
using System.Drawing;
using System.Xml.Linq;
using ElleRen.Utils;
using Ext = ElleRen.ProjectXml.SimXmlExtensions;
using Ext2 = ElleRen.ProjectXml.SimXmlAttributeExtensions;
using ElleRen.Projecting;

#pragma warning disable 1591
namespace ElleRen.DiagramItems.DataFlow
{
    /// <summary>
    /// An abstract data-flow process. It has no details of its own to persist, so only the base
    /// item data is stored.
    /// </summary>
    [Serializable]
    public class DfdProcess : AbstractDiagramItem, DfdEntity
    {
        public override string TypeName
        {
            get
            {
                return "dfd-process";
            }
        }


        protected DfdProcess() { }

        public DfdProcess(Project project, string name)
            : base(project, name)
        {
        }
        public DfdProcess(Project project, string name, string id) : base(project, name, id) { }

        /// <summary>
        /// Each placement on a diagram gets its own concrete process with the given bounds.
        /// </summary>
        public override ConcreteDiagramItem GetConcreteItem(RectangleF bounds)
        {
            return new ConcreteDfdProcess(this, bounds);
        }

        public override void SaveDetail(XmlTextWriter xw)
        {
            //empty
        }

        protected override void SetDetailsFromXElement(XElement elem)
        {
            //empty
        }
    }
}
#pragma warning restore 1591
