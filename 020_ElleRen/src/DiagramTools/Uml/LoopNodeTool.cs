using System;
using System.Drawing;
using ElleRen.DiagramTools.Base;
using ElleRen.Core.DiagramItems.UmlObjects;
using ElleRen.Canvas;

namespace ElleRen.DiagramTools.Uml
{
    public class LoopNodeTool : EntityTool<ConcreteUmlLoopNode> 
    {
        public LoopNodeTool(CanvasProcessor canvas)
            : base(canvas)
        {
        }

        /// <summary>
        /// Creates a loop node holding three stacked regions named "for", "while" and "do".
        /// </summary>
        public override ConcreteUmlLoopNode CreateNewEntity()
        {
            ConcreteUmlLoopNode item = new UmlLoopNode(
                Canvas.Project,
                Canvas.Project.GetDefaultName(typeof(UmlLoopNode))).CreateTypedDiagramElement(RectangleF.Empty);

            // The regions are laid out from the node's bounds as they are just after creation.
            RectangleF rect = item.Bounds;

            // Each region has the node's full width and a third of its height. For a height of 90
            // the regions start at Y, Y+30 and Y+60.
            item.AddNestedItem(CreateActivityRegion("for", new RectangleF(rect.X, rect.Y, rect.Width, rect.Height / 3)));
            item.AddNestedItem(CreateActivityRegion("while", new RectangleF(rect.X, rect.Y + rect.Height / 3, rect.Width, rect.Height / 3)));
            // Height / 3 * 2 divides first, so the last region starts where the second ends.
            item.AddNestedItem(CreateActivityRegion("do", new RectangleF(rect.X, rect.Y + rect.Height / 3 * 2, rect.Width, rect.Height / 3)));
            
            return item;
        }

        /// <summary>
        /// Builds one named region with the given bounds inside the project of this tool's canvas.
        /// </summary>
        private ConcreteUmlActivityRegion CreateActivityRegion(string name, RectangleF bounds) 
        {
            return new UmlActivityRegion(this.Canvas.Project, name).CreateDiagramElement(bounds) as ConcreteUmlActivityRegion;
        }

        public override Type GetElementType()
        {
            return typeof(UmlLoopNode);
        }

        public override Type GetConcreteElementType()
        {
            return typeof(ConcreteUmlLoopNode);
        }
    }
}
