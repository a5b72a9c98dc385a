using ElleRen.Core.DiagramItems.ErdIDEF1X;
using ElleRen.DiagramTools.Base;

namespace ElleRen.DiagramTools.ErdIdef1x
{
    /// <summary>
    /// This class describes the tool which is used for creation items of Idef1xCategoryDiscriminator type.
    /// </summary>
    public class Idef1xCategoryDiscriminatorTool : EntityTool<ConcreteIdef1xCategoryDiscriminator>
    {
        private bool isComplete;
        /// <summary>
        /// Initializes a new instance of the Idef1xCategoryDiscriminatorTool class.
        /// </summary>
        /// <param name="canvas">The drawing area.</param>
        public Idef1xCategoryDiscriminatorTool(Canvas.CanvasProcessor canvas, bool isComplete) : base(canvas)
        {
            // Passed to every discriminator this tool creates, so one tool instance always
            // produces the same kind.
            this.isComplete = isComplete;
        }

        /// <summary>
        /// Creates a new instance of Idef1xCategoryDiscriminator.
        /// </summary>
        /// <returns>The created instance of Idef1xCategoryDiscriminator.</returns>
        public override ConcreteIdef1xCategoryDiscriminator CreateNewEntity()
        {
            // The element is created with an empty rectangle and then given its default size, so
            // the rectangle passed in does not decide its final bounds.
            ConcreteIdef1xCategoryDiscriminator discriminator = new Idef1xCategoryDiscriminator(Canvas.Project, Canvas.Project.GetDefaultName(typeof(Idef1xCategoryDiscriminator), null), isComplete).CreateTypedDiagramElement(System.Drawing.RectangleF.Empty);
            discriminator.SetDefaultSize();
            return discriminator;
        }

        #region IDiagramTool Members

        public override System.Type GetConcreteElementType()
        {
            return typeof(ConcreteIdef1xCategoryDiscriminator);
        }

        public override System.Type GetElementType()
        {
            return typeof(Idef1xCategoryDiscriminator);
        }

        #endregion
    }
}
