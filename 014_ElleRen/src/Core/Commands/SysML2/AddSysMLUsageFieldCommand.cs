namespace ElleRen.Core.Commands.SysML2;

using ElleRen.Core.Commands.BaseCommands;
using ElleRen.Core.Commands.ContextCommands;
using ElleRen.Core.DiagramItems.Fields;
using ElleRen.Core.DiagramItems.SysML2;
using ElleRen.Core.DiagramItems.SysML2.BuildingBlocks;
using ElleRen.Core.DiagramItems.SysML2.Fields;
using ElleRen.Core.DiagramItems.SysML2.Interfaces;
using ElleRen.Core.DiagramItems.Stereotyping;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Fields;
using ElleRen.Core.Projecting.Stereotypes;

/// <summary>
/// Base command for adding a SysMLUsage field to a SysML element.
/// </summary>
public abstract class AddSysMLUsageFieldCommand : ChangeTrackedCommand
{
    private readonly IConcreteDiagramElement entity;
    private SysMLField createdField;
    private ISysMLUsage createdUsage;
    private readonly IElementWithSysMLFields modelElement;
    private readonly string name;
    private readonly SysMLCompartmentKind compartmentKind;
    private readonly Stereotype stereotype;

    public IElementEditor Editor { get; private set; }

    public IConcreteDiagramElement Entity
    {
        get { return entity; }
    }

    public SysMLField CreatedField
    {
        get { return createdField; }
    }

    public ISysMLUsage CreatedUsage
    {
        get { return createdUsage; }
    }

    /// <summary>
    /// Returns the prefix used for the default field name.
    /// </summary>
    protected abstract string GetFieldName();

    /// <summary>
    /// Creates the SysML usage element for this specific command type.
    /// </summary>
    protected abstract ISysMLUsage CreateUsageElement(Project project, string name);

    public AddSysMLUsageFieldCommand(IConcreteDiagramElement entity, IElementWithSysMLFields modelElement, IElementEditor editor, string name = null, Stereotype stereotype = null, SysMLCompartmentKind compartmentKind = SysMLCompartmentKind.General) :
        base(entity.ModelElement)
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
        // Without an explicit name, the default is the subclass prefix plus one more than the
        // current field count, e.g. three existing fields and a prefix of "Part" give "Part4". The
        // count covers fields of every kind, so the number can repeat a name already in use after
        // a removal.
        string fieldName = this.name ?? (this.GetFieldName() + (this.modelElement.SysMLFields.Count + 1));

        // Create the usage element using the subclass-specific factory
        this.createdUsage = this.CreateUsageElement(this.modelElement.Project, fieldName);
        // The owner is set before the usage is added to a repository, so the element is stored
        // already linked to the element it belongs to.
        this.createdUsage.Owner = this.modelElement as IModelElement;

        if (this.stereotype != null)
        {
            this.createdUsage.AddStereotype(this.stereotype);
        }

        OwnerRepository.AddElementToRepository((IModelElement)this.modelElement, this.modelElement.Project, this.createdUsage);

        // The field wraps the new usage and keeps that same instance, so undo and redo restore
        // this usage and field rather than creating new ones.
        this.createdField = new SysMLUsageField(this.createdUsage);
        this.createdField.Kind = this.compartmentKind;
        this.modelElement.AddSysMLField(this.createdField);

        // Notify that a new item was created so the editor can switch the new field to edit mode
        this.Editor?.NotifyNewItemCreated(this.Entity, this.createdField);
    }

    protected override void SpecificUndo()
    {
        // Undo removes the field before the element base leaves the repository, reversing the
        // order of execute.
        this.modelElement.RemoveSysMLField(this.createdField);
        OwnerRepository.RemoveElementBaseFromRepository((IModelElement)this.modelElement, this.modelElement.Project, this.createdUsage.Base);
    }

    protected override void SpecificRedo()
    {
        // Redo re-adds the same field and usage base instead of running the factory again, so
        // references held to the created usage remain valid.
        this.modelElement.AddSysMLField(this.createdField);
        OwnerRepository.AddElementBaseToRepository((IModelElement)this.modelElement, this.modelElement.Project, this.createdUsage.Base);
    }
}
