/*
 * Defines a canvas tool that makes signal sending elements. CreateNewEntity builds the model
 * object in the canvas's project and lets it create its own concrete diagram element. The getters
 * name both types.
 */
using System;
using ElleRen.Core.Projecting;
using ElleRen.Core.DiagramItems.UmlObjects;
using ElleRen.Core.DiagramItems;
using ElleRen.Core.DiagramItems.Base;
using ElleRen.Core.Styles;
using ElleRen.Canvas;
using ElleRen.DiagramTools.Base;
using ElleRen.Core.DiagramItems.Edges;

namespace ElleRen.DiagramTools
{
    public class SignalSendingTool : EntityTool<ConcreteUmlSignalSending>
    {
        public SignalSendingTool(CanvasProcessor canvas)
            : base(canvas)
        {
        }

        public override ConcreteUmlSignalSending CreateNewEntity()
        {
            // This tool has no stereotype, so null goes to the default-name lookup. The element
            // starts from an empty rectangle and is returned without further sizing.
            return new UmlSignalSending(Canvas.Project, Canvas.Project.GetDefaultName(typeof(UmlSignalSending), null)).CreateTypedDiagramElement(System.Drawing.RectangleF.Empty);
        }

        public override Type GetElementType()
        {
            return typeof(UmlSignalSending);
        }

        public override Type GetConcreteElementType()
        {
            return typeof(ConcreteUmlSignalSending);
        }
    }
}
