/*
 * Defines the "jsd-entity-structure" diagram type. The owner-taking constructors name the diagram
 * through the project's default naming. New relationships default to Connector, and the default
 * tool is the sequence action tool.
 */
using System;
using ElleRen.Core.DiagramItems.Jsd;
using ElleRen.Core.Diagramming.Tools;
using ElleRen.Core.Diagramming.Tools.Catalogs;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Diagrams.Jsd
{
    [Serializable]
    public class EntityStructureDiagram : Diagram
    {
        /// <summary>
        /// Leaves Name unset, unlike the owner-taking constructors.
        /// </summary>
        protected EntityStructureDiagram()
        {
        }
        public override string TypeName
        {
            get { return "jsd-entity-structure"; }
        }

        public EntityStructureDiagram(IDiagramOwner owner)
            : base(owner)
        {
            Name = owner.Project.GetDefaultNameForDiagram(this);
        }

        public EntityStructureDiagram(IDiagramOwner onwer, string id)
            : base(onwer, id)
        {
            Name = onwer.Project.GetDefaultNameForDiagram(this);
        }

        protected override Type GetDefaultRelationshipSystemType()
        {
            return typeof(Connector);
        }

        public override ToolDefinition GetDefaultTool()
        {
            return JsdToolCatalog.SequenceActionTool;
        }
    }
}
