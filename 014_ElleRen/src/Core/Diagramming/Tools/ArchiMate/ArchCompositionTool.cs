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
    /// The arch composition tool class. This class inherits from <see cref="RelationTool"/>.
    /// </summary>
    public class ArchCompositionTool : RelationTool
    {

        /// <summary>
        /// Initializes a new instance of the <see cref="ArchCompositionTool"/> class.
        /// </summary>
        /// <param name="canvas">The <see cref="CanvasProcessor">canvas</see> object where this tool operates.</param>
        /// <param name="definition">This tool's definition.</param>
        /// <param name="parameters">This tool's params.</param>
        public ArchCompositionTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters) : base(canvas, definition, parameters)
        {
        }

        /// <inheritdoc/>/>
        public override ConcreteRelation CreateRelationship()
        {
            // The composition starts unnamed, with an empty string rather than a project default
            // name.
            ArchComposition archAss = new ArchComposition(Canvas.Project, "");
            // The stereotype is put on the model element before the diagram element is built, so
            // the drawn link carries it.
            AddStereotypeTo(archAss);
            // No bounds are passed because the link is laid out between its two ends.
            return (ConcreteRelation)archAss.CreateDiagramElement(RectangleF.Empty);
        }

        /// <summary>
        /// Determines whether <paramref name="item"/> can be used in the relation.
        /// </summary>
        /// <param name="item">The item to use in relation.</param>
        /// <returns>Returns true if <paramref name="item"/> can be used in the relation and false if not.</returns>
        protected override Boolean CanBeItemInRelation(IModelElement item)
        {
            // Composition accepts only architecture entities at either end.
            return item is IArchEntity;
        }

        /// <inheritdoc/>/>
        public override Boolean IsSymmetric()
        {
            // Directed: the first picked element is the whole and the order cannot be swapped
            // without changing meaning.
            return false;
        }

        /// <inheritdoc/>
        public override Type GetConcreteElementType()
        {
            return typeof(ConcreteArchComposition);
        }

        /// <inheritdoc/>
        public override Type GetElementType()
        {
            return typeof(ArchComposition);
        }
    }
}
