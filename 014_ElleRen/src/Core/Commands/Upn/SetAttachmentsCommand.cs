/*
 * Replaces a UPN process's attachment list through the change-tracked command base. Execute
 * snapshots the current list and then runs redo; redo and undo each clear the process's list and
 * refill it from one of two private lists.
 */
using System.Collections.Generic;
using ElleRen.Core.DiagramItems.Upn;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Commands.Upn
{
    /// <summary>
    /// Replaces the attachments of a UPN process with the edited list, in its order; undo gives
    /// back the former list.
    /// </summary>
    public class SetAttachmentsCommand : BaseCommands.ChangeTrackedCommand
    {
        private readonly UpnProcess process;
        private readonly List<ResourceItem> attachments;
        private List<ResourceItem> oldAttachments;

        public SetAttachmentsCommand(UpnProcess process, List<ResourceItem> attachments)
            : base(process)
        {
            this.process = process;
            // The caller's list is copied, so later edits to it do not change what redo writes
            // back.
            this.attachments = new List<ResourceItem>(attachments);
        }

        protected override void SpecificExecute()
        {
            // The snapshot is taken before redo, so undo restores the former members in their
            // former order.
            oldAttachments = new List<ResourceItem>(process.Attachments);
            SpecificRedo();
        }

        protected override void SpecificUndo()
        {
            process.Attachments.Clear();
            process.Attachments.AddRange(oldAttachments);
        }

        protected override void SpecificRedo()
        {
            process.Attachments.Clear();
            process.Attachments.AddRange(attachments);
        }
    }
}
