using System;
using System.Drawing;
using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.DiagramItems.UserInterface;
using ElleRen.Core.Projecting.Stereotypes;

namespace ElleRen.Core.Diagramming.Tools.UI
{
    /// <summary>
    /// Inserts a UIProgressBar.
    /// </summary>
    public class UIProgressBarTool : UIObjectTool<ConcreteProgressBar>
    {
        /// <summary>
        /// Initializes a new <see cref="UIProgressBarTool"/>.
        /// </summary>
        /// <param name="canvas">The CanvasProcessor where the item was drawn.</param>
        /// <param name="definition">The definition of the tool.</param>
        /// <param name="parameters">Parameters for setting up the tool.</param>
        public UIProgressBarTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
            : base(canvas, definition, parameters)
        {
        }

        /// <summary>
        /// Creates a new diagram element using this CanvasTool.
        /// </summary>
        protected override ConcreteProgressBar CreateNewUIObject()
        {
            // The default name is asked for by model type with an empty stereotype, so it is not
            // tied to any stereotype. The element is made with empty bounds and gets its real
            // rectangle from the drawing step.
            return new UIProgressBar(Canvas.Project, Canvas.Project.GetDefaultName(typeof(UIProgressBar), (Stereotype)"")).CreateTypedDiagramElement(RectangleF.Empty);
        }

        /// <summary>
        /// Returns the type of the concrete diagram object that this canvas tool draws.
        /// </summary>
        /// <returns>The type of the diagram object that this CanvasTool inserts.</returns>
        public override Type GetConcreteElementType()
        {
            // This must match both the base class generic argument and the type returned by
            // CreateNewUIObject. Callers compare against it, so it must change along with those
            // two.
            return typeof(ConcreteProgressBar);
        }

        /// <summary>
        /// Returns the type of the diagram object that this canvas tool draws.
        /// </summary>
        /// <returns>The type of the diagram object that this CanvasTool inserts.</returns>
        public override Type GetElementType()
        {
            // This returns the model type given to GetDefaultName, not the drawn element type.
            // Keep the two the same so that naming and type checks refer to one type.
            return typeof(UIProgressBar);
        }
    }
}
