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
    /// The arch collaboration tool class. This class inherits from <see cref="EntityTool"/>.
    /// </summary>
    public class ArchCollaborationTool : EntityTool<ConcreteArchCollaboration>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ArchCollaborationTool"/> class.
        /// </summary>
        /// <param name="canvas">The <see cref="CanvasProcessor">canvas</see> object where this tool operates.</param>
        /// <param name="definition">This tool's definition.</param>
        /// <param name="parameters">This tool's params.</param>
        public ArchCollaborationTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters) : base(canvas, definition, parameters)
        {
            // A layer label is added only when the parameters give no stereotype or one with a
            // null or empty name, so an explicit stereotype is never overridden.
            if (parameters.Stereotype == null || string.IsNullOrEmpty(parameters.Stereotype.Name))
            {
                // Collaborations created without an explicit stereotype fall back to the business
                // layer label.
                Stereotypes.Add("business");
            }
        }

        /// <inheritdoc/>
        public override CreationResult<ConcreteArchCollaboration> CreateNewEntity()
        {
            // The project supplies a default name for the type, unlike links, which start unnamed.
            ConcreteArchCollaboration element = new ArchCollaboration(Canvas.Project, Canvas.Project.GetDefaultName(typeof(ArchCollaboration), null)).CreateTypedDiagramElement(RectangleF.Empty);

            // The size is set before the stereotype is added, so the element has its default
            // bounds first.
            element.SetDefaultSize();
            AddStereotypeTo(element);
            return new CreationResult<ConcreteArchCollaboration>(element);
        }

        /// <inheritdoc/>
        public override Type GetConcreteElementType()
        {
            return typeof(ConcreteArchCollaboration);
        }

        /// <inheritdoc/>
        public override Type GetElementType()
        {
            return typeof(ArchCollaboration);
        }
    }
}
