using ElleRen.Core.Commands.Glossary;
using ElleRen.Core.Projecting;
using ProjectGlossary = ElleRen.Core.Projecting.Glossary.Glossary;

namespace ElleRen.Core.Commands.ProjectTreeChanging
{
    /// <summary>
    /// Adds a glossary to a folder; with no folder it becomes the project's own glossary. Undo
    /// takes it out again (giving back the project's former glossary).
    /// </summary>
    public class AddGlossaryCommand : FolderListCommand<ProjectGlossary>, IGlossaryCommand
    {
        private ProjectGlossary oldProjectGlossary;

        public AddGlossaryCommand(ProjectGlossary glossary, Folder folder)
            : base(glossary, folder, true, x => x.Glossaries)
        {
        }

        protected override void SetParent(ProjectGlossary item, Folder folder)
        {
            item.ParentFolder = folder;
        }

        public override Command Execute()
        {
            if (Folder != null)
                return base.Execute();
            oldProjectGlossary = Item.Project.Glossary;
            Redo();
            ProcessCallback(Item);
            return this;
        }

        public override void Undo()
        {
            if (Folder != null)
                base.Undo();
            else
                Item.Project.Glossary = oldProjectGlossary;
        }

        public override void Redo()
        {
            if (Folder != null)
                base.Redo();
            else
                Item.Project.Glossary = Item;
        }
    }
}
