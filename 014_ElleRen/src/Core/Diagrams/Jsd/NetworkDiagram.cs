/*
 * Defines the "jsd-network" diagram type. The owner-taking constructors name it through the
 * project's default naming, new relationships default to ConnectionEnd, and the process tool is
 * the default tool.
 */
using System;
using ElleRen.Core.DiagramItems.Jsd;
using ElleRen.Core.Diagramming.Tools;
using ElleRen.Core.Diagramming.Tools.Catalogs;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Diagrams.Jsd
{
    [Serializable]
    public class NetworkDiagram : Diagram
    {
        /// <summary>
        /// Leaves Name unset, unlike the owner-taking constructors.
        /// </summary>
        protected NetworkDiagram()
        {
        }
        public override string TypeName
        {
            get { return "jsd-network"; }
        }

        public NetworkDiagram(IDiagramOwner owner)
            : base(owner)
        {
            Name = owner.Project.GetDefaultNameForDiagram(this);
        }

        public NetworkDiagram(IDiagramOwner owner, string id)
            : base(owner, id)
        {
            Name = owner.Project.GetDefaultNameForDiagram(this);
        }

        protected override Type GetDefaultRelationshipSystemType()
        {
            return typeof(ConnectionEnd);
        }

        public override ToolDefinition GetDefaultTool()
        {
            return JsdToolCatalog.ProcessTool;
        }
    }
}
