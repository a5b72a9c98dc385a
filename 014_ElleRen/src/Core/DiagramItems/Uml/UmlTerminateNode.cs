/*
 * Model side of a terminate pseudo state: it gives its type name for saving and makes the shape
 * that shows it on a diagram. Everything else comes from the pseudo state base.
 */
using System;
using System.Drawing;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.DiagramItems.Uml
{
    /// <summary>
    /// A terminate pseudo state: reaching it ends the state machine at once.
    /// </summary>
    [Serializable]
    public class UmlTerminateNode : UmlPseudoState<ConcreteUmlTerminateNode>
    {
        protected UmlTerminateNode()
        {
        }

        public UmlTerminateNode(Project project, string name) : base(project, name)
        {
        }

        public UmlTerminateNode(Project project, string name, string id) : base(project, name, id)
        {
        }

        public override string TypeName
        {
            get { return "terminate-node"; }
        }

        /// <summary>
        /// Each call gives a new shape at the given bounds, tied to this node.
        /// </summary>
        public override ConcreteUmlTerminateNode CreateTypedDiagramElement(RectangleF bounds)
        {
            return new ConcreteUmlTerminateNode(this, bounds);
        }
    }
}
