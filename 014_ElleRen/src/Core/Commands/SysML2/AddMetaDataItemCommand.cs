using ElleRen.Core.Commands.BaseCommands;
using ElleRen.Core.Commands.ContextCommands;
using ElleRen.Core.DiagramItems.Fields;
using ElleRen.Core.DiagramItems.Stereotyping;
using ElleRen.Core.DiagramItems.SysML2;
using ElleRen.Core.DiagramItems.SysML2.BuildingBlocks;
using ElleRen.Core.DiagramItems.SysML2.Fields;
using ElleRen.Core.DiagramItems.SysML2.Interfaces;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Stereotypes;

namespace ElleRen.Core.Commands.SysML2
{
	/// <summary>
	/// Creates a metadata usage, registers it, and shows it as a metadata item field.
	/// </summary>
	public class AddMetaDataItemCommand : ChangeTrackedCommand
	{
		private readonly IConcreteDiagramElement entity;
		private SysMLField createdField;
		private ISysMLUsage createdUsage;
		private readonly IElementWithSysMLFields modelElement;
		private readonly string name;
		private readonly Stereotype stereotype;

		public IElementEditor Editor { get; private set; }

		public IConcreteDiagramElement Entity { get { return entity; } }
		public SysMLField CreatedField { get { return createdField; } }
		public ISysMLUsage CreatedUsage { get { return createdUsage; } }

		public AddMetaDataItemCommand(IConcreteDiagramElement entity, IElementWithSysMLFields modelElement, IElementEditor editor, string name = null, Stereotype stereotype = null)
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
			// With two fields already present the default becomes "NewMetaDataItem3".
			string name = this.name ?? GetFieldName() + (modelElement.SysMLFields.Count + 1).ToString();
			createdUsage = CreateUsageElement(modelElement.Project, name);
			((IModelElement)createdUsage).Owner = modelElement as IModelElement;
			if (stereotype != null)
				((IStereotypableElement)createdUsage).AddStereotype(stereotype);
			OwnerRepository.AddElementToRepository((IModelElement)modelElement, modelElement.Project, createdUsage);

			createdField = new SysMLMetadataItemField(createdUsage);
			modelElement.AddSysMLField(createdField);

			Editor?.NotifyNewItemCreated(Entity, createdField);
		}

		protected override void SpecificUndo()
		{
			// The field is removed first, then the usage base is unregistered from the same store
			// used on execute.
			modelElement.RemoveSysMLField(createdField);
			OwnerRepository.RemoveElementBaseFromRepository((IModelElement)modelElement, modelElement.Project, ((IModelElement)createdUsage).Base);
		}

		protected override void SpecificRedo()
		{
			// Restores the same field and usage base instances that execute created.
			modelElement.AddSysMLField(createdField);
			OwnerRepository.AddElementBaseToRepository((IModelElement)modelElement, modelElement.Project, ((IModelElement)createdUsage).Base);
		}

		protected ISysMLUsage CreateUsageElement(Project project, string name)
		{
			return new SysMLMetadataUsage(project, name);
		}

		protected string GetFieldName()
		{
			return "NewMetaDataItem";
		}
	}
}
