/*
 * Creates triggering connectors between ArchiMate entities. CreateRelationship builds an unnamed
 * relation, adds the tool's stereotype when one is set and returns the concrete connector.
 * CanBeItemInRelation accepts only IArchEntity items as ends.
 */
using System;
using ElleRen.DiagramTools.BaseTools;
using ElleRen.Core.Projecting;
using ElleRen.Core.DiagramItems.Archimate.Relationships;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramItems.Archimate;

namespace ElleRen.DiagramTools.ArchiMateTools
{
    public class ArchTriggeringTool : RelationTool
    {
        public ArchTriggeringTool(SimDiagramControl control)
            : base(control)
        { }

        public override ConcreteRelation CreateRelationship()
        {
            ArchTriggering ni = new ArchTriggering(Control.Project, "");
            // A null or empty stereotype adds nothing, so the relation keeps only the stereotypes
            // it was constructed with.
            if (!string.IsNullOrEmpty(Stereotype))
            {
                ni.Stereotypes.Add(Stereotype);
            }
            ConcreteRelation connector = (ConcreteRelation)ni.GetConcreteItem(System.Drawing.RectangleF.Empty);
            return connector;
        }

        protected override bool CanBeItemInRelation(ModelElement item)
        {
            // Any item that does not implement IArchEntity, including null, fails this test and is
            // rejected.
            return (item) is IArchEntity;
        }

        /// <summary>
        /// The relation is reported as not symmetric.
        /// </summary>
        public override bool IsSymmetric()
        {
            return false;
        }

        public override Type GetConcreteElementType()
        {
            return typeof(ConcreteArchTriggering);
        }

        public override Type GetElementType()
        {
            return typeof(ArchTriggering);
        }
    }
}
