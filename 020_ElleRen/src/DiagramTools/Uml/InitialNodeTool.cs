/*
 * Creates UML initial nodes. CreateNewEntity builds a UmlInitialNode in the canvas project under
 * the project's default name for the type. It returns the typed diagram element made from empty
 * bounds, with no default size applied. The type methods report the model type and the element
 * type.
 */
using System;
using System.Drawing;
using ElleRen.DiagramTools.Base;
using ElleRen.Core.DiagramItems.UmlObjects;
using ElleRen.Canvas;

namespace ElleRen.DiagramTools.Uml
{
    /// <summary>
    /// Implements a tool for creating UML initial nodes.
    /// </summary>
    class InitialNodeTool : EntityTool<ConcreteUmlInitialNode>
    {
        public InitialNodeTool(CanvasProcessor canvas)
            : base(canvas)
        {
        }

        public override ConcreteUmlInitialNode CreateNewEntity()
        {
            return new UmlInitialNode(Canvas.Project,
               Canvas.Project.GetDefaultName(typeof(UmlInitialNode))).CreateTypedDiagramElement(RectangleF.Empty);
        }

        public override Type GetElementType()
        {
            return typeof(UmlInitialNode);
        }

        public override Type GetConcreteElementType()
        {
            return typeof(ConcreteUmlInitialNode);
        }
    }
}
