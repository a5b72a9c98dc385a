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
    /// The arch association tool class. This class inherits from <see cref="RelationTool"/>.
    /// </summary>
    public class ArchAssociationTool : RelationTool
    {

        /// <summary>
        /// Initializes a new instance of the <see cref="ArchAssociationTool"/> class.
        /// </summary>
        /// <param name="canvas">The <see cref="CanvasProcessor">canvas</see> object where this tool operates.</param>
        /// <param name="definition">This tool's definition.</param>
        /// <param name="parameters">This tool's params.</param>
        public ArchAssociationTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters) : base(canvas, definition, parameters)
        {
        }

        /// <inheritdoc/>/>
        public override ConcreteRelation CreateRelationship()
        {
            // The association begins with an empty name rather than a generated default.
            ArchAssociation archAss = new ArchAssociation(Canvas.Project, "");
            // The stereotype is attached to the model element before the diagram element is made,
            // so both share it.
            AddStereotypeTo(archAss);
            // An empty rectangle is enough because a link is positioned by the elements it
            // connects.
            return (ConcreteRelation)archAss.CreateDiagramElement(RectangleF.Empty);
        }

        /// <summary>
        /// Determines whether <paramref name="item"/> can be used in the relation.
        /// </summary>
        /// <param name="item">The item to use in relation.</param>
        /// <returns>Returns true if <paramref name="item"/> can be used in the relation and false if not.</returns>
        protected override Boolean CanBeItemInRelation(IModelElement item)
        {
            // Both ends of an association must be architecture entities; other model elements are
            // refused.
            return item is IArchEntity;
        }

        /// <inheritdoc/>/>
        public override Boolean IsSymmetric()
        {
            // Treated as directed: pick order sets source and target, even for an association.
            return false;
        }

        /// <inheritdoc/>
        public override Type GetConcreteElementType()
        {
            return typeof(ConcreteArchAssociation);
        }

        /// <inheritdoc/>
        public override Type GetElementType()
        {
            return typeof(ArchAssociation);
        }
    }
}
