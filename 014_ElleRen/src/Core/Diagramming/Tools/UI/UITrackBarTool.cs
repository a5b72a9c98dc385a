using ElleRen.Core.Diagramming.Canvas;
using System.Drawing;
using ElleRen.Core.Diagramming.Models;
using ElleRen.Core.DiagramItems;
using ElleRen.Core.DiagramItems.UserInterface;
using System;
using ElleRen.Core.Projecting.Stereotypes;

namespace ElleRen.Core.Diagramming.Tools.UI
{
    /// <summary>
    /// Handles drawing of UITrackBar user interface controls.
    /// </summary>
    public class UITrackBarTool : UIObjectTool<ConcreteTrackBar>
    {
        #region Public Constructors

        /// <summary>
        ///     Initializes a new instance of the <see cref="UITrackBarTool" /> class.
        /// </summary>
        /// <param name="canvas">The canvas.</param>
        /// <param name="definition">The definition.</param>
        /// <param name="parameters">The parameters.</param>
        public UITrackBarTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
            : base(canvas, definition, parameters) { }

        #endregion Public Constructors

        #region Protected Methods

        /// <summary>
        ///     Creates the new UI object.
        /// </summary>
        protected override ConcreteTrackBar CreateNewUIObject()
        {
            // The trackbar model gets the project's default name for UITrackBar. Its typed element
            // is cast to ConcreteTrackBar, which fails at run time if a different element type
            // comes back. RectangleF.Empty means the element starts with no bounds until drawing
            // sets them.
            return (ConcreteTrackBar)new UITrackBar(Canvas.Project, Canvas.Project.GetDefaultName(typeof(UITrackBar), "")).CreateTypedDiagramElement(RectangleF.Empty);
        }

        #endregion Protected Methods

        #region Public Methods

        /// <summary>
        ///     Gets the type of the concrete element.
        /// </summary>
        /// <returns></returns>
        public override Type GetConcreteElementType()
        {
            // This must match the generic argument ConcreteTrackBar and the cast in
            // CreateNewUIObject.
            return typeof(ConcreteTrackBar);
        }

        /// <summary>
        ///     Gets the type of the element.
        /// </summary>
        public override Type GetElementType()
        {
            // This reports the model type used for default naming, as distinct from the concrete
            // element type above.
            return typeof(UITrackBar);
        }

        #endregion Public Methods
    }
}
