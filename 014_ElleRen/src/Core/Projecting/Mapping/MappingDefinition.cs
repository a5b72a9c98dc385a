using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using ElleRen.Core.ChangeTracking;
using ElleRen.Core.Commands;
using ElleRen.Core.Commands.FieldProcessing;
using ElleRen.Core.Commands.Mapping;
using ElleRen.Core.DiagramItems.Fields;

namespace ElleRen.Core.Projecting.Mapping
{
    /// <summary>
    /// A mapping between the elements of two diagrams, an item of the project tree: its id, name,
    /// the diagram mapped from and the diagram mapped to, and its tracked change state.
    /// </summary>
    public class MappingDefinition : IIdentifiableProjectItem, IChangeTrackable, IOrderableItem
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

        /// <summary>The folder that holds the definition in the project tree.</summary>
        public Folder ParentFolder { get; set; }

        public int ProjectTreeOrderIndex { get; set; }

        public IList<IOrderableItem> GetSiblings()
        {
            return ParentFolder != null ? ParentFolder.OwnedProjectItems : new List<IOrderableItem> { this };
        }

        /// <summary>A mapping definition owns no project tree items.</summary>
        public IList<IOrderableItem> GetChildren(Type type) => new List<IOrderableItem>();
        public IOrderableItem GetParent() => ParentFolder;
        public bool CanBeSubItem(IOrderableItem item) => false;
        public void AddSubItem(IOrderableItem item) { }
        public void RemoveOwnedItem(IOrderableItem item) { }
        public List<IOrderableItem> GetEntangledItems() => new List<IOrderableItem>();

        /// <summary>Writes the definition with its rules; diagrams, elements and fields by their ids.</summary>
        public void Save(XmlTextWriter writer)
        {
            writer.WriteStartElement("mapping-definition");
            writer.WriteAttributeString("id", Uid);
            writer.WriteAttributeString("name", Name ?? "");
            writer.WriteAttributeString("created", XmlConvert.ToString(CreationDate, XmlDateTimeSerializationMode.RoundtripKind));
            if (FromDiagram != null) writer.WriteAttributeString("from", FromDiagram.Uid);
            if (ToDiagram != null) writer.WriteAttributeString("to", ToDiagram.Uid);
            foreach (MappingRule rule in Rules)
            {
                writer.WriteStartElement("rule");
                void Write(string attribute, string value) { if (value != null) writer.WriteAttributeString(attribute, value); }
                Write("name", rule.Name);
                Write("status", rule.MappingStatus.ToString());
                Write("condition", rule.Condition);
                Write("from", rule.FromElement?.Uid);
                Write("from-field", rule.FromField?.Uid);
                Write("name-transformation", rule.NameTransformation.ToString());
                Write("to", rule.ToElement?.Uid);
                Write("to-field", rule.ToField?.Uid);
                Write("function", rule.TransformationFunction);
                Write("note", rule.Note);
                writer.WriteEndElement();
            }
            writer.WriteEndElement();
        }

        private XElement unboundElement;

        /// <summary>Reads a definition that Save wrote; its references are bound by BindReferences.</summary>
        public static MappingDefinition Load(XElement element, Project project)
        {
            var definition = new MappingDefinition(project, (string)element.Attribute("name"));
            definition.Uid = (string)element.Attribute("id") ?? definition.Uid;
            if (element.Attribute("created") != null)
                definition.CreationDate = XmlConvert.ToDateTime(element.Attribute("created").Value, XmlDateTimeSerializationMode.RoundtripKind);
            definition.unboundElement = element;
            return definition;
        }

        /// <summary>Finds the diagrams, elements and fields of a loaded definition, once the project holds them all.</summary>
        public void BindReferences()
        {
            if (unboundElement == null) return;
            fromDiagram = Project.GetDiagramById((string)unboundElement.Attribute("from"));
            toDiagram = Project.GetDiagramById((string)unboundElement.Attribute("to"));
            foreach (XElement item in unboundElement.Elements("rule"))
            {
                var rule = new MappingRule
                {
                    Name = (string)item.Attribute("name"),
                    Condition = (string)item.Attribute("condition"),
                    FromElement = Project.GetModelElementById((string)item.Attribute("from"), false),
                    ToElement = Project.GetModelElementById((string)item.Attribute("to"), false),
                    TransformationFunction = (string)item.Attribute("function"),
                    Note = (string)item.Attribute("note"),
                };
                rule.FromField = rule.FromElement?.GetFieldById((string)item.Attribute("from-field")) as BaseField;
                rule.ToField = rule.ToElement?.GetFieldById((string)item.Attribute("to-field")) as BaseField;
                if (Enum.TryParse((string)item.Attribute("status"), out MappingStatus status)) rule.MappingStatus = status;
                if (Enum.TryParse((string)item.Attribute("name-transformation"), out NameTransformationType transformation)) rule.NameTransformation = transformation;
                Rules.Add(rule);
            }
            unboundElement = null;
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
