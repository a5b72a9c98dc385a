/*
 * Defines an undoable command that replaces the body text of an annotation node, capturing the
 * previous body when it executes so undo can restore it.
 */
namespace ElleRen.Core.Commands.SysML2;

using ElleRen.Core.Commands.BaseCommands;
using ElleRen.Core.DiagramItems.SysML2.Fields;
using ElleRen.Core.DiagramItems.SysML2.Interfaces;
using ElleRen.Core.Projecting;

public class SetAnnotationBodyCommand : ChangeTrackedCommand
{
    private readonly ISysMLAnnotationNode annotationNode;
    private string oldBody;
    private string newBody;

    public ISysMLAnnotationNode AnnotationNode
    {
        get { return annotationNode; }
    }

    public SetAnnotationBodyCommand(ISysMLAnnotationNode annotationNode, string body) : base(annotationNode)
    {
        this.annotationNode = annotationNode;
        this.newBody = body;
    }

    protected override void SpecificExecute()
    {
        // The old body is read at execute time, not at construction, so undo restores whatever was
        // there just before the change.
        oldBody = annotationNode.Body;
        annotationNode.Body = newBody;
    }

    /// <summary>
    /// The "as" cast passes null to the field constructor when modelElement is not an ISysMLUsage.
    /// </summary>
    protected virtual SysMLField CreateField(IModelElement modelElement)
    {
        return new SysMLUsageField(modelElement as ISysMLUsage);
    }

    protected override void SpecificUndo()
    {
        annotationNode.Body = oldBody;
    }

    protected override void SpecificRedo()
    {
        annotationNode.Body = newBody;
    }
}
