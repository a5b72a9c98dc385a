/*
 * Turns an activity's compensation flag on or off as an undoable command, through the shared
 * property-setting base.
 */
using ElleRen.Core.Commands.BaseCommands;
using ElleRen.Core.DiagramItems.Bpmn;

namespace ElleRen.Core.Commands.Bpmn
{
    /// <summary>
    /// Marks an activity as one for compensation, or not.
    /// </summary>
    public class SetActivityForCompensationCommand : SetPropertyCommand<IBpmnActivity, bool>
    {
        public SetActivityForCompensationCommand(IBpmnActivity activity, bool isForCompensation)
            : base(activity, isForCompensation)
        {
        }

        /// <summary>
        /// The getter runs once on execute to save the old flag; the setter serves execute, undo
        /// and redo.
        /// </summary>
        protected override bool Value
        {
            get { return Item.IsForCompensation; }
            set { Item.IsForCompensation = value; }
        }
    }
}
