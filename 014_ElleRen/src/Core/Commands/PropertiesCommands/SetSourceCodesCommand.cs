using GarreTix;
using ElleRen.Core.Commands.BaseCommands;
using ElleRen.Core.DiagramItems.Uml;
using ElleRen.Core.DiagramItems.Uml.Interfaces;
using System.Collections.Generic;

namespace ElleRen.Core.Commands.PropertiesCommands
{
    /// <summary>
    /// Undoable command that sets the source code bodies of a source code element.
    /// </summary>
    public class SetSourceCodesCommand : ChangeTrackedCommand
    {
        #region Fields
        private ISourceCodeElement sourceCodeElement;
        private Dictionary<string, string> oldSourceCodes;
        private Dictionary<string, string> newSourceCodes;
        #endregion

        #region Properties
        /// <summary>
        /// Gets the source code element.
        /// </summary>
        /// <value>The source code element.</value>
        public ISourceCodeElement SourceCodeElement => sourceCodeElement;
        #endregion

        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="SetSourceCodesCommand"/> class.
        /// </summary>
        /// <param name="sourceCodeElement">The source code element.</param>
        /// <param name="sourceCodes">The source codes.</param>
        public SetSourceCodesCommand(ISourceCodeElement sourceCodeElement, Dictionary<string, string> sourceCodes)
            : base(sourceCodeElement as ElleRen.Core.ChangeTracking.IChangeTrackable)
        {
            this.sourceCodeElement = sourceCodeElement;
            // The caller's dictionary is stored as is, so changing it after construction also
            // changes what execute and redo apply.
            newSourceCodes = sourceCodes;
        }
        #endregion

        #region Methods
        /// <summary>
        /// When overridden in a derived class, executes the specific command.
        /// </summary>
        protected override void SpecificExecute()
        {
            // The current bodies are copied into a new dictionary, so later changes to the
            // element's dictionary do not alter the state undo restores.
            oldSourceCodes = new Dictionary<string, string>(SourceCodeElement.SourceCodeBody);
            SourceCodeElement.SourceCodeBody = newSourceCodes;
        }

        /// <summary>
        /// Specifics the undo.
        /// </summary>
        protected override void SpecificUndo()
        {
            SourceCodeElement.SourceCodeBody = oldSourceCodes;
        }

        /// <summary>
        /// Specifics the redo.
        /// </summary>
        protected override void SpecificRedo()
        {
            // Redo reapplies the new bodies directly and does not capture the old bodies again.
            SourceCodeElement.SourceCodeBody = newSourceCodes;
        }
        #endregion
    }
}
