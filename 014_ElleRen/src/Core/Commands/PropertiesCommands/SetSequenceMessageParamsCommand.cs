using System.Collections.Generic;
using ElleRen.Core;
using ElleRen.Core.Commands.BaseCommands;
using ElleRen.Core.DiagramItems.Uml;

namespace ElleRen.Core.Commands.PropertiesCommands
{
    /// <summary>
    /// This command controls the undo and redo when the parameter values
    /// of a sequence action(message) are changed
    /// </summary>
    public class SetSequenceMessageParamsCommand : ChangeTrackedCommand
    {
        private UmlSequenceAction sequenceAction;
        private Dictionary<string, string> oldParameters;
        private Dictionary<string, string> newParameters;

        #region Properties

        /// <summary>
        /// Gets the sequence action.
        /// </summary>
        /// <value>The sequence action.</value>
        private UmlSequenceAction SequenceAction
        {
            get { return sequenceAction; }
        }

        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="SetSequenceMessageParamsCommand"/> class.
        /// </summary>
        /// <param name="sequenceAction">The sequence action.</param>
        /// <param name="parameters">The parameters.</param>
        public SetSequenceMessageParamsCommand(UmlSequenceAction sequenceAction, Dictionary<string, string> parameters)
            : base(sequenceAction)
        {
            this.sequenceAction = sequenceAction;
            // The caller's dictionary is stored without a copy, so changing it after construction
            // changes what execute applies.
            newParameters = parameters;
        }

        /// <summary>
        /// When overridden in a derived class, executes the specific command.
        /// </summary>
        protected override void SpecificExecute()
        {
            // The existing dictionary is saved by reference rather than copied, so undo can only
            // restore its contents if nothing modifies it in the meantime.
            oldParameters = SequenceAction.ParameterValues;
            SequenceAction.ParameterValues = newParameters;
        }

        /// <summary>
        /// Specifics the undo.
        /// </summary>
        protected override void SpecificUndo()
        {
            SequenceAction.ParameterValues = oldParameters;
        }

        /// <summary>
        /// Specifics the redo.
        /// </summary>
        protected override void SpecificRedo()
        {
            // Redo re-runs execute, which captures the current dictionary again before assigning
            // the new one.
            SpecificExecute();
        }


    }
}
