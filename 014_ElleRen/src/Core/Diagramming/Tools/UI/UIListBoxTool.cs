using System;
using System.Drawing;
using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.DiagramItems.UserInterface;
using ElleRen.Core.Projecting.Stereotypes;

namespace ElleRen.Core.Diagramming.Tools.UI
{
    /// <summary>
    /// Inserts a UIListBox.
    /// </summary>
    public class UIListBoxTool : UIObjectTool<ConcreteListBox>
    {
        /// <summary>
        /// Initializes a new <see cref="UIListBoxTool"/>.
        /// </summary>
        /// <param name="canvas">The CanvasProcessor where the item was drawn.</param>
        /// <param name="definition">The definition of the tool.</param>
        /// <param name="parameters">Parameters for setting up the tool.</param>
        public UIListBoxTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
            : base(canvas, definition, parameters)
        {
        }

        /// <summary>
        /// Creates a new diagram element using this CanvasTool.
        /// </summary>
        protected override ConcreteListBox CreateNewUIObject()
        {
            // The project supplies the default name, so it can keep names distinct per element
            // type. The empty stereotype asks for the plain name with no stereotype. The element
            // starts with empty bounds; the tool sets its real size and place once it is drawn on
            // the canvas.
            return new UIListBox(Canvas.Project, Canvas.Project.GetDefaultName(typeof(UIListBox), (Stereotype)"")).CreateTypedDiagramElement(RectangleF.Empty);
        }

        /// <summary>
        /// Returns the type of the concrete diagram object that this canvas tool draws.
        /// </summary>
        /// <returns>The type of the diagram object that this CanvasTool inserts.</returns>
        public override Type GetConcreteElementType()
        {
            // This must stay the concrete type made by CreateNewUIObject. The generic argument of
            // the base class is also ConcreteListBox, so all three must change together.
            return typeof(ConcreteListBox);
        }

        /// <summary>
        /// Returns the type of the diagram object that this canvas tool draws.
        /// </summary>
        /// <returns>The type of the diagram object that this CanvasTool inserts.</returns>
        public override Type GetElementType()
        {
            // This is the model type, not the diagram element, and it matches the type passed to
            // GetDefaultName. If the two ever differ, naming and type lookups will disagree.
            return typeof(UIListBox);
        }
    }
}
