using System;
using ElleRen.Projecting;
using System.Drawing;
using ElleRen.Visualisation;

namespace ElleRen.DiagramItems.UserInterface
{
    /// <summary>
    /// A user interface compponent object for IDE or GUI.
    /// </summary>
    [Serializable]
    public abstract class ConcreteUIObject : ConcreteDiagramItem
    {
        /// <summary>
        /// Parameterless constructor kept protected so only serializers and subclasses can create
        /// an item without a backing UIObject.
        /// </summary>
        protected ConcreteUIObject()
        {
        }

        public ConcreteUIObject(UIObject obj)
            : base(obj)
        {
        }

        public ConcreteUIObject(UIObject obj, RectangleF bounds)
            : base(obj, bounds)
        {
        }
    }
}
