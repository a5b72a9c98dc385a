using ElleRen.Core.Commands.BaseCommands;
using ElleRen.Core.Commands.CommandCategories;
using ElleRen.Core.DiagramItems.Fields;

namespace ElleRen.Core.Commands.FieldProcessing
{
    /// <summary>
    /// Undoable rename of a field (an attribute, an operation, an enumeration item ...); undo
    /// restores the name read at execute time.
    /// </summary>
    public class RenameFieldCommand : ChangeTrackedCommand, IRenamingCommand
    {
        private readonly BaseField field;
        private readonly string newName;
        private string savedName;

        public BaseField Field
        {
            get { return this.field; }
        }

        public RenameFieldCommand(BaseField field, string newName)
            : base(field)
        {
            this.field = field;
            this.newName = newName;
        }

        protected override void SpecificExecute()
        {
            savedName = field.Name;
            field.Name = newName;
        }

        protected override void SpecificUndo()
        {
            field.Name = savedName;
        }

        protected override void SpecificRedo()
        {
            field.Name = newName;
        }
    }
}
