using System;
using System.Drawing;
using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.DiagramItems.UserInterface;
using ElleRen.Core.Projecting.Stereotypes;

namespace ElleRen.Core.Diagramming.Tools.UI
{
    /// <summary>
    /// Inserts a UIRadioButton.
    /// </summary>
    public class UIRadioButtonTool : UIObjectTool<ConcreteRadioButton>
    {
        /// <summary>
        /// Initializes a new <see cref="UIRadioButtonTool"/>.
        /// </summary>
        /// <param name="canvas">The CanvasProcessor where the item was drawn.</param>
        /// <param name="definition">The definition of the tool.</param>
        /// <param name="parameters">Parameters for setting up the tool.</param>
        public UIRadioButtonTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
            : base(canvas, definition, parameters)
        {
        }

        /// <summary>
        /// Creates a new diagram element using this CanvasTool.
        /// </summary>
        protected override ConcreteRadioButton CreateNewUIObject()
        {
            // The name comes from the project for the UIRadioButton type with an empty stereotype.
            // RectangleF.Empty is only a starting value; the size and place are set later, when
            // the user finishes drawing.
            return new UIRadioButton(Canvas.Project, Canvas.Project.GetDefaultName(typeof(UIRadioButton), (Stereotype)"")).CreateTypedDiagramElement(RectangleF.Empty);
        }

        /// <summary>
        /// Returns the type of the concrete diagram object that this canvas tool draws.
        /// </summary>
        /// <returns>The type of the diagram object that this CanvasTool inserts.</returns>
        public override Type GetConcreteElementType()
        {
            // This has to equal the generic argument ConcreteRadioButton and the type that
            // CreateNewUIObject builds, or type checks on the drawn element fail.
            return typeof(ConcreteRadioButton);
        }

        /// <summary>
        /// Returns the type of the diagram object that this canvas tool draws.
        /// </summary>
        /// <returns>The type of the diagram object that this CanvasTool inserts.</returns>
        public override Type GetElementType()
        {
            // This is the model type also used for the default name. It is distinct from the
            // concrete element type returned above, and the two must not be swapped.
            return typeof(UIRadioButton);
        }
    }
}
