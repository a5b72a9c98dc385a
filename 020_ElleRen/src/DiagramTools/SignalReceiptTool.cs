/*
 * Defines a canvas tool that makes signal receipt elements. CreateNewEntity builds the model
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
    public class SignalReceiptTool : EntityTool<ConcreteUmlSignalReceipt>
    {
        public SignalReceiptTool(CanvasProcessor canvas)
            : base(canvas)
        {
        }

        public override ConcreteUmlSignalReceipt CreateNewEntity()
        {
            // This tool has no stereotype, so null is passed for the default name. The element
            // starts from an empty rectangle and is returned without further sizing.
            return new UmlSignalReceipt(Canvas.Project, Canvas.Project.GetDefaultName(typeof(UmlSignalReceipt), null)).CreateTypedDiagramElement(System.Drawing.RectangleF.Empty);
        }

        public override Type GetElementType()
        {
            return typeof(UmlSignalReceipt);
        }

        public override Type GetConcreteElementType()
        {
            return typeof(ConcreteUmlSignalReceipt);
        }
    }
}
