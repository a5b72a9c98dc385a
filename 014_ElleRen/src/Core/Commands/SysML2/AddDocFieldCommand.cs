using ElleRen.Core.Commands.BaseCommands;
using ElleRen.Core.Commands.ContextCommands;
using ElleRen.Core.DiagramItems.Fields;
using ElleRen.Core.DiagramItems.SysML2;
using ElleRen.Core.DiagramItems.SysML2.BuildingBlocks;
using ElleRen.Core.DiagramItems.SysML2.Fields;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Stereotypes;

namespace ElleRen.Core.Commands.SysML2
{
	/// <summary>
	/// Creates a documentation element, registers it, and shows it as a field; the compartment
	/// defaults to Objective.
	/// </summary>
	public class AddDocFieldCommand : ChangeTrackedCommand
	{
		private readonly IConcreteDiagramElement entity;
		private SysMLField createdField;
		private SysMLDocumentation createdDoc;
		private readonly IElementWithSysMLFields modelElement;
		private readonly string name;
		private readonly Stereotype stereotype;
		private readonly SysMLCompartmentKind compartmentKind;

		public IElementEditor Editor { get; private set; }

		public IConcreteDiagramElement Entity { get { return entity; } }
		public SysMLField CreatedField { get { return createdField; } }
		public SysMLDocumentation CreatedDoc { get { return createdDoc; } }

		public AddDocFieldCommand(IConcreteDiagramElement entity, IElementWithSysMLFields modelElement, IElementEditor editor, string name = null, Stereotype stereotype = null, SysMLCompartmentKind compartmentKind = SysMLCompartmentKind.Objective)
		  : base(entity.ModelElement)
		{
			this.entity = entity;
			this.Editor = editor;
			this.modelElement = modelElement;
			this.stereotype = stereotype;
			this.name = name;
			this.compartmentKind = compartmentKind;
		}

		protected override void SpecificExecute()
		{
			// With three fields already present and no name given, this yields "Documentation4";
			// the count includes fields of every kind.
			string name = this.name ?? GetFieldName() + (modelElement.SysMLFields.Count + 1).ToString();
			createdDoc = CreateModelElement(modelElement.Project, name);
			// Ownership is set before registration so the element enters the repository with its
			// owner already known.
			createdDoc.Owner = modelElement as IModelElement;
			if (stereotype != null)
				createdDoc.AddStereotype(stereotype);
			OwnerRepository.AddElementToRepository((IModelElement)modelElement, modelElement.Project, createdDoc);

			createdField = new SysMLDocumentationField(createdDoc);
			createdField.Kind = compartmentKind;
			modelElement.AddSysMLField(createdField);

			Editor?.NotifyNewItemCreated(Entity, createdField);
		}

		protected override void SpecificUndo()
		{
			// The field is removed before the element is unregistered, the reverse of the execute
			// order.
			modelElement.RemoveSysMLField(createdField);
			OwnerRepository.RemoveElementBaseFromRepository((IModelElement)modelElement, modelElement.Project, createdDoc.Base);
		}

		protected override void SpecificRedo()
		{
			// Re-adds the same field and element base that execute created, so references held to
			// them stay valid.
			modelElement.AddSysMLField(createdField);
			OwnerRepository.AddElementBaseToRepository((IModelElement)modelElement, modelElement.Project, createdDoc.Base);
		}

		protected SysMLDocumentation CreateModelElement(Project project, string name)
		{
			return new SysMLDocumentation(project, name);
		}

		protected string GetFieldName()
		{
			return "Documentation";
		}
	}
}
