/*
 * Creates UML gates. CreateNewEntity builds a UmlGate in the canvas project under the project's
 * default name for that type, makes its typed diagram element from RectangleF.Empty and applies
 * the default size. The type methods report UmlGate and ConcreteUmlGate.
 */
using System;
using ElleRen.DiagramTools.Base;
using ElleRen.Core.DiagramItems.UmlObjects;
using ElleRen.Canvas;

namespace ElleRen.DiagramTools.Uml
{
    /// <summary>
    /// Implements a tool for creating uml gates.
    /// </summary>
    class GateTool : EntityTool<ConcreteUmlGate>
    {
        public GateTool(CanvasProcessor canvas)
            : base(canvas)
        {
        }

        public override ConcreteUmlGate CreateNewEntity()
        {
            ConcreteUmlGate item = new UmlGate(Canvas.Project,
               Canvas.Project.GetDefaultName(typeof(UmlGate))).CreateTypedDiagramElement(System.Drawing.RectangleF.Empty);
            item.SetDefaultSize();
            return item;
        }

        public override Type GetElementType()
        {
            return typeof(UmlGate);
        }

        public override Type GetConcreteElementType()
        {
            return typeof(ConcreteUmlGate);
        }
    }
}
