using ElleRen.Core.DiagramItems.ErdIDEF1X;
using ElleRen.DiagramTools.Base;

namespace ElleRen.DiagramTools.ErdIdef1x
{
    /// <summary>
    /// This class describes the tool which is used for creation items of Idef1xEntity type.
    /// </summary>
    public class Idef1xEntityTool : EntityTool<ConcreteIdef1xEntity>
    {
        private bool isDependant;
        /// <summary>
        /// Initializes a new instance of the Idef1xEntityTool class.
        /// </summary>
        /// <param name="canvas">The drawing area.</param>
        public Idef1xEntityTool(Canvas.CanvasProcessor canvas, bool isDependant) : base(canvas)
        {
            // Copied onto each new entity's model element in CreateNewEntity.
            this.isDependant = isDependant;
        }

        /// <summary>
        /// Creates a new instance of Idef1xEntity.
        /// </summary>
        /// <returns>The created instance of Idef1xEntity.</returns>
        public override ConcreteIdef1xEntity CreateNewEntity()
        {
            ConcreteIdef1xEntity entity = new Idef1xEntity(Canvas.Project, Canvas.Project.GetDefaultName(typeof(Idef1xEntity), null)).CreateTypedDiagramElement(System.Drawing.RectangleF.Empty);
            entity.ModelElement.IsDependant = isDependant;
            // Nullability display follows the global default at creation time, not a per-tool
            // setting.
            entity.ShowNullability = Core.DiagramItems.DefaultElementSettings.GlobalDefault.DefaultShowNullability;
            entity.SetDefaultSize();
            return entity;
        }

        #region IDiagramTool Members

        public override System.Type GetConcreteElementType()
        {
            return typeof(ConcreteIdef1xEntity);
        }

        public override System.Type GetElementType()
        {
            return typeof(Idef1xEntity);
        }

        #endregion
    }
}
