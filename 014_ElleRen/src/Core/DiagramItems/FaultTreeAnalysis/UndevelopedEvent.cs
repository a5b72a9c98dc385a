/*
 * A fault-tree undeveloped event built on FtaEvent. It adds only its type name and the creation of
 * its ConcreteUndevelopedEvent shape. Saving, loading and probability all come from FtaEvent.
 */
using ElleRen.Core.Projecting;
using ElleRen.ProjectXml;
using System;
using System.Drawing;
using System.Xml.Linq;

namespace ElleRen.Core.DiagramItems.FaultTreeAnalysis
{
    [Serializable]
    public class UndevelopedEvent : FtaEvent<ConcreteUndevelopedEvent>, IFtaElement
    {
        public override string TypeName
        {
            get
            {
                return "fta-undeveloped-event";
            }
        }

        protected UndevelopedEvent() : base()
        {

        }

        public UndevelopedEvent(Project project, string name) : base(project, name)
        {
        }

        public UndevelopedEvent(Project project, string name, string id) : base(project, name, id)
        {
        }

        public override ConcreteUndevelopedEvent CreateTypedDiagramElement(RectangleF bounds)
        {
            return new ConcreteUndevelopedEvent(this, bounds);
        }

        /// <summary>
        /// Only passes through to FtaEvent, so the saved output matches the base event's.
        /// </summary>
        public override void SaveDetail(System.Xml.XmlTextWriter xw)
        {
            base.SaveDetail(xw);
        }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
        {
            // Reading likewise defers entirely to FtaEvent, keeping loading symmetric with
            // SaveDetail.
            base.SetDetailsFromXElement(reader, elem);
        }


    }
}
