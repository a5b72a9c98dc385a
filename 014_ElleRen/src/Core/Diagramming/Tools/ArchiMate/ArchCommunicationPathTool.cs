using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.Diagramming.Tools.Base;
using ElleRen.Core.DiagramItems.Archimate.Nodes;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Stereotypes;
using System;
using System.Drawing;
using System.Linq;

namespace ElleRen.Core.Diagramming.Tools.ArchiMate
{
    /// <summary>
    /// The arch communication path tool. This class inherits from <see cref="EntityTool"/>.
    /// </summary>
    public class ArchCommunicationPathTool : EntityTool<ConcreteArchCommunicationPath>
    {

        /// <summary>
        /// Initializes a new instance of the <see cref="ArchCommunicationPathTool"/> class.
        /// </summary>
        /// <param name="canvas">The <see cref="CanvasProcessor">canvas</see> object where this tool operates.</param>
        /// <param name="definition">This tool's definition.</param>
        /// <param name="parameters">This tool's params.</param>
        public ArchCommunicationPathTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters) : base(canvas, definition, parameters) 
        {
            // The default layer label is used only when no stereotype is given or its name is null
            // or empty.
            if (parameters.Stereotype == null || string.IsNullOrEmpty(parameters.Stereotype.Name))
            {
                // Communication paths without an explicit stereotype are labelled with the
                // technology layer.
                Stereotypes.Add("technology");
            }
        }

        /// <inheritdoc/>/>
        public override CreationResult<ConcreteArchCommunicationPath> CreateNewEntity()
        {
            // The name comes from the project's default naming for this type, so successive paths
            // get distinct default names.
            ConcreteArchCommunicationPath element = new ArchCommunicationPath(Canvas.Project, Canvas.Project.GetDefaultName(typeof(ArchCommunicationPath), null)).CreateTypedDiagramElement(RectangleF.Empty);

            // The default size replaces the empty rectangle the element was created with, so it is
            // not placed as a zero-sized shape.
            element.SetDefaultSize();
            AddStereotypeTo(element);
            return new CreationResult<ConcreteArchCommunicationPath>(element);
        }

        /// <inheritdoc/>
        public override Type GetConcreteElementType()
        {
            return typeof(ConcreteArchCommunicationPath);
        }

        /// <inheritdoc/>
        public override Type GetElementType()
        {
            return typeof(ArchCommunicationPath);
        }
    }
}
