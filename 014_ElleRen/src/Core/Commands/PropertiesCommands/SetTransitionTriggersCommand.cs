using System.Collections.Generic;
using System.Linq;
using ElleRen.Core.Commands.BaseCommands;
using ElleRen.Core.DiagramItems.Uml;
using ElleRen.Core.DiagramItems.UmlObjects;

namespace ElleRen.Core.Commands.PropertiesCommands
{
    /// <summary>
    /// Sets the triggers of a transition by their names: a trigger the transition has under a name
    /// stays, any other name makes a new trigger, and empty names are left out. Undo gives back the
    /// triggers read when the command ran.
    /// </summary>
    public class SetTransitionTriggersCommand : ChangeTrackedCommand
    {
        private readonly UmlTransition transition;
        private readonly List<string> names;
        private List<UmlTrigger> oldTriggers;
        private List<UmlTrigger> newTriggers;

        public UmlTransition Transition
        {
            get { return transition; }
        }

        public SetTransitionTriggersCommand(UmlTransition transition, List<string> names)
            : base(transition)
        {
            this.transition = transition;
            this.names = names.Where(x => !string.IsNullOrEmpty(x)).ToList();
        }

        protected override void SpecificExecute()
        {
            oldTriggers = transition.Triggers.ToList();
            newTriggers = names.Select(name => oldTriggers.FirstOrDefault(x => x.Name == name) ?? new UmlTrigger(transition.Project, name)).ToList();
            SpecificRedo();
        }

        protected override void SpecificUndo()
        {
            transition.SetTriggers(oldTriggers);
        }

        protected override void SpecificRedo()
        {
            transition.SetTriggers(newTriggers);
        }
    }
}
