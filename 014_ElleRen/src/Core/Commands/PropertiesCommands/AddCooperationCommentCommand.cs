/*
 * Adds a comment to a model element's cooperation data through ChangeTrackedCommand's Specific
 * hooks. The one comment built in the constructor is added and removed on each redo and undo. Any
 * cooperation data made for it is kept in createdData, so undo can drop that data and redo can
 * reattach it.
 */
using ElleRen.Core.Commands.BaseCommands;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Cooperation;
using ElleRen.Core.Projecting.Management;
using GarreTix.Common.TextRendering;

namespace ElleRen.Core.Commands.PropertiesCommands
{
    /// <summary>
    /// Adds a comment of a person to the discussion of a model element (its cooperation data, made
    /// when it has none); undo takes the comment away again.
    /// </summary>
    public class AddCooperationCommentCommand : ChangeTrackedCommand
    {
        private readonly IModelElement element;
        private readonly Comment comment;
        private CooperationData createdData;

        public Comment Comment
        {
            get { return comment; }
        }

        public AddCooperationCommentCommand(IModelElement element, Person author, FormattedText text)
            : base(element)
        {
            this.element = element;
            // A null text becomes an empty FormattedText.
            comment = new Comment { Author = author, Text = text ?? new FormattedText() };
        }

        protected override void SpecificExecute()
        {
            if (element.CooperationData == null)
                createdData = element.CooperationData = new CooperationData();
            element.CooperationData.Comments.Add(comment);
        }

        protected override void SpecificUndo()
        {
            element.CooperationData?.Comments.Remove(comment);
            // The data is cleared only if it is still the one this command created, so data set by
            // someone else in between is left in place.
            if (createdData != null && element.CooperationData == createdData)
                element.CooperationData = null;
        }

        protected override void SpecificRedo()
        {
            if (createdData != null && element.CooperationData == null)
                element.CooperationData = createdData;
            element.CooperationData.Comments.Add(comment);
        }
    }
}
