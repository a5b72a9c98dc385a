using System;
using System.Drawing;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.DiagramItems.Uml
{
    /// <summary>
    /// An input or output of an action, drawn as a small square on its border.
    /// </summary>
    [Serializable]
    public class UmlPin : UmlPin<ConcreteUmlPin>
    {
        protected UmlPin()
        {
        }

        public UmlPin(Project project, string name) : base(project, name)
        {
        }

        public UmlPin(Project project, string name, string id) : base(project, name, id)
        {
        }

        public override string TypeName
        {
            get { return "pin"; }
        }

        public override ConcreteUmlPin CreateTypedDiagramElement(RectangleF bounds)
        {
            return new ConcreteUmlPin(this, bounds);
        }
    }
}
