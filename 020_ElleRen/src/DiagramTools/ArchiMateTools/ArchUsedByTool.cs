/*
 * Creates used-by connectors between ArchiMate entities. CreateRelationship builds an unnamed
 * relation, copies the tool's stereotype onto it if one is set and returns its concrete connector.
 * CanBeItemInRelation restricts both ends to IArchEntity items.
 */
using System;
using ElleRen.DiagramTools.BaseTools;
using ElleRen.Core.Projecting;
using ElleRen.Core.DiagramItems.Archimate.Relationships;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramItems.Archimate;

namespace ElleRen.DiagramTools.ArchiMateTools
{
    public class ArchUsedByTool : RelationTool
    {
        public ArchUsedByTool(SimDiagramControl control)
            : base(control)
        { }

        public override ConcreteRelation CreateRelationship()
        {
            ArchUsedBy ni = new ArchUsedBy(Control.Project, "");
            // The stereotype is added only when it is non-null and non-empty.
            if (!string.IsNullOrEmpty(Stereotype))
            {
                ni.Stereotypes.Add(Stereotype);
            }
            ConcreteRelation connector = (ConcreteRelation)ni.GetConcreteItem(System.Drawing.RectangleF.Empty);
            return connector;
        }

        protected override bool CanBeItemInRelation(ModelElement item)
        {
            // A null item fails the is test, so it is rejected like any other item that is not an
            // IArchEntity.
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
            return typeof(ConcreteArchUsedBy);
        }

        public override Type GetElementType()
        {
            return typeof(ArchUsedBy);
        }
    }
}
