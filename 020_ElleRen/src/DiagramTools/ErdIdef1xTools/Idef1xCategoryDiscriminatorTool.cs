using System.Drawing;
using ElleRen.Core;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramItems.ErdIDEF1X;
using ElleRen.Core.UserInterface;
using ElleRen.Core.Projecting;

namespace ElleRen.DiagramTools.ErdIdef1xTools
{
    /// <summary>
    /// Represents a tool for creating <see cref="Idef1xCategoryDiscriminator"/>,
    /// which are diamond-shaped discriminators in IDEF1X diagrams.
    /// </summary>
    public class Idef1xCategoryDiscriminatorTool : BaseTools.EntityTool
    {
        #region Fields
        private bool isComplete = false;
        #endregion

        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="Idef1xCategoryDiscriminatorTool"/>
        /// class with the specified parameters.
        /// </summary>
        /// <param name="control">The <see cref="SimDiagramControl"/> where
        /// this tool will be currently used.</param>
        /// <param name="isComplete">If set to <c>true</c>, the discriminator created by this tool
        /// will be of "Complete" type.</param>
        public Idef1xCategoryDiscriminatorTool(SimDiagramControl control,bool isComplete) : base(control)
        {
            // This flag is fixed for the tool's lifetime; no property changes it.
            this.isComplete = isComplete;
        }
        #endregion

        #region Methods
        /// <summary>
        /// Overrides <see cref="DiagramItemTool.CreateNewEntity()"/>.
        /// </summary>
        public override ConcreteEntity CreateNewEntity()
        {
            // Every discriminator made by this tool has the same completeness, the one set in the
            // constructor.
            ConcreteEntity newEntity = (ConcreteEntity) new Idef1xCategoryDiscriminator(this.Control.Project,
                this.Control.Project.GetDefaultName(typeof(Idef1xCategoryDiscriminator), null), isComplete).GetConcreteItem(System.Drawing.RectangleF.Empty);
            newEntity.SetDefaultSize();

            return newEntity;
        }

        /// <summary>
        /// Gets the type of the concrete element this tool can create.
        /// </summary>
        /// <returns>General type of the concrete element created by this tool.</returns>
        public override System.Type GetConcreteElementType()
        {
            return typeof(ConcreteIdef1xCategoryDiscriminator);
        }

        /// <summary>
        /// Gets the type of the element this tool can create.
        /// </summary>
        /// <returns>General type of the element created by this tool.</returns>
        public override System.Type GetElementType()
        {
            return typeof(Idef1xCategoryDiscriminator);
        }
        #endregion
    }
}
