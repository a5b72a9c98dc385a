/*
 * Lets the user draw a relationship between two ERD entities on the canvas, and records which
 * attributes it links when the drag starts or ends on an attribute field. PenDown and PenUp store
 * the attribute under the pen in fromAttribute and toAttribute, and swap those roles when
 * IsReversedDirection is set. CreateRelationship builds the model and diagram objects from the
 * tool's type, multiplicities, stereotype and an initial attribute pair. PenUp later rewrites that
 * pair and may switch one end to a foreign key. It gathers those changes into one combined command
 * so they run together.
 */
using System.Collections.Generic;
using System.Linq;
using ElleRen.Canvas;
using ElleRen.Core.Commands;
using ElleRen.Core.DiagramItems.ErdItems;
using ElleRen.DiagramTools.Base;
using ElleRen.Core.Commands.PropertiesCommands;
using ElleRen.Core.DiagramItems.Fields;

namespace ElleRen.DiagramTools.Erd
{
    public class ErdRelationTool : RelationTool
    {
        public ErdRelationTool(CanvasProcessor canvas, ErdRelationType type, string startMultiplicity,
                               string endMultiplicity)
            : base(canvas)
        {
            // This constructor turns off temporary tools and leaves the stereotype unset.
            AllowTemporaryTools = false;
            this.type = type;
            this.startMultiplicity = startMultiplicity;
            this.endMultiplicity = endMultiplicity;
        }

        /// <summary>
        /// Sets only the type and stereotype, so both multiplicity fields stay null and IsSymmetric
        /// returns true for tools built this way.
        /// </summary>
        public ErdRelationTool(CanvasProcessor canvas, ErdRelationType type, string stereotype)
            : base(canvas, stereotype)
        {
            AllowTemporaryTools = false;
            this.type = type;
        }

        /// <summary>
        /// Chains with a null stereotype, which CreateRelationship skips because it only adds
        /// non-empty stereotypes.
        /// </summary>
        public ErdRelationTool(CanvasProcessor canvas, ErdRelationType type) : this(canvas, type, null)
        {
        }

        private ErdRelationType type;
        public ErdRelationType Type
        {
            get { return type; }
            set { type = value; }
        }

        private string startMultiplicity;
        public string StartMultiplicity
        {
            get { return startMultiplicity; }
            set { startMultiplicity = value; }
        }

        private string endMultiplicity;
        public string EndMultiplicity
        {
            get { return endMultiplicity; }
            set { endMultiplicity = value; }
        }

        /// <summary>
        /// These hold their values between PenDown and PenUp. Each is assigned only when the pen is
        /// over an ErdEntityAttribute field; otherwise it keeps its earlier value.
        /// </summary>
        private ErdEntityAttribute fromAttribute;
        private ErdEntityAttribute toAttribute;

        /// <summary>
        /// Occurs when the pen is pushed down on the CanvasProcessor.
        /// </summary>
        /// <param name="e">Additional arguments about the event.</param>
        public override void PenDown(PenEventArgs e)
        {
            if (e.HoverField != null && e.HoverField.FieldObject is ErdEntityAttribute)
            {
                ErdEntityAttribute attribute = (ErdEntityAttribute)e.HoverField.FieldObject;
                // With a reversed direction the pressed attribute is stored as the target end
                // instead of the source end.
                if (IsReversedDirection)
                    toAttribute = attribute;
                else
                    fromAttribute = attribute;
            }
            base.PenDown(e);
        }

        /// <summary>
        /// Occurs when the pen is pulled up on the CanvasProcessor.
        /// </summary>
        /// <param name="e">Additional arguments about the event.</param>
        public override void PenUp(PenEventArgs e)
        {
            base.PenUp(e);
            if (e.HoverField != null && e.HoverField.FieldObject is ErdEntityAttribute)
            {
                ErdEntityAttribute attribute = (ErdEntityAttribute)e.HoverField.FieldObject;
                if (IsReversedDirection)
                    fromAttribute = attribute;
                else
                    toAttribute = attribute;
                // The attribute pair is rewritten only when the relation being edited is an ERD
                // relation; other edited relations are left as they are.
                if (editedRelation is ConcreteErdRelation)
                {
                    List<Command> commands = new List<Command>();
                    CheckFieldPair(editedRelation.FromItem, editedRelation.ToItem, fromAttribute, toAttribute, commands);
                    ErdRelation relation = (ErdRelation)editedRelation.ModelElement;
                    List<AttributePair> pairs = new List<AttributePair>();
                    // The pair is seeded from the relation's first existing pair, which is null if
                    // there is none. It is then filled with both attribute IDs and passed as the
                    // one-item list to SetErdRelationAttributesCommand.
                    AttributePair pair = new AttributePair(relation.AttributePairs.FirstOrDefault());
                    SetAttributePair(pair);
                    pairs.Add(pair);
                    commands.Add(new SetErdRelationAttributesCommand(relation, pairs));
                    AutoSetForeignKey(commands);
                    // The commands from CheckFieldPair, the pair update and any foreign-key switch
                    // run in that order as one combined command through the project.
                    CombinedCommand cc = new CombinedCommand("SetAttributePair", commands);
                    Canvas.Project.Execute(cc);
                }
            }
        }

        /// <summary>
        /// Switches at most one attribute to a foreign key. If one end is a primary key, the other
        /// end is switched when it is neither a primary nor a foreign key. If both ends are primary
        /// keys and neither is a foreign key, the end whose owner has a composite key is switched:
        /// owner key counts of 2 and 1 switch fromAttribute, while equal counts such as 1 and 1
        /// switch nothing.
        /// </summary>
        private void AutoSetForeignKey(List<Command> commands)
        {
            if (fromAttribute != null && toAttribute != null)
            {
                if (fromAttribute.IsPrimaryKey && !toAttribute.IsPrimaryKey && !toAttribute.IsForeignKey)
                {
                    commands.Add(new SwitchForeignKeyCommand(toAttribute));
                }
                else if (toAttribute.IsPrimaryKey && !fromAttribute.IsPrimaryKey && !fromAttribute.IsForeignKey)
                {
                    commands.Add(new SwitchForeignKeyCommand(fromAttribute));
                }
                else if (fromAttribute.IsPrimaryKey && toAttribute.IsPrimaryKey && !fromAttribute.IsForeignKey && !toAttribute.IsForeignKey)
                {
                    int count1 = fromAttribute.Owner.PrimaryKeys.Count;
                    int count2 = toAttribute.Owner.PrimaryKeys.Count;
                    if (count1 > 1 && count2 == 1)
                    {
                        commands.Add(new SwitchForeignKeyCommand(fromAttribute));
                    }
                    else if (count1 == 1 && count2 > 1)
                    {
                        commands.Add(new SwitchForeignKeyCommand(toAttribute));
                    }
                }
            }
        }

        public override Core.DiagramItems.Concrete.ConcreteRelation CreateRelationship()
        {
            ErdRelation relation = new ErdRelation(Canvas.Project, "");
            ConcreteErdRelation concreteRelation = new ConcreteErdRelation(relation);
            relation.RelationType = Type;
            relation.StartMultiplicity = startMultiplicity;
            relation.EndMultiplicity = endMultiplicity;
            // FirstOrDefault on the new relation's pairs seeds the pair, and SetAttributePair
            // fills it from the attributes currently held by the tool.
            AttributePair pair = new AttributePair(relation.AttributePairs.FirstOrDefault());
            SetAttributePair(pair);
            relation.AttributePairs.Add(pair);
            if (!string.IsNullOrEmpty(Stereotype))
                relation.AddStereotype(Stereotype);
            return concreteRelation;
        }

        private void SetAttributePair(AttributePair pair)
        {
            // A null attribute gives a null ID, so a side whose drag was not on an attribute field
            // stays unset.
            pair.FromAttributeID = fromAttribute == null ? null : fromAttribute.Uid;
            pair.ToAttributeID = toAttribute == null ? null : toAttribute.Uid;
        }

        protected override bool CanBeItemInRelation(Core.Projecting.IModelElement item)
        {
            return item is ErdEntity;
        }

        /// <summary>
        /// Determines whether the tool's direction is symmetric.
        /// </summary>
        /// <returns>True if symmetric; otherwise, false.</returns>
        public override bool IsSymmetric()
        {
            // Equal multiplicities, including both null, count as symmetric.
            return startMultiplicity == endMultiplicity;
        }

        public override Core.Projecting.IConcreteDiagramElement GetElement()
        {
            // Builds a new relationship on every call instead of reusing one.
            return CreateRelationship();
        }

        public override System.Type GetConcreteElementType()
        {
            return typeof(ConcreteErdRelation);
        }

        public override System.Type GetElementType()
        {
            return typeof(ErdRelation);
        }
    }
}
