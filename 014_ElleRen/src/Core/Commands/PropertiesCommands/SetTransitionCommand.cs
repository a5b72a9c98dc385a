/*
 * Edits a transition's guard, behavior expression and trigger list together, so one undo reverts
 * all three. Execute saves the current values, copying the trigger list, and then writes the new
 * ones. Undo writes the saved values back, and redo re-runs execute.
 */
using ElleRen.Core.Commands.BaseCommands;
using ElleRen.Core.DiagramItems.Uml;

namespace ElleRen.Core.Commands.PropertiesCommands;
public class SetTransitionCommand : ChangeTrackedCommand
{
    private string?                 oldGuard;
    private string?                 oldBehaviorExpression;
    private List<UmlTrigger>    oldTriggers;
    private string?                 newGuard;
    private string?                 newBehaviorExpression;
    private List<UmlTrigger>    newTriggers;
    private UmlTransition? transition;

    /// <summary>
    /// Private, so the target cannot be read from outside the command.
    /// </summary>
    private UmlTransition Transition
    {
        get { return transition; }
    }

    public SetTransitionCommand(UmlTransition transition, string? guard, string? behaviorExpression, List<UmlTrigger> triggers)
        : base(transition)
    {
        this.transition = transition;
        newGuard = guard;
        newBehaviorExpression = behaviorExpression;
        newTriggers = triggers;
    }

    protected override void SpecificExecute()
    {
        oldGuard = Transition.Guard;
        oldBehaviorExpression = Transition.BehaviorExpression;
        // The triggers are copied into a new list before SetTriggers replaces them, so the saved
        // list keeps the old entries.
        oldTriggers = new(Transition.Triggers);
        Transition.Guard = newGuard;
        Transition.BehaviorExpression = newBehaviorExpression;
        Transition.SetTriggers(newTriggers);
    }

    protected override void SpecificUndo()
    {
        Transition.Guard = oldGuard;
        Transition.BehaviorExpression = oldBehaviorExpression;
        Transition.SetTriggers(oldTriggers);
    }

    protected override void SpecificRedo()
    {
        SpecificExecute();
    }
}
