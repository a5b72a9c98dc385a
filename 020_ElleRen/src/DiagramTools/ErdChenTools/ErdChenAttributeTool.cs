using System.Drawing;
using ElleRen.Core;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramItems.ErdChen;
using ElleRen.Core.UserInterface;
using ElleRen.Core.Projecting;


namespace ElleRen.DiagramTools.ErdChenTools
{
    /// <summary>
    /// Represents a tool for creating <see cref="ErdChenAttribute"/>
    /// instances.
    /// </summary>
    public class ErdChenAttributeTool : BaseTools.EntityTool
    {
        #region Fields
        private ErdChenAttributeType type;
        #endregion

        #region Properties
        /// <summary>
        /// Gets or sets the type of the tool.
        /// </summary>
        /// <value>Type of the tool</value>
        public ErdChenAttributeType Type
        {
            get { return this.type; }
            set { this.type = value; }
        }
        #endregion

        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="ErdChenAttributeTool"/> class with the
        /// specified parameters.
        /// </summary>
        /// <param name="control">The <see cref="SimDiagramControl"/> where the
        /// tool will be currently used.</param>
        /// <param name="type">Type of the attribute that can be created by this tool.</param>
        public ErdChenAttributeTool(SimDiagramControl control, ErdChenAttributeType type)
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
            // The default name is keyed on ErdChenAttribute. The attribute kind is taken from the
            // tool when the item is created, so changing Type later affects only items created
            // afterwards.
            ConcreteEntity newEntity = (ConcreteEntity)new ErdChenAttribute(this.Control.Project,
                this.Control.Project.GetDefaultName(typeof(ErdChenAttribute), null), this.type).GetConcreteItem(System.Drawing.RectangleF.Empty);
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
            return typeof(ConcreteErdChenAttribute);
        }

        /// <summary>
        /// Gets the type of the element this tool can create.
        /// </summary>
        /// <returns>General type of the element created by this tool.</returns>
        public override System.Type GetElementType()
        {
            return typeof(ErdChenAttribute);
        }
        #endregion
    }
}
