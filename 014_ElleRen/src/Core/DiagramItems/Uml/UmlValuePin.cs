using System;
using System.Drawing;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.DiagramItems.Uml
{
    /// <summary>
    /// A pin that gives its action a fixed value, drawn as a small square on the action's border.
    /// </summary>
    [Serializable]
    public class UmlValuePin : UmlPin<ConcreteUmlValuePin>
    {
        protected UmlValuePin()
        {
        }

        public UmlValuePin(Project project, string name) : base(project, name)
        {
        }

        public UmlValuePin(Project project, string name, string id) : base(project, name, id)
        {
        }

        public override string TypeName
        {
            get { return "value-pin"; }
        }

        public override ConcreteUmlValuePin CreateTypedDiagramElement(RectangleF bounds)
        {
            return new ConcreteUmlValuePin(this, bounds);
        }
    }
}
