/*
 * Model-level data-flow gate with type name "dfd-gate" and a 20 by 20 default size;
 * GetConcreteItem wraps it in a ConcreteDfdGate at the given bounds. Both XML detail hooks are
 * empty, so a gate keeps no data beyond what the base class handles.
 */
using System;
using System.Xml;
using ElleRen.Projecting;
using System.Drawing;
using System.Xml.Linq;


namespace ElleRen.DiagramItems.DataFlow
{
    [Serializable]
    public class DfdGate : AbstractDiagramItem, DfdEntity
    {
        public override string TypeName { get { return "dfd-gate"; } }

        protected DfdGate() { }

        public DfdGate(Project project, string name)
            : base(project, name)
        {
        }

        public DfdGate(Project project, string name, string id)
            : base(project, name, id)
        {
        }

        public override RectangleF GetDefaultBounds()
        {
            return new RectangleF(0, 0, 20, 20);
        }

        public override ConcreteDiagramItem GetConcreteItem(RectangleF bounds)
        {
            return new ConcreteDfdGate(this, bounds);
        }

        public override void SaveDetail(XmlTextWriter xw)
        {
        }
        protected override void SetDetailsFromXElement(XElement elem)
        {
        }
    }
}
