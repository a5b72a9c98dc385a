/*
 * Lets the user draw an IDEF1X relationship between two IDEF1X entities, optionally tied to an
 * attribute at each end. A mouse press over an attribute field records the source attribute.
 * CreateRelationship later stores that attribute as the from side of the new relationship's pair.
 * A release over an attribute records the target and, when the edited relation is an ERD relation,
 * rewrites its attribute pairs through a project command. The identifying flag and both
 * multiplicities come from the constructor or the public properties, and are copied onto each
 * relationship the tool creates.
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
using ElleRen.Core.DiagramItems.ErdIDEF1X;
using ElleRen.Core.DiagramItems.ErdItems;

namespace ElleRen.DiagramTools.ErdIdef1xTools
{
    public class Idef1xRelationshipTool : RelationTool
    {
        /// <summary>
        /// Every constructor overwrites this initial value from its own argument.
        /// </summary>
        private bool isIdentifying = true;

        private Idef1xRelationshipMultiplicity startMultiplicity;
        private Idef1xRelationshipMultiplicity endMultiplicity;

        /// <summary>
        /// These fields are private and assigned only in the mouse handlers, so neither is cleared
        /// between drags. A value from an earlier gesture stays until a later press or release over
        /// an attribute replaces it.
        /// </summary>
        private ErdEntityAttribute fromAttribute;
        private ErdEntityAttribute toAttribute;

        public bool IsIdentifying
        {
            get { return isIdentifying; }
            set { isIdentifying = value; }
        }

        public Idef1xRelationshipMultiplicity StartMultiplicity
        {
            get { return startMultiplicity; }
            set { startMultiplicity = value; }
        }

        public Idef1xRelationshipMultiplicity EndMultiplicity
        {
            get { return endMultiplicity; }
            set { endMultiplicity = value; }
        }

        public Idef1xRelationshipTool(SimDiagramControl control, bool isIdentifying, 
            Idef1xRelationshipMultiplicity startMultiplicity, Idef1xRelationshipMultiplicity endMultiplicity)
            : base(control)
        {
            this.AllowTemporaryTools = false;
            this.isIdentifying = isIdentifying;

            this.startMultiplicity = startMultiplicity;
            this.endMultiplicity = endMultiplicity;
        }

        /// <summary>
        /// Leaves both multiplicities at their type's default value, since only the other
        /// constructor sets them.
        /// </summary>
        public Idef1xRelationshipTool(SimDiagramControl control, bool isIdentifying, string stereotype)
            : base(control, stereotype)
        {
            this.AllowTemporaryTools = false;
            this.isIdentifying = isIdentifying;
        }

        /// <summary>
        /// Delegates to the stereotype overload with no stereotype, so CreateRelationship adds
        /// none.
        /// </summary>
        public Idef1xRelationshipTool(SimDiagramControl control, bool isIdentifying)
            : this(control, isIdentifying, (string)null)
        { }

        public override void MouseDown(EnhancedMouseEventArgs e)
        {
            // The source attribute is stored before the base handler runs, so it is already in
            // place while the base class handles the press.
            if (e.HoverField != null && e.HoverField.FieldObject is ErdEntityAttribute)
                fromAttribute = (ErdEntityAttribute)e.HoverField.FieldObject;

            base.MouseDown(e);
        }

        public override void MouseUp(EnhancedMouseEventArgs e)
        {
            if (e.HoverField != null && e.HoverField.FieldObject is ErdEntityAttribute)
            {
                toAttribute = (ErdEntityAttribute)e.HoverField.FieldObject;
                // Builds a one-element pair list from the relation's first pair, changing only the
                // target ID here, and applies it through Project.Execute rather than editing the
                // model element directly.
                if (editedRelation is ConcreteErdRelation)
                {
                    ErdRelation modelElement = (ErdRelation)((ConcreteDiagramItem)editedRelation).ModelElement;

                    List<AttributePair> pairs = new List<AttributePair>();
                    AttributePair pair = new AttributePair(modelElement.AttributePairs.FirstOrDefault());
                    pair.ToAttributeID = toAttribute == null ? null : toAttribute.Uid;
                    pairs.Add(pair);
                    SetErdRelationAttributesCommand command = new SetErdRelationAttributesCommand(modelElement, pairs);
                    Control.Project.Execute(command);
                }
            }
            base.MouseUp(e);
        }

        public override ConcreteRelation CreateRelationship()
        {
            Idef1xRelationship relationship = new Idef1xRelationship(Control.Project, "");
            ConcreteRelation relation = new ConcreteIdef1xRelationship(relationship);
            relationship.IsIdentifying = IsIdentifying;
            relationship.StartMultiplicity = startMultiplicity;
            relationship.EndMultiplicity = endMultiplicity;
            // On the newly made relationship, FirstOrDefault yields whatever its pair list already
            // holds, or the default when the list is empty. The new pair gets the recorded source
            // ID, or null if none is recorded, and is then appended.
            AttributePair pair = new AttributePair(relationship.AttributePairs.FirstOrDefault());
            pair.FromAttributeID = fromAttribute == null ? null : fromAttribute.Uid;
            relationship.AttributePairs.Add(pair);
            // A null or empty stereotype adds nothing.
            if (!String.IsNullOrEmpty(Stereotype))
                relationship.Stereotypes.Add(Stereotype);

            return relation;
        }

        protected override bool CanBeItemInRelation(ModelElement item)
        {
            return item is Idef1xEntity;
        }

        /// <summary>
        /// True when both ends have the same multiplicity, as for a tool built with equal start and
        /// end values.
        /// </summary>
        public override bool IsSymmetric()
        {
            return startMultiplicity == endMultiplicity;
        }

        /// <summary>
        /// Each call builds a new relationship rather than returning a shared one.
        /// </summary>
        public override ConcreteDiagramItem GetElement()
        {
            return CreateRelationship();
        }

        public override Type GetConcreteElementType()
        {
            return typeof(ConcreteIdef1xRelationship);
        }

        public override Type GetElementType()
        {
            return typeof(Idef1xRelationship);
        }
    }
} 
