using System;
using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.Diagramming.Tools.Base;
using ElleRen.Core.DiagramItems.UmlObjects;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Diagramming.Tools.Uml
{
    /// <summary>
    /// Palette tool that places a conditional node split into if, then and else regions.
    /// </summary>
    public class ConditionalNodeTool: EntityTool<ConcreteUmlConditionalNode>
    {
        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="canvas">Kanvové platno na ktorom bude nástroj použitý</param>
        public ConditionalNodeTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
            : base(canvas, definition, parameters)
        {
        }

        /// <summary>
        /// Builds the node and three stacked regions, each a third of its height.
        /// </summary>
        public override CreationResult<ConcreteUmlConditionalNode> CreateNewEntity()
        {
            ConcreteUmlConditionalNode conditionalNode =
                                                    new UmlConditionalNode(Canvas.Project,
                                                    Canvas.Project.GetDefaultName(typeof(UmlConditionalNode), null)
                                                    ).CreateTypedDiagramElement(System.Drawing.RectangleF.Empty);
            conditionalNode.SetDefaultSize();

            // Regions are laid out from the node's default bounds; for a height of 90 each region
            // is 30 high at offsets 0, 30 and 60.
            var bounds = conditionalNode.Bounds;
            var result = new CreationResult<ConcreteUmlConditionalNode>(conditionalNode);

            // Create conditional node activity regions
            result.AddAdditionalElements(CreateActivityRegion(conditionalNode, "if", new System.Drawing.RectangleF(bounds.X, bounds.Y, bounds.Width, bounds.Height/3)));
            // Same width as the node, starting one third of the way down.
            result.AddAdditionalElements(CreateActivityRegion(conditionalNode, "then", new System.Drawing.RectangleF(bounds.X, bounds.Y + bounds.Height / 3, bounds.Width, bounds.Height / 3)));
            // Starts two thirds of the way down; with float division the three thirds add up to
            // the full height.
            result.AddAdditionalElements(CreateActivityRegion(conditionalNode, "else", new System.Drawing.RectangleF(bounds.X, bounds.Y + (bounds.Height / 3) * 2, bounds.Width, bounds.Height / 3)));


            // The regions are created with the node, in the same command.
            return result;
        }

        /// <summary>
        /// Makes one named activity region at the given bounds, nested in the node.
        /// </summary>
        private ConcreteUmlActivityRegion[] CreateActivityRegion(ConcreteUmlConditionalNode node, string name, System.Drawing.RectangleF bounds)
        {
            var region = (ConcreteUmlActivityRegion)new UmlActivityRegion(Canvas.Project, name)
                .CreateDiagramElement(bounds);
            region.Container = node;
            return new[] { region };
        }

        /// <summary>
        /// Concrete diagram type paired with GetElementType.
        /// </summary>
        public override Type GetConcreteElementType()
        {
            return typeof(ConcreteUmlConditionalNode);
        }

        /// <summary>
        /// Model type matching the element built in CreateNewEntity.
        /// </summary>
        public override Type GetElementType()
        {
            return typeof(UmlConditionalNode);
        }
    }
}
