using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.DiagramItems.ErdChen;
using ElleRen.Core.Diagramming.Tools.Base;

namespace ElleRen.Core.Diagramming.Tools.ErdChen
{
    /// <summary>
    /// This class describes the tool which is used for creation of ConcreteErdChenAttribute type.
    /// </summary>
    public class ErdChenAttributeTool : EntityTool<ConcreteErdChenAttribute>
    {
        /// <summary>
        /// Initializes a new instance of the ErdChenAttributeTool class.
        /// </summary>
        /// <param name="canvas">The drawing area.</param>
        public ErdChenAttributeTool(CanvasProcessor canvas, ToolDefinition definition, ErdChenAttributeToolParameters parameters) : base(canvas, definition, parameters)
        {
            // Each attribute created by this tool takes this type; changing Type affects only
            // later attributes.
            this.type = parameters.Type;
        }

        private ErdChenAttributeType type;
        /// <summary>
        /// Gets or sets the type.
        /// </summary>
        public ErdChenAttributeType Type
        {
            get { return type; }
            set { type = value; }
        }

        /// <summary>
        /// Creates a new instance of ErdChenAttribute.
        /// </summary>
        /// <returns>The created instance of ErdChenAttribute.</returns>
        public override CreationResult<ConcreteErdChenAttribute> CreateNewEntity()
        {
            // Built with an empty rectangle, then sized by SetDefaultSize before being returned.
            ConcreteErdChenAttribute attribute = new ErdChenAttribute(Canvas.Project, Canvas.Project.GetDefaultName(typeof(ErdChenAttribute), null)) { AttributeType = type }.CreateTypedDiagramElement(System.Drawing.RectangleF.Empty);
            attribute.SetDefaultSize();
            return new CreationResult<ConcreteErdChenAttribute>(attribute);
        }

        #region IDiagramTool Members

        public override System.Type GetConcreteElementType()
        {
            return typeof(ConcreteErdChenAttribute);
        }

        public override System.Type GetElementType()
        {
            return typeof(ErdChenAttribute);
        }

        #endregion
    }
}
