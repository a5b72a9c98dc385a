using System;
using System.Collections.Generic;
using System.Linq;
using ElleRen.Core.ChangeTracking;
using ElleRen.Core.Commands;
using ElleRen.Core.Commands.FieldProcessing;
using ElleRen.Core.Commands.Mapping;

namespace ElleRen.Core.Projecting.Mapping
{
    /// <summary>
    /// A mapping between the elements of two diagrams, an item of the project tree: its id, name,
    /// the diagram mapped from and the diagram mapped to, and its tracked change state.
    /// </summary>
    public class MappingDefinition : IIdentifiableProjectItem, IChangeTrackable
    {
        private string name;
        private Diagram fromDiagram;
        private Diagram toDiagram;

        public MappingDefinition(Project project, string name = "Mapping definition")
        {
            Project = project;
            Uid = Guid.NewGuid().ToString();
            CreationDate = DateTime.Now;
            this.name = name;
        }

        public string Uid { get; set; }
        public DateTime CreationDate { get; private set; }
        public string TypeName { get { return "mapping-definition"; } }
        public Project Project { get; set; }

        public string Name
        {
            get { return name; }
            set { if (name != value) { name = value; MarkAsChanged(); } }
        }

        /// <summary>The diagram whose elements are mapped.</summary>
        public Diagram FromDiagram
        {
            get { return fromDiagram; }
            set { if (fromDiagram != value) { fromDiagram = value; MarkAsChanged(); } }
        }

        /// <summary>The diagram the elements are mapped to.</summary>
        public Diagram ToDiagram
        {
            get { return toDiagram; }
            set { if (toDiagram != value) { toDiagram = value; MarkAsChanged(); } }
        }

        /// <summary>The rules, those of one from element following each other.</summary>
        public List<MappingRule> Rules { get; } = new List<MappingRule>();

        public ChangeTrackingState ChangeTrackingState { get; set; }
        public IChangeTrackingPrincipal PreviousState { get; set; }

        public void MarkAsChanged()
        {
            if (ChangeTrackingState == ChangeTrackingState.Unchanged && Project != null && Project.TrackedChanges)
                ChangeTrackingState = ChangeTrackingState.Changed;
        }

        public bool IsChangeOf(IChangeTrackable item)
        {
            return item is MappingDefinition other && other.Uid == Uid && other != this;
        }

        public void InvalidateLayoutOfAllInstances() { }
        public void RegisterReferences() { }
        public void UnregisterReferences() { }

        public bool IsIdentifyingReference(IIdentifiableProjectItem item)
        {
            return false;
        }

        public override string ToString()
        {
            return name;
        }

        /// <summary>
        /// The command that applies the given rules (all rules when null): each rule that is not
        /// ignored and maps a field to a field gives the to field the name its name transformation
        /// makes of the from field's name, and is marked as mapped.
        /// </summary>
        public Command GetCommandForApplyingMappingRules(IEnumerable<MappingRule> rules)
        {
            var applied = (rules ?? Rules).Where(x => x.MappingStatus != MappingStatus.Ignored && x.FromField != null && x.ToField != null).ToList();
            var commands = new List<Command>();
            foreach (var rule in applied)
            {
                string newName = rule.GetMappedName();
                if (newName != null && newName != rule.ToField.Name)
                    commands.Add(new RenameFieldCommand(rule.ToField, newName));
            }
            commands.Add(new SetRuleMappingStatusCommand(this, applied, MappingStatus.Mapped));
            return new CombinedCommand("ApplyMappingRules", commands);
        }
    }
}
