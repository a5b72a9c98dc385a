using System.Drawing;
using ElleRen.Core;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramItems.ErdChen;
using ElleRen.Core.UserInterface;
using ElleRen.Core.Projecting;


namespace ElleRen.DiagramTools.ErdChenTools
{
    /// <summary>
    /// Represents a tool for creating <see cref="ErdChenEntity"/>
    /// instances.
    /// </summary>
    public class ErdChenEntityTool : BaseTools.EntityTool
    {
        #region Fields
        private ErdChenEntityType type;
        #endregion

        /// <summary>
        /// Gets or sets the type of the tool.
        /// </summary>
        /// <value>Type of the tool.</value>
        public ErdChenEntityType Type
        {
            get { return this.type; }
            set { this.type = value; }
        }

        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="ErdChenEntityTool"/> class with the
        /// specified parameters.
        /// </summary>
        /// <param name="control">The <see cref="SimDiagramControl"/> where the
        /// tool will be currently used.</param>
        /// <param name="type">Type of the entity that can be created by this tool.</param>
        public ErdChenEntityTool(SimDiagramControl control, ErdChenEntityType type)
            : base(control)
        {
            this.type = type;
        }
        #endregion

        #region Methods
        /// <summary>
        /// Overrides <see cref="DiagramItemTool.CreateNewEntity()"/>.
        /// </summary>
        public override ConcreteEntity CreateNewEntity()
        {
            // The cast assumes GetConcreteItem returns a ConcreteEntity for an ErdChenEntity. The
            // entity kind is read from Type each time an item is created.
            ConcreteEntity newEntity = (ConcreteEntity) new ErdChenEntity(this.Control.Project,
                this.Control.Project.GetDefaultName(typeof(ErdChenEntity), null), this.type).GetConcreteItem(System.Drawing.RectangleF.Empty);
            newEntity.SetDefaultSize();

            return newEntity;
        }
        #endregion

        #region Methods
        /// <summary>
        /// Gets the type of the concrete element this tool can create.
        /// </summary>
        /// <returns>General type of the concrete element created by this tool.</returns>
        public override System.Type GetConcreteElementType()
        {
            return typeof(ConcreteErdChenEntity);
        }

        /// <summary>
        /// Gets the type of the element this tool can create.
        /// </summary>
        /// <returns>General type of the element created by this tool.</returns>
        public override System.Type GetElementType()
        {
            return typeof(ErdChenEntity);
        }
        #endregion
    }
}
