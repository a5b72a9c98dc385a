/*
 * The plain activity action, which adds no details of its own. Saving and loading cover only the
 * base's locally-reentrant flag.
 */
using System;
using System.Drawing;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.DiagramItems.Uml
{
    /// <summary>
    /// An action of an activity: one step that is carried out.
    /// </summary>
    [Serializable]
    public class UmlAction : UmlAction<ConcreteUmlAction>
    {
        protected UmlAction()
        {
        }

        public UmlAction(Project project, string name) : base(project, name)
        {
        }

        public UmlAction(Project project, string name, string id) : base(project, name, id)
        {
        }

        public override string TypeName
        {
            get { return "action"; }
        }

        /// <summary>
        /// Each call makes a new shape for the given bounds.
        /// </summary>
        public override ConcreteUmlAction CreateTypedDiagramElement(RectangleF bounds)
        {
            return new ConcreteUmlAction(this, bounds);
        }
    }
}
