namespace ElleRen.Core.Diagramming.Tools.UI
{
    using System;
    using System.Drawing;
    using ElleRen.Core.Diagramming.Canvas;
    using ElleRen.Core.Diagramming.Models;
    using ElleRen.Core.DiagramItems;
    using ElleRen.Core.DiagramItems.UserInterface;
    using ElleRen.Core.Projecting.Stereotypes;
    
    /// <summary>
    /// Handles drawing of text box user interface controls.
    /// </summary>
    public class UITextBoxTool : UIObjectTool<ConcreteTextBox>
    {
        #region Public Constructors

        /// <summary>
        ///     Initializes a new instance of the <see cref="UITextBoxTool" /> class.
        /// </summary>
        /// <param name="canvas">The canvas.</param>
        /// <param name="definition">The definition.</param>
        /// <param name="parameters">The parameters.</param>
        public UITextBoxTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
            : base(canvas, definition, parameters) { }

        #endregion Public Constructors

        #region Protected Methods

        /// <summary>
        ///     Creates the new UI object.
        /// </summary>
        protected override ConcreteTextBox CreateNewUIObject()
        {
            // A model UITextBox is built with the project's default name for that type, and then
            // it produces its diagram element. The cast assumes CreateTypedDiagramElement returns
            // a ConcreteTextBox for this model, and it throws at run time if it does not.
            // RectangleF.Empty gives no initial bounds, so placement and size must come from the
            // drawing itself.
            return (ConcreteTextBox)new UITextBox(Canvas.Project, Canvas.Project.GetDefaultName(typeof(UITextBox), "")).CreateTypedDiagramElement(RectangleF.Empty);
        }

        #endregion Protected Methods

        #region Public Methods

        /// <summary>
        ///     Gets the type of the concrete element.
        /// </summary>
        /// <returns></returns>
        public override Type GetConcreteElementType()
        {
            // This must stay in step with the generic argument of UIObjectTool and with the cast
            // in CreateNewUIObject.
            return typeof(ConcreteTextBox);
        }

        /// <summary>
        ///     Gets the type of the element.
        /// </summary>
        public override Type GetElementType()
        {
            // This reports the model type, which is the one passed to GetDefaultName, not the
            // concrete diagram element.
            return typeof(UITextBox);
        }

        #endregion Public Methods
    }
}
