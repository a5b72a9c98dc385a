/*
 * Replaces the whole keyed source code dictionary of a UmlClass as one undoable step. Execute
 * snapshots the current dictionary and then assigns the caller's dictionary. Undo assigns the
 * snapshot back, and redo assigns the caller's dictionary again.
 */
using System.Collections.Generic;
using ElleRen.Core.Commands.BaseCommands;
using ElleRen.Core.DiagramItems.Uml;
using ElleRen.Core.Diagrams;
using GarreTix.Common;

namespace ElleRen.Core.Commands.PropertiesCommands
{
    public class SetClassSourceCodesCommand : ChangeTrackedCommand
    {
        #region Members

        private UmlClass umlClass;

        private Dictionary<string, string> oldSourceCodes;
        /// <summary>
        /// Held by reference, so the same dictionary object passed to the constructor is what
        /// execute and redo assign.
        /// </summary>
        private Dictionary<string, string> newSourceCodes;

        #endregion

        #region Properties

        public UmlClass UmlClass => umlClass;

        #endregion

        #region Construction and Destruction

        public SetClassSourceCodesCommand(UmlClass umlClass, Dictionary<string, string> sourceCodes) : base(umlClass)
        {
            this.umlClass = umlClass;
            newSourceCodes = sourceCodes;
        }

        #endregion

        #region Overridden Methods

        protected override void SpecificExecute()
        {
            // The copy constructor gives an independent dictionary, so in-place edits to the
            // class's current dictionary after this point do not change what undo restores.
            oldSourceCodes = new Dictionary<string, string>(UmlClass.SourceCodeBody);
            UmlClass.SourceCodeBody = newSourceCodes;
        }

        protected override void SpecificUndo()
        {
            UmlClass.SourceCodeBody = oldSourceCodes;
        }

        protected override void SpecificRedo()
        {
            UmlClass.SourceCodeBody = newSourceCodes;
        }

        #endregion
    }
}
