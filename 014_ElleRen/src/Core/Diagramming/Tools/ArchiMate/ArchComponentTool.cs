using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.Diagramming.Tools.Base;
using ElleRen.Core.DiagramItems.Archimate.Nodes;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Stereotypes;
using System;
using System.Drawing;
using System.Linq;

namespace ElleRen.Core.Diagramming.Tools.ArchiMate
{
    /// <summary>
    /// The arch component tool class. This class inherits from <see cref="EntityTool"/>.
    /// </summary>
    public class ArchComponentTool : EntityTool<ConcreteArchComponent>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ArchComponentTool"/> class.
        /// </summary>
        /// <param name="canvas">The <see cref="CanvasProcessor">canvas</see> object where this tool operates.</param>
        /// <param name="definition">This tool's definition.</param>
        /// <param name="parameters">This tool's params.</param>
        public ArchComponentTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters) : base(canvas, definition, parameters)
        {
        }

        /// <inheritdoc/>/>
        public override CreationResult<ConcreteArchComponent> CreateNewEntity()
        {
            // Unlike the other entity tools, this one adds no default layer label in its
            // constructor, so only stereotypes from the parameters apply.
            ConcreteArchComponent element = new ArchComponent(Canvas.Project, Canvas.Project.GetDefaultName(typeof(ArchComponent), null)).CreateTypedDiagramElement(RectangleF.Empty);            
            
            // The empty rectangle used at creation is replaced by the default size before
            // placement.
            element.SetDefaultSize();            
            // Adds whatever stereotypes the tool holds; with no parameter stereotype, this may add
            // none.
            AddStereotypeTo(element);
            return new CreationResult<ConcreteArchComponent>(element);
        }

        /// <inheritdoc/>
        public override Type GetConcreteElementType()
        {
            return typeof(ConcreteArchComponent);
        }

        /// <inheritdoc/>
        public override Type GetElementType()
        {
            return typeof(ArchComponent);
        }
    }
}
