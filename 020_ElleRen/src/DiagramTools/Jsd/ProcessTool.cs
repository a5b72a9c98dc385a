/*
 * Entity tool for JSD process shapes. It creates a Process model element under the project's
 * default name and returns its ConcreteProcess diagram element at default size.
 */
using ElleRen.Canvas;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramItems.Jsd;
using ElleRen.Core.Projecting;
using System;
using System.Drawing;

namespace ElleRen.DiagramTools.Jsd
{
    public class ProcessTool : DiagramTools.Base.EntityTool<ConcreteProcess>
    {
        public ProcessTool(CanvasProcessor canvas)
            : base(canvas)
        {

        }
        public override Type GetConcreteElementType()
        {
            return typeof(ConcreteProcess);
        }

        public override Type GetElementType()
        {
            return typeof(Process);
        }

        /// <summary>
        /// The rectangle passed in is empty, and SetDefaultSize supplies the real dimensions before
        /// the element goes back to the caller.
        /// </summary>
        public override ConcreteProcess CreateNewEntity()
        {
            var element = new Process(Canvas.Project,
                Canvas.Project.GetDefaultName(typeof(Process))).CreateTypedDiagramElement(RectangleF.Empty);
            element.SetDefaultSize();
            return element;
        }
    }
}
