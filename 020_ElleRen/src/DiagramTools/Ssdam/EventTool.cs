/*
 * Entity tool for SSADM event shapes. Like the action tool, it fixes a type at construction and
 * copies it onto every event it creates; it also sets AllowTemporaryTools to false.
 */
using System;
using System.Drawing;
using ElleRen.Core.DiagramItems.Abstract;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramItems.IE;
using ElleRen.Core.DiagramItems.Ssadm;
using ElleRen.Canvas;
using ElleRen.Core.Entities;
using ElleRen.Core.Projecting;
using ElleRen.Core.Connecting.Concrete;
using System.Windows.Forms;

namespace ElleRen.DiagramTools.Ssdam
{
    public class EventTool : DiagramTools.Base.EntityTool<ConcreteEvent>
    {
        /// <summary>
        /// Set once in the constructor and applied to each new Event.
        /// </summary>
        private EventType type;
        public EventTool(CanvasProcessor canvas,EventType type)
            : base(canvas)
        {
            AllowTemporaryTools = false;
            this.type = type;
        }

        /// <summary>
        /// Builds the Event with the project's default name and the stored event type, then gets
        /// its diagram element at an empty rectangle. SetDefaultSize gives the element its size.
        /// </summary>
        public override ConcreteEvent CreateNewEntity()
        {

            var element = (new Event(Canvas.Project,
                Canvas.Project.GetDefaultName(typeof(Event))) { EventType = type }).CreateTypedDiagramElement(RectangleF.Empty);
            element.SetDefaultSize();

            return element;
        }

        public override Type GetConcreteElementType()
        {
            return typeof(ConcreteEvent);
        }

        public override Type GetElementType()
        {
            return typeof(Event);
        }
    }
}
