/*
 * Model-level UML decision node with type name "decision" and a default size of 30 by 50;
 * CreateDiagramElement wraps it in a ConcreteUmlDecision, which draws a diamond in the given
 * bounds. Both XML detail hooks are empty, so nothing beyond the base class data is saved or
 * loaded.
 */
using System;
using System.Xml;
using ElleRen.Projecting;
using System.Drawing;
using System.Xml.Linq;


namespace ElleRen.DiagramItems.UmlObjects
{
    [Serializable]
    public class UmlDecision : UmlEntity
    {
        public override string TypeName { get { return "decision"; } }

        protected UmlDecision() { }

        public UmlDecision(Project project, string name)
            : base(project, name)
        {
        }

        public UmlDecision(Project project, string name, string id)
            : base(project, name, id)
        {
        }

        public override RectangleF GetDefaultBounds()
        {
            return new RectangleF(0, 0, 30, 50);
        }

        public override IConcreteDiagramElement CreateDiagramElement(RectangleF bounds)
        {
            return new ConcreteUmlDecision(this, bounds);
        }

        public override void SaveDetail(XmlTextWriter xw)
        {
        }
        protected override void SetDetailsFromXElement(XElement elem)
        {
        }

    }
}
