using System;
using ElleRen.Canvas;
using ElleRen.Core.DiagramItems.UmlObjects;
using ElleRen.Core.Projecting;

namespace ElleRen.DiagramTools.Uml
{
    /// <summary>
    /// Palette tool that places a conditional node split into if, then and else regions.
    /// </summary>
    public class ConditionalNodeTool: ElleRen.DiagramTools.Base.EntityTool<ConcreteUmlConditionalNode>
    {
        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="canvas">Kanvové platno na ktorom bude nástroj použitý</param>
        public ConditionalNodeTool(CanvasProcessor canvas)
            : base(canvas)
        {
        }

        /// <summary>
        /// Builds the node and three stacked regions, each a third of its height.
        /// </summary>
        public override ConcreteUmlConditionalNode CreateNewEntity()
        {
            ConcreteUmlConditionalNode conditionalNode =
                                                    new UmlConditionalNode(Canvas.Project,
                                                    Canvas.Project.GetDefaultName(typeof(UmlConditionalNode), null)
                                                    ).CreateTypedDiagramElement(System.Drawing.RectangleF.Empty);

            // Regions are laid out from the node's bounds as they are right after creation; for a
            // height of 90 each region is 30 high at offsets 0, 30 and 60.
            var bounds = conditionalNode.Bounds;

            // Create conditional node activity regions
            conditionalNode.AddNestedItem(CreateActivityRegion("if", new System.Drawing.RectangleF(bounds.X, bounds.Y, bounds.Width, bounds.Height/3)));
            // Same width as the node, starting one third of the way down.
            conditionalNode.AddNestedItem(CreateActivityRegion("then", new System.Drawing.RectangleF(bounds.X, bounds.Y + bounds.Height / 3, bounds.Width, bounds.Height / 3)));
            // Starts two thirds of the way down; with float division the three thirds add up to
            // the full height.
            conditionalNode.AddNestedItem(CreateActivityRegion("else", new System.Drawing.RectangleF(bounds.X, bounds.Y + (bounds.Height / 3) * 2, bounds.Width, bounds.Height / 3)));


            // No SetDefaultSize is applied, so the regions stay fitted to the creation bounds.
            return conditionalNode;
        }

        /// <summary>
        /// Makes one named activity region at the given bounds.
        /// </summary>
        private ConcreteUmlActivityRegion CreateActivityRegion(string name, System.Drawing.RectangleF bounds)
        {
            return
                (ConcreteUmlActivityRegion)new UmlActivityRegion(Canvas.Project, name)
                .CreateDiagramElement(bounds);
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
