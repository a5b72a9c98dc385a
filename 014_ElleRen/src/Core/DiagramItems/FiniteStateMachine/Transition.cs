/*
 * Model element for a finite-state-machine transition. It adds no data beyond the base relation,
 * and it creates its diagram shape without using the requested bounds.
 */
using System.Drawing;
using System.Xml;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.DiagramItems.FiniteStateMachine
{
    [Serializable]
    public class Transition : AbstractRelation<ConcreteTransition>
    {
        public override string TypeName => "fsm-transition";

        protected Transition()
        {
        }

        public Transition(Project project, string name) : base(project, name)
        {
        }

        public Transition(Project project, string name, string id) : base(project, name, id)
        {
        }

        public override ConcreteTransition CreateTypedDiagramElement(RectangleF bounds)
        {
            // The bounds argument is ignored, and the transition shape is placed by its relation
            // ends instead.
            return new ConcreteTransition(this);
        }

        public override void SaveDetail(XmlTextWriter xw)
        {
            // No further details to be saved...
        }
    }
}
