using System;
using System.Drawing;
using ElleRen.Core.Diagramming.Tools.Base;
using ElleRen.Core.DiagramItems.UmlObjects;
using ElleRen.Core.Diagramming.Canvas;

namespace ElleRen.Core.Diagramming.Tools.Uml
{
    public class LoopNodeTool : EntityTool<ConcreteUmlLoopNode> 
    {
        public LoopNodeTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
            : base(canvas, definition, parameters)
        {
        }

        /// <summary>
        /// Creates a loop node holding three stacked regions named "for", "while" and "do".
        /// </summary>
        public override CreationResult<ConcreteUmlLoopNode> CreateNewEntity()
        {
            ConcreteUmlLoopNode item = new UmlLoopNode(
                Canvas.Project,
                Canvas.Project.GetDefaultName(typeof(UmlLoopNode))).CreateTypedDiagramElement(RectangleF.Empty);
            item.SetDefaultSize();

            // The regions are laid out from the node's default bounds.
            RectangleF rect = item.Bounds;
            var result = new CreationResult<ConcreteUmlLoopNode>(item);

            // Each region has the node's full width and a third of its height. For a height of 90
            // the regions start at Y, Y+30 and Y+60.
            result.AddAdditionalElements(CreateActivityRegion(item, "for", new RectangleF(rect.X, rect.Y, rect.Width, rect.Height / 3)));
            result.AddAdditionalElements(CreateActivityRegion(item, "while", new RectangleF(rect.X, rect.Y + rect.Height / 3, rect.Width, rect.Height / 3)));
            // Height / 3 * 2 divides first, so the last region starts where the second ends.
            result.AddAdditionalElements(CreateActivityRegion(item, "do", new RectangleF(rect.X, rect.Y + rect.Height / 3 * 2, rect.Width, rect.Height / 3)));
            
            // The regions are created with the node, in the same command.
            return result;
        }

        /// <summary>
        /// Builds one named region with the given bounds inside the project of this tool's canvas,
        /// nested in the node.
        /// </summary>
        private ConcreteUmlActivityRegion[] CreateActivityRegion(ConcreteUmlLoopNode node, string name, RectangleF bounds) 
        {
            var region = new UmlActivityRegion(this.Canvas.Project, name).CreateDiagramElement(bounds) as ConcreteUmlActivityRegion;
            region.Container = node;
            return new[] { region };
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
