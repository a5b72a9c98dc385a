using System.Linq;
using ElleRen.Core.Commands.ProjectTreeChanging;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Brainstorming;

namespace ElleRen.Core.Commands
{
    /// <summary>
    /// Keeps a brainstorming session in a folder; undo takes it out again.
    /// </summary>
    public class AddBrainstormingSessionCommand : FolderListCommand<BrainstormingSession>
    {
        public AddBrainstormingSessionCommand(Folder folder, BrainstormingSession session)
            : this(session, folder, true)
        {
        }

        protected AddBrainstormingSessionCommand(BrainstormingSession session, Folder folder, bool adding)
            : base(session, folder, adding, x => x.BrainstormingSessions)
        {
        }

        protected override void SetParent(BrainstormingSession item, Folder folder)
        {
            item.ParentFolder = folder;
        }
    }

    /// <summary>
    /// Takes a brainstorming session out of the folder that holds it; undo puts it back.
    /// </summary>
    public class DeleteBrainstormingSessionCommand : AddBrainstormingSessionCommand
    {
        public DeleteBrainstormingSessionCommand(BrainstormingSession session)
            : base(session, session.ParentFolder ?? session.Project?.GetAllFolders().FirstOrDefault(x => x.BrainstormingSessions.Contains(session)), false)
        {
        }
    }
}
