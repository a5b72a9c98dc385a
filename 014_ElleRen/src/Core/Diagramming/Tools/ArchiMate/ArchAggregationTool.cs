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
    /// The arch aggregation tool class. This class inherits from <see cref="RelationTool"/>.
    /// </summary>
    public class ArchAggregationTool : RelationTool
    {

        /// <summary>
        /// Initializes a new instance of the <see cref="ArchAggregationTool"/> class.
        /// </summary>
        /// <param name="canvas">The <see cref="CanvasProcessor">canvas</see> object where this tool operates.</param>
        /// <param name="definition">This tool's definition.</param>
        /// <param name="parameters">This tool's params.</param>
        public ArchAggregationTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters) : base(canvas, definition, parameters)
        {
        }

        /// <inheritdoc/>/>
        public override ConcreteRelation CreateRelationship()
        {
            // The aggregation starts with an empty name instead of a project default name.
            ArchAggregation archAss = new ArchAggregation(Canvas.Project, "");
            // The stereotype is set on the model element before the diagram element is created
            // from it, so the drawn link carries it from the start.
            AddStereotypeTo(archAss);
            // RectangleF.Empty is used since the link is placed by its two end elements, not by a
            // rectangle.
            return (ConcreteRelation)archAss.CreateDiagramElement(RectangleF.Empty);
        }

        /// <summary>
        /// Determines whether <paramref name="item"/> can be used in the relation.
        /// </summary>
        /// <param name="item">The item to use in relation.</param>
        /// <returns>Returns true if <paramref name="item"/> can be used in the relation and false if not.</returns>
        protected override Boolean CanBeItemInRelation(IModelElement item)
        {
            // Either end of an aggregation must be an architecture entity; other model elements
            // cannot be joined.
            return item is IArchEntity;
        }

        /// <inheritdoc/>/>
        public override Boolean IsSymmetric()
        {
            // Direction matters here: the first picked element is the source and the second is the
            // target.
            return false;
        }

        /// <inheritdoc/>
        public override Type GetConcreteElementType()
        {
            return typeof(ConcreteArchAggregation);
        }

        /// <inheritdoc/>
        public override Type GetElementType()
        {
            return typeof(ArchAggregation);
        }
    }
}
