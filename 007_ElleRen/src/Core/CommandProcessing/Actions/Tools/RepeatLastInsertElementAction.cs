/*
 * Repeats an insert by reusing the tool most recently recorded by InsertElementAction instead of
 * the clicked toolbar button.
 */
using GarreTix.Controls.ExpanderToolbar;
using ElleRen.Core.Diagramming.Tools;
using ElleRen.Core.Diagramming.Tools.Base;
using ElleRen.Core.Diagramming.Tools.Uml;

namespace ElleRen.Core.CommandProcessing.Actions.Tools
{
    public class RepeatLastInsertElementAction : InsertElementAction
    {

        public RepeatLastInsertElementAction(CommandContext context) : base(context)
        {

        }

        /// <summary>
        /// Returns null before any insert has happened, so BuildCommand yields no command.
        /// </summary>
        protected override ToolDefinition GetChosenTool()
        {
            return Context.Processor.LastUsedToolForInsert;
        }
    }
}
