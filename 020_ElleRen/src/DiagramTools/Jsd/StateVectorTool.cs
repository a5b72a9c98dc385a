/*
 * Entity tool for JSD state vector shapes. Each new StateVector model element takes the project's
 * default name and is returned as a ConcreteStateVector already at its default size.
 */
using ElleRen.Canvas;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramItems.Jsd;
using ElleRen.Core.Projecting;
using System;
using System.Drawing;

namespace ElleRen.DiagramTools.Jsd
{
    public class StateVectorTool : DiagramTools.Base.EntityTool<ConcreteStateVector>
    {
        public StateVectorTool(CanvasProcessor canvas)
            : base(canvas)
        {

        }
        public override Type GetConcreteElementType()
        {
            return typeof(ConcreteStateVector);
        }

        public override Type GetElementType()
        {
            return typeof(StateVector);
        }

        /// <summary>
        /// Created at RectangleF.Empty, then sized by SetDefaultSize; the caller receives the
        /// element with no position applied here.
        /// </summary>
        public override ConcreteStateVector CreateNewEntity()
        {
            var element = new StateVector(Canvas.Project,
                Canvas.Project.GetDefaultName(typeof(StateVector))).CreateTypedDiagramElement(RectangleF.Empty);
            element.SetDefaultSize();
            return element;
        }
    }
}
