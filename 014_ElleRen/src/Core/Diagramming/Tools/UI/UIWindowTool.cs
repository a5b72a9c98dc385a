using System.Drawing;
using ElleRen.Core.Diagramming.Models;
using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.DiagramItems;
using ElleRen.Core.DiagramItems.UserInterface;
using System;
using ElleRen.Core.Projecting.Stereotypes;

namespace ElleRen.Core.Diagramming.Tools.UI
{
    /// <summary>
    /// Handles drawing of UIWindow user interface controls.
    /// </summary>
    public class UIWindowTool : UIObjectTool<ConcreteWindow>
    {
        #region Public Constructors

        /// <summary>
        ///     Initializes a new instance of the <see cref="UIWindowTool" /> class.
        /// </summary>
        /// <param name="canvas">The canvas.</param>
        /// <param name="definition">The definition.</param>
        /// <param name="parameters">The parameters.</param>
        public UIWindowTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
            : base(canvas, definition, parameters) { }

        #endregion Public Constructors

        #region Protected Methods

        /// <summary>
        ///     Creates the new UI object.
        /// </summary>
        protected override ConcreteWindow CreateNewUIObject()
        {
            // The window model is named with the project's default for UIWindow, and its typed
            // element is cast to ConcreteWindow. The cast throws if another element type is
            // returned. The element starts with empty bounds, so the drawing gesture has to supply
            // them.
            return (ConcreteWindow)new UIWindow(Canvas.Project, Canvas.Project.GetDefaultName(typeof(UIWindow), "")).CreateTypedDiagramElement(RectangleF.Empty);
        }

        #endregion Protected Methods

        #region Public Methods

        /// <summary>
        ///     Gets the type of the concrete element.
        /// </summary>
        /// <returns></returns>
        public override Type GetConcreteElementType()
        {
            // This must stay equal to the generic argument ConcreteWindow and the cast in
            // CreateNewUIObject.
            return typeof(ConcreteWindow);
        }

        /// <summary>
        ///     Gets the type of the element.
        /// </summary>
        public override Type GetElementType()
        {
            // This reports the model type passed to GetDefaultName, not the diagram element type.
            return typeof(UIWindow);
        }

        #endregion Public Methods
    }
}
