/*
 * Shows an element's comments in a CommentPanel above an Add button. The panel gets a copy of the
 * comments. Each added comment immediately runs SaveComments, which builds new cooperation data
 * (the old participants plus all listed comments) and executes it as a command on the element's
 * project. KeepOpen holds the form open while the comment dialog is showing.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ElleRen.Cooperation.ItemProperties;
using ElleRen.Core.Commands.PropertiesCommands;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Cooperation;

namespace ElleRen.DiagramControl
{
    /// <summary>
    /// The comments on an element, opened from its comments icon; a comment added here is given
    /// to the element at once through an undoable command (its participants stay).
    /// </summary>
    public class CommentsForm : InfoIconForm
    {
        private readonly IModelElement element;
        private readonly CommentPanel commentPanel = new CommentPanel { Dock = DockStyle.Fill };
        private readonly Button addButton = new Button { Text = "%%Buttons.Add", Dock = DockStyle.Bottom };

        public CommentsForm(IModelElement element, MainForm mainForm)
            : base(mainForm)
        {
            this.element = element;
            Text = element.Name;
            commentPanel.Item = element;
            // A copy, so the element's data changes only through the command in SaveComments.
            commentPanel.Comments = new List<Comment>(element.CooperationData?.Comments ?? Enumerable.Empty<Comment>());
            // Every single addition is saved straight away; there is no separate save step.
            commentPanel.CommentAdded += (s, e) => SaveComments();
            addButton.Click += (s, e) => commentPanel.AddNewComment();
            Controls.Add(commentPanel);
            Controls.Add(addButton);
        }

        /// <summary>
        /// True only while the panel's comment dialog is open.
        /// </summary>
        protected override bool KeepOpen => commentPanel.IsDialogShown;

        protected override Size GetContentSize()
        {
            // Asks for room for every comment, or one row when there are none, plus the button's
            // height.
            return new Size(ClientSize.Width, commentPanel.GetRecommendedSize().Height + addButton.Height);
        }

        public void ScrollToEnd()
        {
            commentPanel.ScrollToEnd();
        }

        private void SaveComments()
        {
            // The whole set is replaced: the existing participants are kept, and the comments come
            // from the panel's list, which includes the new one.
            var data = new CooperationData();
            if (element.CooperationData != null)
                data.Participants.AddRange(element.CooperationData.Participants);
            data.Comments.AddRange(commentPanel.Comments);
            element.Project.Execute(new SetCooperationDataCommand(element, data));
        }
    }
}
