using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.Diagramming.Tools.Base;
using ElleRen.Core.DiagramItems.Archimate.Nodes;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Stereotypes;
using System;
using System.Drawing;

namespace ElleRen.Core.Diagramming.Tools.ArchiMate
{
    /// <summary>
    /// The arch constraint tool class. This class inherits from <see cref="EntityTool"/>.
    /// </summary>
    public class ArchConstraintTool : EntityTool<ConcreteArchConstraint>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ArchConstraintTool"/> class.
        /// </summary>
        /// <param name="canvas">The <see cref="CanvasProcessor">canvas</see> object where this tool operates.</param>
        /// <param name="definition">This tool's definition.</param>
        /// <param name="parameters">This tool's params.</param>
        public ArchConstraintTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters) : base(canvas, definition, parameters)
        {
            // The motivation label is added only when the parameters carry no usable stereotype
            // name.
            if (parameters.Stereotype == null || string.IsNullOrEmpty(parameters.Stereotype.Name))
            {
                // Constraints created without an explicit stereotype are labelled with the
                // motivation layer.
                Stereotypes.Add("motivation");
            }
        }

        /// <inheritdoc/>
        public override CreationResult<ConcreteArchConstraint> CreateNewEntity()
        {
            // The project gives the new constraint a default name for its type.
            ConcreteArchConstraint element = new ArchConstraint(Canvas.Project, Canvas.Project.GetDefaultName(typeof(ArchConstraint), null)).CreateTypedDiagramElement(RectangleF.Empty);
            
            // Sizing happens first, so the element leaves creation with default bounds instead of
            // the empty rectangle.
            element.SetDefaultSize();
            AddStereotypeTo(element);
            return new CreationResult<ConcreteArchConstraint>(element);
        }

        /// <inheritdoc/>
        public override Type GetConcreteElementType()
        {
            return typeof(ConcreteArchConstraint);
        }

        /// <inheritdoc/>
        public override Type GetElementType()
        {
            return typeof(ArchConstraint);
        }
    }
}
