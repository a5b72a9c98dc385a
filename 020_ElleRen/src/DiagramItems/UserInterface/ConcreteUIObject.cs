/*
 * Abstract base for concrete user-interface diagram items; its constructors only pass a UIObject
 * and optional bounds through to ConcreteDiagramItem.
 */
using System;
using System.Drawing;
using ElleRen.ProjectXml;
using ElleRen.Visualisation;
using ElleRen.Core;
using ElleRen.Projecting;

namespace ElleRen.DiagramItems.UserInterface
{
    [Serializable]
    public abstract class ConcreteUIObject : ConcreteDiagramItem
    {
        protected ConcreteUIObject()
            : base()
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
