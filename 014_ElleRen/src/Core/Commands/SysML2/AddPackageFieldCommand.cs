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
	/// Creates an owned package, registers it, and shows it as a package field.
	/// </summary>
	public class AddPackageFieldCommand : ChangeTrackedCommand
	{
		private readonly IConcreteDiagramElement entity;
		private SysMLPackageField createdField;
		private SysMLPackage createdPackage;
		private readonly IElementWithSysMLFields modelElement;
		private readonly string name;
		private readonly Stereotype stereotype;

		public IElementEditor Editor { get; private set; }

		public IConcreteDiagramElement Entity { get { return entity; } }
		public SysMLPackageField CreatedField { get { return createdField; } }
		public SysMLPackage CreatedPackage { get { return createdPackage; } }

		public AddPackageFieldCommand(IConcreteDiagramElement entity, IElementWithSysMLFields modelElement, IElementEditor editor, string name = null, Stereotype stereotype = null)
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
			// The prefix is inline here; with no name and one field present, the default is
			// "NewPackage2".
			string name = this.name ?? "NewPackage" + (modelElement.SysMLFields.Count + 1).ToString();
			createdPackage = new SysMLPackage(modelElement.Project, name);
			createdPackage.Owner = modelElement as IModelElement;
			if (stereotype != null)
				createdPackage.AddStereotype(stereotype);
			OwnerRepository.AddElementToRepository((IModelElement)modelElement, modelElement.Project, createdPackage);

			createdField = new SysMLPackageField(createdPackage);
			modelElement.AddSysMLField(createdField);

			Editor?.NotifyNewItemCreated(Entity, createdField);
		}

		protected override void SpecificUndo()
		{
			// The field is removed before the package base is unregistered.
			modelElement.RemoveSysMLField(createdField);
			OwnerRepository.RemoveElementBaseFromRepository((IModelElement)modelElement, modelElement.Project, createdPackage.Base);
		}

		protected override void SpecificRedo()
		{
			// Re-adds the same field and package base, keeping the identity of the package.
			modelElement.AddSysMLField(createdField);
			OwnerRepository.AddElementBaseToRepository((IModelElement)modelElement, modelElement.Project, createdPackage.Base);
		}
	}
}
