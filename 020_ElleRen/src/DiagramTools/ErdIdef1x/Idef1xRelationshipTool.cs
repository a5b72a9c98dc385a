using System.Collections.Generic;
using System.Linq;
using ElleRen.Canvas;
using ElleRen.Core.Commands;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramItems.ErdIDEF1X;
using ElleRen.DiagramTools.Base;
using ElleRen.Core.DiagramItems.ErdItems;
using ElleRen.Core.Commands.PropertiesCommands;
using ElleRen.Core.DiagramItems.Fields;

namespace ElleRen.DiagramTools.ErdIdef1x
{
    /// <summary>
    /// This class describes the tool which is used for creation items of Idef1xRelationship type.
    /// </summary>
    public class Idef1xRelationshipTool : RelationTool
    {
        /// <summary>
        /// Initializes a new instance of the Idef1xRelationshipTool class.
        /// </summary>
        /// <param name="canvas">The drawing area.</param>
        /// <param name="isIdentifying">Indicates whether the created relationship is identifying.</param>
        /// <param name="startMultiplicity">The starting multiplicity.</param>
        /// <param name="endMultiplicity">The ending multiplicity.</param>
        public Idef1xRelationshipTool(CanvasProcessor canvas, bool isIdentifying, Idef1xRelationshipMultiplicity startMultiplicity, Idef1xRelationshipMultiplicity endMultiplicity)
            : base(canvas)
        {
            AllowTemporaryTools = false;
            this.isIdentifying = isIdentifying;
            this.startMultiplicity = startMultiplicity;
            this.endMultiplicity = endMultiplicity;
        }

        public Idef1xRelationshipTool(CanvasProcessor canvas, bool isIdentifying, string stereotype)
            : base(canvas, stereotype)
        {
            AllowTemporaryTools = false;
            this.isIdentifying = isIdentifying;
        }

        public Idef1xRelationshipTool(CanvasProcessor canvas, bool isIdentifying)
            : this(canvas, isIdentifying, null)
        {
        }

        /// <summary>
        /// The initializer is overwritten by every constructor, since each assigns isIdentifying.
        /// </summary>
        private bool isIdentifying = true;

        #region IdentifyingProperty Property

        /// <summary>
        /// Gets or sets a value indicating whether the created relationship is identifying.
        /// </summary>
        public bool IsIdentifying
        {
            get { return isIdentifying; }
            set { isIdentifying = value; }
        }

        #endregion

        #region StartMultiplicity Property

        Idef1xRelationshipMultiplicity startMultiplicity;

        /// <summary>
        /// Gets or sets the starting multiplicity.
        /// </summary>
        public Idef1xRelationshipMultiplicity StartMultiplicity
        {
            get { return startMultiplicity; }
            set { startMultiplicity = value; }
        }

        #endregion

        #region EndMultiplicity Property

        Idef1xRelationshipMultiplicity endMultiplicity;

        /// <summary>
        /// Gets or sets the ending multiplicity.
        /// </summary>
        public Idef1xRelationshipMultiplicity EndMultiplicity
        {
            get { return endMultiplicity; }
            set { endMultiplicity = value; }
        }

        #endregion

        private ErdEntityAttribute fromAttribute;
        private ErdEntityAttribute toAttribute;

        /// <summary>
        /// Occurs when the pen is pushed down on the CanvasProcessor.
        /// </summary>
        /// <param name="e">Additional arguments about the event.</param>
        public override void PenDown(PenEventArgs e)
        {
            // Only the start column is taken on PenDown; no reversed-direction handling is done
            // here.
            if (e.HoverField != null && e.HoverField.FieldObject is ErdEntityAttribute)
                fromAttribute = (ErdEntityAttribute)e.HoverField.FieldObject;
            base.PenDown(e);
        }

        /// <summary>
        /// Occurs when the pen is pulled up on the CanvasProcessor.
        /// </summary>
        /// <param name="e">Additional arguments about the event.</param>
        public override void PenUp(PenEventArgs e)
        {
            // The end column is stored before base.PenUp runs, unlike the plain ERD tool, which
            // calls the base first.
            if (e.HoverField != null && e.HoverField.FieldObject is ErdEntityAttribute)
            {
                toAttribute = (ErdEntityAttribute)e.HoverField.FieldObject;
                // Only ConcreteErdRelation relations get their attribute pair updated here.
                if (editedRelation is ConcreteErdRelation)
                {
                    ErdRelation relation = (ErdRelation)editedRelation.ModelElement;
                    List<AttributePair> pairs = new List<AttributePair>();
                    // Copies the first existing pair so FromAttributeID set at creation is kept
                    // while only ToAttributeID is replaced.
                    AttributePair pair = new AttributePair(relation.AttributePairs.FirstOrDefault());
                    pair.ToAttributeID = toAttribute == null ? null : toAttribute.Uid;
                    pairs.Add(pair);
                    SetErdRelationAttributesCommand command = new SetErdRelationAttributesCommand(relation, pairs);
                    // Executed through the project as a single command so the link can be undone.
                    Canvas.Project.Execute(command);
                }
            }
            base.PenUp(e);
        }

        /// <summary>
        /// Creates an instance of relationship
        /// </summary>
        /// <returns>The created instance.</returns>
        public override ConcreteRelation CreateRelationship()
        {
            Idef1xRelationship relation = new Idef1xRelationship(Canvas.Project, "");
            ConcreteIdef1xRelationship concreteRelation = new ConcreteIdef1xRelationship(relation);
            relation.IsIdentifying = IsIdentifying;
            relation.StartMultiplicity = startMultiplicity;
            relation.EndMultiplicity = endMultiplicity;
            AttributePair pair = new AttributePair(relation.AttributePairs.FirstOrDefault());
            // Only the source column is known when the relationship is created; the target is
            // filled in on PenUp.
            pair.FromAttributeID = fromAttribute == null ? null : fromAttribute.Uid;
            relation.AttributePairs.Add(pair);
            if (!string.IsNullOrEmpty(Stereotype))
                relation.AddStereotype(Stereotype);
            return concreteRelation;
        }

        protected override bool CanBeItemInRelation(Core.Projecting.IModelElement item)
        {
            return item is Idef1xEntity;
        }

        /// <summary>
        /// Determines whether the tool's direction is symmetric.
        /// </summary>
        /// <returns>True if symmetric; otherwise, false.</returns>
        public override bool IsSymmetric()
        {
            // Compares the two multiplicity enum values; equal values count as symmetric.
            return startMultiplicity == endMultiplicity;
        }

        public override Core.Projecting.IConcreteDiagramElement GetElement()
        {
            return CreateRelationship();
        }

        public override System.Type GetConcreteElementType()
        {
            return typeof(ConcreteIdef1xRelationship);
        }

        public override System.Type GetElementType()
        {
            return typeof(Idef1xRelationship);
        }
    }
}
