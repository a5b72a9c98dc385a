using System.Drawing;
using ElleRen.Core;
using ElleRen.Core.DiagramItems;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramItems.ErdIDEF1X;
using ElleRen.Core.UserInterface;
using ElleRen.Core.Projecting;

namespace ElleRen.DiagramTools.ErdIdef1xTools
{
    /// <summary>
    /// Represents a tool for creating <see cref="Idef1xEntity"/> instances.
    /// </summary>
    public class Idef1xEntityTool : BaseTools.EntityTool
    {
        #region Fields
        private bool isDependant = false;
        #endregion

        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="Idef1xEntityTool"/> class with the
        /// specified parameters.
        /// </summary>
        /// <param name="control">The <see cref="SimDiagramControl"/> where this
        /// tool will be used.</param>
        /// <param name="isDependant">Specifies whether new entities should be independant (<c>false</c>),
        /// or dependent (<c>true</c>).</param>
        public Idef1xEntityTool(SimDiagramControl control, bool isDependant) : base(control)
        {
            this.isDependant = isDependant;
        }
        #endregion

        #region Methods
        /// <summary>
        /// Overrides <see cref="BaseTools.EntityTool.CreateNewEntity()"/>.
        /// </summary>
        public override ConcreteEntity CreateNewEntity()
        {
            // The model element is created without the dependency flag, so it is set on
            // ModelElement right after the concrete item exists.
            ConcreteEntity newEntity = (ConcreteEntity) new Idef1xEntity(this.Control.Project,
                this.Control.Project.GetDefaultName(typeof(Idef1xEntity), null)).GetConcreteItem(System.Drawing.RectangleF.Empty);
            ((Idef1xEntity) newEntity.ModelElement).IsDependant = this.isDependant;
            ((ConcreteIdef1xEntity) newEntity).ShowNullability =
                DefaultElementSettings.GlobalDefault.DefaultShowNullability;
            // The size is set last, after the flags above, so it is computed with those values in
            // place.
            newEntity.SetDefaultSize();

            return newEntity;
        }

        /// <summary>
        /// Gets the type of the concrete element this tool can create.
        /// </summary>
        /// <returns>General type of the concrete element created by this tool.</returns>
        public override System.Type GetConcreteElementType()
        {
            return typeof(ConcreteIdef1xEntity);
        }

        /// <summary>
        /// Gets the type of the element this tool can create.
        /// </summary>
        /// <returns>General type of the element created by this tool.</returns>
        public override System.Type GetElementType()
        {
            return typeof(Idef1xEntity);
        }
        #endregion
    }
}
