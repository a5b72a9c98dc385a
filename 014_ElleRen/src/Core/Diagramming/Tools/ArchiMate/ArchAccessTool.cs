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
    /// The arch access tool class. This class inherits from <see cref="RelationTool"/>.
    /// </summary>
    public class ArchAccessTool : RelationTool
    {

        /// <summary>
        /// Initializes a new instance of the <see cref="ArchAccessTool"/> class.
        /// </summary>
        /// <param name="canvas">The <see cref="CanvasProcessor">canvas</see> object where this tool operates.</param>
        /// <param name="definition">This tool's definition.</param>
        /// <param name="parameters">This tool's params.</param>
        public ArchAccessTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters) : base(canvas, definition, parameters)
        {
        }

        /// <inheritdoc/>/>
        public override ConcreteRelation CreateRelationship()
        {
            // The model element gets an empty name, so a new link starts unnamed rather than with
            // a project default name.
            ArchAccess archAss = new ArchAccess(Canvas.Project, "");
            // The stereotype goes on the model element before the diagram element is built from
            // it, so the drawn link is created from an element that already carries it.
            AddStereotypeTo(archAss);
            // An empty rectangle is passed because a link's geometry comes from the elements it
            // joins, not from a bounding box.
            return (ConcreteRelation)archAss.CreateDiagramElement(RectangleF.Empty);
        }

        /// <summary>
        /// Determines whether <paramref name="item"/> can be used in the relation.
        /// </summary>
        /// <param name="item">The item to use in relation.</param>
        /// <returns>Returns true if <paramref name="item"/> can be used in the relation and false if not.</returns>
        protected override Boolean CanBeItemInRelation(IModelElement item)
        {
            // Only architecture entities may be an end of an access link; any other model element
            // is refused.
            return item is IArchEntity;
        }

        /// <inheritdoc/>/>
        public override Boolean IsSymmetric()
        {
            // Not symmetric, so the order in which the user picks the two ends decides source and
            // target.
            return false;
        }

        /// <inheritdoc/>
        public override Type GetConcreteElementType()
        {
            return typeof(ConcreteArchAccess);
        }

        /// <inheritdoc/>
        public override Type GetElementType()
        {
            return typeof(ArchAccess);
        }
    }
}
