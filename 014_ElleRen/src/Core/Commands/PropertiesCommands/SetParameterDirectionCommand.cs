/*
 * Changes the direction of a parameter and remembers the replaced direction for undo; redo
 * reapplies newDirection without re-reading the current value.
 */
using GarreTix;
using ElleRen.Core.Commands.BaseCommands;
using ElleRen.Core.DiagramItems.Uml;
using ElleRen.Core.DiagramItems.Fields;

namespace ElleRen.Core.Commands.PropertiesCommands
{
    public class SetParameterDirectionCommand : ChangeTrackedCommand
    {
        private IUmlParameter umlParameter;
        private ParameterDirectionType oldDirection;
        private ParameterDirectionType newDirection;

        public IUmlParameter UmlParameter
        {
            get { return umlParameter; }
        }

        public SetParameterDirectionCommand(IUmlParameter parameter, ParameterDirectionType direction)
            : base(parameter)
        {
            this.umlParameter = parameter;
            newDirection = direction;
        }

        protected override void SpecificExecute()
        {
            // Undo depends on this having run first; until then oldDirection holds its type's
            // default value.
            oldDirection = UmlParameter.Direction;

            UmlParameter.Direction = newDirection;
        }

        protected override void SpecificUndo()
        {
            UmlParameter.Direction = oldDirection;
        }

        protected override void SpecificRedo()
        {
            // Skipping the re-read keeps oldDirection as captured by the first execute, so undo
            // after redo still returns the original direction.
            UmlParameter.Direction = newDirection;
        }
    }
}
