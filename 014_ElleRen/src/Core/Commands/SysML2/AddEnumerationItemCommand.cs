using ElleRen.Core.Commands.BaseCommands;
using ElleRen.Core.Commands.ContextCommands;
using ElleRen.Core.DiagramItems.Fields;
using ElleRen.Core.DiagramItems.SysML2;
using ElleRen.Core.DiagramItems.SysML2.Fields;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Stereotypes;

namespace ElleRen.Core.Commands.SysML2
{
    /// <summary>
    /// Adds an enumeration item usage owned by the definition and registers it; undo and redo touch
    /// only the field list, so the usage stays registered after undo.
    /// </summary>
    public class AddEnumerationItemCommand : ChangeTrackedCommand
    {
        private readonly IConcreteDiagramElement entity;
        private SysMLEnumerationItemField createdField;
        private SysMLEnumerationUsage createdUsage;
        private readonly SysMLEnumerationDefinition modelElement;
        private readonly string name;
        private readonly Stereotype stereotype;

        public IElementEditor Editor { get; private set; }

        public IConcreteDiagramElement Entity { get { return entity; } }
        public SysMLEnumerationItemField CreatedField { get { return createdField; } }
        public SysMLEnumerationUsage CreatedUsage { get { return createdUsage; } }

        public AddEnumerationItemCommand(IConcreteDiagramElement entity, SysMLEnumerationDefinition modelElement, IElementEditor editor, string name = null, Stereotype stereotype = null)
            : base(entity.ModelElement)
        {
            this.entity = entity;
            this.Editor = editor;
            this.modelElement = modelElement;
            this.stereotype = stereotype;
            this.name = name;
        }

        protected override void SpecificExecute()
        {
            // The number follows the count of all fields, so after three fields the default is
            // "NewEnumItem4"; names can repeat once fields are removed.
            string name = this.name ?? GetFieldName() + (modelElement.SysMLFields.Count + 1).ToString();
            createdUsage = CreateUsageElement(modelElement.Project, name);
            // Ownership is assigned before registration so the repository sees the owner.
            createdUsage.Owner = modelElement;
            if (stereotype != null)
                createdUsage.AddStereotype(stereotype);
            OwnerRepository.AddElementToRepository((IModelElement)modelElement, modelElement.Project, createdUsage);

            // The field wraps the usage created just above; it is created after registration.
            createdField = new SysMLEnumerationItemField(createdUsage);
            modelElement.AddSysMLField(createdField);

            Editor?.NotifyNewItemCreated(Entity, createdField);
        }

        private SysMLEnumerationUsage CreateUsageElement(Project project, string name)
        {
            return new SysMLEnumerationUsage(project, name);
        }

        private string GetFieldName()
        {
            return "NewEnumItem";
        }

        protected override void SpecificUndo()
        {
            // Only the field is removed; the usage remains in the repository.
            modelElement.RemoveSysMLField(createdField);
        }

        protected override void SpecificRedo()
        {
            modelElement.AddSysMLField(createdField);
        }
    }
}
