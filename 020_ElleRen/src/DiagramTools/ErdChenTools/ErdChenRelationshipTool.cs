using System.Drawing;
using ElleRen.Core;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramItems.ErdChen;
using ElleRen.Core.UserInterface;
using ElleRen.Core.Projecting;


namespace ElleRen.DiagramTools.ErdChenTools
{
    /// <summary>
    /// Represents a tool for creating <see cref="ErdChenRelationship"/>
    /// instances.
    /// </summary>
    public class ErdChenRelationshipTool : BaseTools.EntityTool
    {
        #region Fields
        private ErdChenRelationshipType type;
        #endregion

        #region Properties
        /// <summary>
        /// Gets or sets the type of the tool.
        /// </summary>
        /// <value>Type of the tool.</value>
        public ErdChenRelationshipType Type
        {
            get { return this.type; }
            set { this.type = value; }
        }
        #endregion

        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="ErdChenRelationshipTool"/> class with the
        /// specified parameters.
        /// </summary>
        /// <param name="control">The <see cref="SimDiagramControl"/> where the
        /// tool will be currently used.</param>
        /// <param name="type">Type of the entity that can be created by this tool.</param>
        public ErdChenRelationshipTool(SimDiagramControl control, ErdChenRelationshipType type)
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
            // The relationship kind comes from the tool's Type at creation time. The cast assumes
            // GetConcreteItem returns a ConcreteEntity.
            ConcreteEntity newEntity = (ConcreteEntity)new ErdChenRelationship(this.Control.Project,
                this.Control.Project.GetDefaultName(typeof(ErdChenRelationship), null), this.type).GetConcreteItem(System.Drawing.RectangleF.Empty);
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
            return typeof(ConcreteErdChenRelationship);
        }

        /// <summary>
        /// Gets the type of the element this tool can create.
        /// </summary>
        /// <returns>General type of the element created by this tool.</returns>
        public override System.Type GetElementType()
        {
            return typeof(ErdChenRelationshipType);
        }
        #endregion
    }
}
