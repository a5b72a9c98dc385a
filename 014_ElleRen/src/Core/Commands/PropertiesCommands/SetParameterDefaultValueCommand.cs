/*
 * Sets the default value string of an operation parameter, saving the earlier string on execute so
 * undo can put it back. Redo writes the new value directly without re-reading the current one,
 * leaving oldDefaultValue as first captured.
 */
using ElleRen.Core.Commands.BaseCommands;
using ElleRen.Core.DiagramItems.Uml;
using ElleRen.Core;

namespace ElleRen.Core.Commands.PropertiesCommands
{
    /// <summary>
    /// This command manages the undo and redo when an operation parameter
    /// has its default value changed.
    /// </summary>
    public class SetParameterDefaultValueCommand : ChangeTrackedCommand
    {
        private IUmlParameter parameter;
        private string oldDefaultValue;
        private string newDefaultValue;

        public IUmlParameter Parameter
        {
            get { return parameter; }
        }

        public SetParameterDefaultValueCommand(IUmlParameter parameter, string defaultValue)
            : base(parameter)
        {
            this.parameter = parameter;
            newDefaultValue = defaultValue;
        }

        protected override void SpecificExecute()
        {
            // Reading the old value here rather than in the constructor means undo restores the
            // value in place at execute time.
            oldDefaultValue = Parameter.DefaultValue;
            Parameter.DefaultValue = newDefaultValue;
        }

        protected override void SpecificUndo()
        {
            Parameter.DefaultValue = oldDefaultValue;
        }

        protected override void SpecificRedo()
        {
            Parameter.DefaultValue = newDefaultValue;
        }
    }
}
