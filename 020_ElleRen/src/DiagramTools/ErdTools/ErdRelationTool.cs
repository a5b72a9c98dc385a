/*
 * Lets the user draw an ERD relation between two ERD entities, optionally linking an attribute at
 * each end. Press and release over attribute fields record the two attributes, swapping which one
 * is the source when the base reports a reversed direction. SetAttributePair copies both recorded
 * attributes into an attribute pair. CreateRelationship puts that pair on each new relation, and a
 * release over an attribute also rewrites the edited relation's pairs through a project command.
 * Relation type, multiplicities and stereotype come from the constructors or properties.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Management;
using System.Windows.Forms;

using ElleRen.Core.Projecting;
using ElleRen.DiagramTools.BaseTools;
using ElleRen.Core.DiagramItems.Fields;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramItems;
using ElleRen.Core.Commands.DiagramCommands;
using ElleRen.Core.Commands.PropertiesCommands;
using ElleRen.Core.Commands;
using ElleRen.Core.Helpers;
using ElleRen.Core.DiagramItems.ErdItems;

namespace ElleRen.DiagramTools.ErdTools
{
    public class ErdRelationTool : RelationTool
    {
        private ErdRelationType type;
        private string startMultiplicity;
        private string endMultiplicity;

        /// <summary>
        /// These fields are private and assigned only in the mouse handlers, so neither is reset
        /// between gestures. An attribute from an earlier drag stays until a later press or release
        /// over an attribute replaces it.
        /// </summary>
        private ErdEntityAttribute fromAttribute;
        private ErdEntityAttribute toAttribute;

        public ErdRelationType Type
        {
            get { return type; }
            set { type = value; }
        }

        public string StartMultiplicity
        {
            get { return startMultiplicity; }
            set { startMultiplicity = value; }
        }

        public string EndMultiplicity
        {
            get { return endMultiplicity; }
            set { endMultiplicity = value; }
        }

        public ErdRelationTool(SimDiagramControl control, ErdRelationType type, string startMultiplicity, string endMultiplicity)
            : base(control)
        {
            this.AllowTemporaryTools = false;
            this.type = type;

            this.startMultiplicity = startMultiplicity;
            this.endMultiplicity = endMultiplicity;
        }

        /// <summary>
        /// Leaves both multiplicity strings null, since only the other constructor sets them.
        /// </summary>
        public ErdRelationTool(SimDiagramControl control, ErdRelationType type, string stereotype)
            : base(control, stereotype)
        {
            this.AllowTemporaryTools = false;
            this.type = type;
        }

        /// <summary>
        /// Delegates with no stereotype, so CreateRelationship adds none.
        /// </summary>
        public ErdRelationTool(SimDiagramControl control, ErdRelationType type)
            : this(control, type, (string)null)
        { }

        public override void MouseDown(EnhancedMouseEventArgs e)
        {
            if (e.HoverField != null && e.HoverField.FieldObject is ErdEntityAttribute)
            {
                ErdEntityAttribute attribute = (ErdEntityAttribute)e.HoverField.FieldObject;
                // When IsReversedDirection is true, the press lands on the target end, so the
                // attribute under it becomes toAttribute. For example, dragging back from entity
                // B's attribute to entity A's records B's attribute as the target on press and A's
                // as the source on release.
                if (IsReversedDirection)
                    toAttribute = attribute;
                else
                    fromAttribute = attribute;
            }

            // Called after the attribute is stored, so the base handler runs with it already in
            // place.
            base.MouseDown(e);
        }

        public override void MouseUp(EnhancedMouseEventArgs e)
        {
            if (e.HoverField != null && e.HoverField.FieldObject is ErdEntityAttribute)
            {
                ErdEntityAttribute attribute = (ErdEntityAttribute)e.HoverField.FieldObject;
                if (IsReversedDirection)
                    fromAttribute = attribute;
                else
                    toAttribute = attribute;
                // Only an edited relation whose concrete item is an ERD relation has its pairs
                // rewritten. The command replaces them with a single pair holding both recorded
                // IDs, built from a copy of the current first pair.
                if (editedRelation is ConcreteErdRelation)
                {
                    ErdRelation modelElement = (ErdRelation)((ConcreteDiagramItem)editedRelation).ModelElement;

                    List<AttributePair> pairs = new List<AttributePair>();
                    AttributePair pair = new AttributePair(modelElement.AttributePairs.FirstOrDefault());
                    SetAttributePair(pair);
                    pairs.Add(pair);
                    SetErdRelationAttributesCommand command = new SetErdRelationAttributesCommand(modelElement, pairs);
                    Control.Project.Execute(command);
                }
            }
            // Runs after the attribute command, so the base finishes the gesture with the pairs
            // already set.
            base.MouseUp(e);
        }

        public override ConcreteRelation CreateRelationship()
        {
            ErdRelation relationship = new ErdRelation(Control.Project, "");
            ConcreteRelation relation = new ConcreteErdRelation(relationship);
            relationship.RelationType = Type;
            relationship.StartMultiplicity = startMultiplicity;
            relationship.EndMultiplicity = endMultiplicity;
            // On a fresh relation, FirstOrDefault yields whatever the list already holds, or the
            // default when it is empty. The new pair then receives both recorded IDs and is
            // appended.
            AttributePair pair = new AttributePair(relationship.AttributePairs.FirstOrDefault());
            SetAttributePair(pair);
            relationship.AttributePairs.Add(pair);
            if (!String.IsNullOrEmpty(Stereotype))
                relationship.Stereotypes.Add(Stereotype);

            return relation;
        }

        /// <summary>
        /// Each side gets the recorded attribute's Uid, or null when no attribute has been recorded
        /// for that side.
        /// </summary>
        private void SetAttributePair(AttributePair pair)
        {
            pair.FromAttributeID = fromAttribute == null ? null : fromAttribute.Uid;
            pair.ToAttributeID = toAttribute == null ? null : toAttribute.Uid;
        }

        /// <summary>
        /// Only ErdEntity instances, including subclasses, may be endpoints.
        /// </summary>
        protected override bool CanBeItemInRelation(ModelElement item)
        {
            return item is ErdEntity;
        }

        /// <summary>
        /// Plain string equality decides this. "1" and "1" count as symmetric, as do two null
        /// values, while "1" and "N" do not.
        /// </summary>
        public override bool IsSymmetric()
        {
            return startMultiplicity == endMultiplicity;
        }

        /// <summary>
        /// Each call builds a fresh relation through CreateRelationship rather than reusing one.
        /// </summary>
        public override ConcreteDiagramItem GetElement()
        {
            return CreateRelationship();
        }

        public override Type GetConcreteElementType()
        {
            return typeof(ConcreteErdRelation);
        }

        public override Type GetElementType()
        {
            return typeof(ErdRelation);
        }
    }
}
