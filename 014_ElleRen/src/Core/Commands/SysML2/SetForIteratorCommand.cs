/*
 * Defines an undoable command that sets a for-loop action's loop variable and sequence argument
 * together. It derives directly from the common Command type and overrides Execute, Undo and Redo
 * itself. Execute records both previous values before assigning, so undo restores the pair as it
 * was.
 */
namespace ElleRen.Core.Commands.SysML2;
using GarreTix.Common.Commands;
using ElleRen.Core.DiagramItems.SysML2;
using ElleRen.Core.DiagramItems.SysML2.Interfaces;

public class SetForIteratorCommand : GarreTix.Common.Commands.Command
{
    private string newSeqArgument;
    private string oldSeqArgument;
    private ISysMLUsage newVariable;
    private ISysMLUsage oldVariable;

    public SysMLForLoopActionUsage Action
	{
		// The action is the command's Parameter, supplied through the base constructor; the cast
		// throws if Parameter is not a SysMLForLoopActionUsage.
		get { return (SysMLForLoopActionUsage)this.Parameter; }
	}

	public SetForIteratorCommand(SysMLForLoopActionUsage targetAction, string seqArgument, ISysMLUsage loopVariable) : base(targetAction)
	{
        this.newVariable = loopVariable;
        this.newSeqArgument = seqArgument;
	}

	public override Command Execute()
	{
        // Both old values are read before either is overwritten, so neither saved value reflects
        // the new setting.
        this.oldVariable = this.Action.LoopVariable;
        this.oldSeqArgument = this.Action.SeqArgument;

		this.Action.LoopVariable = this.newVariable;
		this.Action.SeqArgument = this.newSeqArgument;

		// Execute returns the command instance itself.
		return this;
	}

	public override void Redo()
	{
		this.Action.LoopVariable = this.newVariable;
        this.Action.SeqArgument = this.newSeqArgument;
	}

	public override void Undo()
    {
        // Undo restores both values together, matching the pair set by Execute and Redo.
        this.Action.LoopVariable = this.oldVariable;
        this.Action.SeqArgument = this.oldSeqArgument;
    }
}
