using System;
using System.Drawing;
using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.DiagramItems.Layouts;
using ElleRen.Core.DiagramItems.UserInterface;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Stereotypes;

namespace ElleRen.Core.Diagramming.Tools.UI
{
    /// <summary>
    /// Inserts a UIScrollBar.
    /// </summary>
    public class UIScrollBarTool : UIObjectTool<ConcreteScrollBar>
    {
        /// <summary>
        /// Initializes a new <see cref="UIScrollBarTool"/>.
        /// </summary>
        /// <param name="canvas">The CanvasProcessor where the item was drawn.</param>
        /// <param name="definition">The definition of the tool.</param>
        /// <param name="parameters">Parameters for setting up the tool.</param>
        public UIScrollBarTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
            : base(canvas, definition, parameters)
        {
        }

        /// <summary>
        /// Creates a new diagram element using this CanvasTool.
        /// </summary>
        protected override ConcreteScrollBar CreateNewUIObject()
        {
            // The name comes from the project by model type with an empty stereotype. The element
            // starts with empty bounds, which the later snap and draw steps replace.
            return new UIScrollBar(Canvas.Project, Canvas.Project.GetDefaultName(typeof(UIScrollBar), (Stereotype)"")).CreateTypedDiagramElement(RectangleF.Empty);
        }

        /// <summary>
        /// Returns the type of the concrete diagram object that this canvas tool draws.
        /// </summary>
        /// <returns>The type of the diagram object that this CanvasTool inserts.</returns>
        public override Type GetConcreteElementType()
        {
            // This must stay in step with the generic argument ConcreteScrollBar and with the type
            // CreateNewUIObject returns.
            return typeof(ConcreteScrollBar);
        }

        /// <summary>
        /// Returns the type of the diagram object that this canvas tool draws.
        /// </summary>
        /// <returns>The type of the diagram object that this CanvasTool inserts.</returns>
        public override Type GetElementType()
        {
            // This is the model type, the same one passed to GetDefaultName, and it is kept apart
            // from the concrete type above.
            return typeof(UIScrollBar);
        }

        /// <summary>
        /// Unlike the other UI tools, a scroll bar dropped over an element snaps to that element's
        /// border rather than using the default snapping. The anchor styles come back through
        /// anchorStyles so the bar keeps its place on that border.
        /// </summary>
        public override RectangleF SnapBoundsToOtherElement(IConcreteDiagramElement overElement, RectangleF insertingBounds, out ElementAnchorStyles anchorStyles)
        {
            return SnapBoundsToElementBorder(overElement, insertingBounds, out anchorStyles);
        }

    }
}
