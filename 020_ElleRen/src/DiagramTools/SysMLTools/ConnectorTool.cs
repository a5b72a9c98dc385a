/*
 * Relation tool for SysML connectors. CreateRelationship builds a SysMLConnector with an empty
 * name, adds the tool's stereotype when one is set, and returns the concrete relation.
 * CanBeItemInRelation limits the connected items to SysMLProperty elements, and IsSymmetric
 * reports true to the base RelationTool.
 */
using System;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramItems.SysML;
using ElleRen.DiagramTools.BaseTools;

namespace ElleRen.DiagramTools.SysMLTools
{
    public class ConnectorTool : RelationTool
    {
        public override bool IsSymmetric()
        {
            return true;
        }

        public ConnectorTool(SimDiagramControl control)
            : base(control)
        {
            // Temporary tools are switched off for every instance of this tool.
            this.AllowTemporaryTools = false;
        }

        public override ConcreteRelation CreateRelationship()
        {
            var element = new SysMLConnector(this.Control.Project, "");
            // A null or empty stereotype is skipped, so no blank stereotype entry is added.
            if (!string.IsNullOrEmpty(this.Stereotype))
            {
                element.Stereotypes.Add(Stereotype);
            }
            ConcreteSysMLConnector relation = (ConcreteSysMLConnector)element.GetConcreteItem();
            return relation;
        }

        /// <summary>
        /// Returns false for every model element that is not a SysMLProperty, including null.
        /// </summary>
        protected override bool CanBeItemInRelation(ElleRen.Core.Projecting.ModelElement item)
        {
            return item is SysMLProperty;
        }

        public override Type GetConcreteElementType()
        {
            return typeof(ConcreteSysMLConnector);
        }

        public override Type GetElementType()
        {
            return typeof(SysMLConnector);
        }
    }
}
