using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.Diagramming.Tools.Base;
using ElleRen.Core.DiagramItems.Archimate;
using ElleRen.Core.DiagramItems.Archimate.Nodes;
using ElleRen.Core.DiagramItems.Archimate.Relationships;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Stereotypes;
using System;
using System.Drawing;

namespace ElleRen.Core.Diagramming.Tools.ArchiMate
{
    /// <summary>
    /// The arch assignment tool class. This class inherits from <see cref="RelationTool"/>.
    /// </summary>
    public class ArchAssignmentTool : RelationTool
    {

        /// <summary>
        /// Initializes a new instance of the <see cref="ArchAssignmentTool"/> class.
        /// </summary>
        /// <param name="canvas">The <see cref="CanvasProcessor">canvas</see> object where this tool operates.</param>
        /// <param name="definition">This tool's definition.</param>
        /// <param name="parameters">This tool's params.</param>
        public ArchAssignmentTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters) : base(canvas, definition, parameters)
        {
        }

        /// <inheritdoc/>/>
        public override ConcreteRelation CreateRelationship()
        {
            // The assignment is created with an empty name, not a project default name.
            ArchAssignment archAss = new ArchAssignment(Canvas.Project, "");
            // The stereotype is applied to the model element first, so the diagram element built
            // next already reflects it.
            AddStereotypeTo(archAss);
            // No bounds are given because the link's shape follows its end elements.
            return (ConcreteRelation)archAss.CreateDiagramElement(RectangleF.Empty);
        }

        /// <summary>
        /// Determines whether <paramref name="item"/> can be used in the relation.
        /// </summary>
        /// <param name="item">The item to use in relation.</param>
        /// <returns>Returns true if <paramref name="item"/> can be used in the relation and false if not.</returns>
        protected override Boolean CanBeItemInRelation(IModelElement item)
        {
            // Assignment ends are limited to architecture entities; anything else is rejected when
            // the user picks it.
            return item is IArchEntity;
        }

        /// <inheritdoc/>/>
        public override Boolean IsSymmetric()
        {
            // Not symmetric, so swapping the picked ends gives a different relation.
            return false;
        }

        /// <inheritdoc/>
        public override Type GetConcreteElementType()
        {
            return typeof(ConcreteArchAssignment);
        }

        /// <inheritdoc/>
        public override Type GetElementType()
        {
            return typeof(ArchAssignment);
        }
    }
}
