/*
 * Shows an already existing SysML usage as a new field on an element, without creating or
 * registering any model element. Execute builds the field through the CreateField hook, sets its
 * compartment kind and appends it. Undo and Redo remove and re-add that same field. Subclasses
 * override CreateField to pick a different field type.
 */
using ElleRen.Core.Commands.BaseCommands;
using ElleRen.Core.Commands.ContextCommands;
using ElleRen.Core.DiagramItems.Fields;
using ElleRen.Core.DiagramItems.SysML2;
using ElleRen.Core.DiagramItems.SysML2.BuildingBlocks;
using ElleRen.Core.DiagramItems.SysML2.Fields;
using ElleRen.Core.DiagramItems.SysML2.Interfaces;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Stereotypes;

namespace ElleRen.Core.Commands.SysML2
{
	public class AddFieldForExistingReferenceCommand : ChangeTrackedCommand
	{
		private readonly IConcreteDiagramElement entity;
		private SysMLField createdField;
		private readonly IElementWithSysMLFields modelElement;
		private readonly string name;
		private readonly SysMLCompartmentKind compartmentKind;
		private readonly Stereotype stereotype;
		private readonly ISysMLUsage existingReference;

		public IElementEditor Editor { get; private set; }

		public IConcreteDiagramElement Entity { get { return entity; } }
		public SysMLField CreatedField { get { return createdField; } }
		/// <summary>
		/// The base receives the entity itself, not entity.ModelElement as the creating commands
		/// pass.
		/// </summary>
		public AddFieldForExistingReferenceCommand(IConcreteDiagramElement entity, IElementWithSysMLFields modelElement, ISysMLUsage existingReference, IElementEditor editor, string name = null, Stereotype stereotype = null, SysMLCompartmentKind kind = SysMLCompartmentKind.General)
		  : base(entity)
		{
			this.entity = entity;
			this.Editor = editor;
			this.modelElement = modelElement;
			this.stereotype = stereotype;
			this.name = name;
			this.compartmentKind = kind;
			this.existingReference = existingReference;
		}

		protected override void SpecificExecute()
		{
			createdField = CreateField(existingReference);
			// Kind comes from the constructor, General by default, and is set before the field is
			// inserted.
			createdField.Kind = compartmentKind;

			modelElement.AddSysMLField(createdField);

			Editor?.NotifyNewItemCreated(Entity, createdField);
		}

		/// <summary>
		/// The default hook wraps the reference as a usage field. Its parameter is typed as
		/// IModelElement so overrides can take the reference through that interface.
		/// </summary>
		virtual protected SysMLField CreateField(IModelElement modelElement)
		{
			return new SysMLUsageField(modelElement as ISysMLUsage);
		}

		protected override void SpecificUndo()
		{
			modelElement.RemoveSysMLField(createdField);
		}

		protected override void SpecificRedo()
		{
			modelElement.AddSysMLField(createdField);
		}
	}
}
