/*
 * Edits an element's comments on the properties tab and turns the changes into one command on
 * save. The load methods give the control a copy of the element's comments, so nothing reaches the
 * element until the save command runs. Adding a comment sets WasChanged; without a change, the
 * save methods return null. A diagram element is handled through its model element, and the
 * overloads return false or null when it has none.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using GarreTix.Common.Commands;
using ElleRen.Core.Commands.PropertiesCommands;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Cooperation;
using ElleRen.Dialogs.Properties;

namespace ElleRen.Cooperation.ItemProperties
{
    /// <summary>
    /// The comments tab of the properties dialog: the element's comments, to which the user adds;
    /// saving gives the element its comments through an undoable command.
    /// </summary>
    public class CooperationPropertiesPanel : PropertiesEditorPage
    {
        private readonly CommentControl commentControl = new CommentControl { Dock = DockStyle.Fill };

        public CooperationPropertiesPanel(IPropertiesDialog form, Project project)
            : base(form, project)
        {
            Controls.Add(commentControl);
            // Adding a comment is the only change this tab tracks.
            commentControl.CommentAdded += (s, e) => WasChanged = true;
        }

        protected override bool LoadElement(IConcreteDiagramElement item)
        {
            // Returns false when there is no item or it has no model element.
            return item?.ModelElement != null && LoadElement(item.ModelElement);
        }

        protected override bool LoadElement(IModelElement item)
        {
            commentControl.CommentedElement = item;
            // A copy, so comments added in the control stay out of the element's data until
            // saving.
            commentControl.Comments = new List<Comment>(item.CooperationData?.Comments ?? Enumerable.Empty<Comment>());
            return true;
        }

        public override Command GetSaveCommand(ref IConcreteDiagramElement item)
        {
            IModelElement modelElement = item?.ModelElement;
            // Without a model element there is nothing to save, so the result is null.
            return modelElement == null ? null : GetSaveCommand(ref modelElement);
        }

        /// <summary>The element's cooperation data with the comments listed; its participants stay.</summary>
        public override Command GetSaveCommand(ref IModelElement item)
        {
            // Returns null when nothing was added, as well as for a null item.
            if (!WasChanged || item == null)
                return null;
            // A fresh CooperationData copies the existing participants and takes every listed
            // comment.
            var data = new CooperationData();
            if (item.CooperationData != null)
                data.Participants.AddRange(item.CooperationData.Participants);
            data.Comments.AddRange(commentControl.Comments);
            return new SetCooperationDataCommand(item, data);
        }
    }
}
