/*
 * Defines an undoable command that points an element's subject at a given existing usage. The
 * previous subject is captured when the command executes, and undo puts it back; redo reassigns
 * the given usage.
 */
namespace ElleRen.Core.Commands.SysML2;

using ElleRen.Core.Commands.BaseCommands;
using ElleRen.Core.Commands.ContextCommands;
using ElleRen.Core.DiagramItems.SysML2.Fields;
using ElleRen.Core.DiagramItems.SysML2.Interfaces;
using ElleRen.Core.Projecting;


public class SetSubjectCommand : ChangeTrackedCommand
{
    private readonly IConcreteDiagramElement entity;
    private readonly ISysMLElementWithSubject modelElement;
    private ISysMLUsage existingReference;
    private ISysMLUsage savedSubject;

    public IElementEditor Editor { get; private set; }

    public IConcreteDiagramElement Entity
    {
        get { return entity; }
    }

    /// <summary>
    /// Change tracking here is tied to the entity itself, which is passed to the base constructor.
    /// </summary>
    public SetSubjectCommand(IConcreteDiagramElement entity, ISysMLElementWithSubject modelElement, ISysMLUsage existingReference, IElementEditor editor) :
        base(entity)
    {
        this.entity = entity;
        this.Editor = editor;
        this.modelElement = modelElement;
        this.existingReference = existingReference;
    }

    protected override void SpecificExecute()
    {
        // The current subject is saved at execute time so undo restores exactly what this command
        // replaced.
        this.savedSubject = this.modelElement.Subject;
        this.modelElement.Subject = this.existingReference;
    }

    protected virtual SysMLField CreateField(IModelElement modelElement)
    {
        // The "as" cast passes null to the field constructor when modelElement is not an
        // ISysMLUsage.
        return new SysMLUsageField(modelElement as ISysMLUsage);
    }

    protected override void SpecificUndo()
    {
        this.modelElement.Subject = this.savedSubject;
    }

    protected override void SpecificRedo()
    {
        this.modelElement.Subject = this.existingReference;
    }
}
