using GarreTix.Common.Commands;
using GarreTix.Common.Drawing;
using GarreTix.Common.TextRendering.Objects;

namespace GarreTix.Controls.FormattedTextBox.Commands
{
    /// <summary>
    /// Sets the padding that the table's cells take from its style, lays the cells out again and
    /// puts the previous padding back on Undo.
    /// </summary>
    public class SetTableDefaultCellPaddingCommand : Command, ITextEditorCommand, INonProjectCommand
    {
        private readonly ObjectPadding newPadding;
        private ObjectPadding oldPadding;

        private TableObject Table { get { return (TableObject)Parameter; } }

        public SetTableDefaultCellPaddingCommand(TableObject table, ObjectPadding padding)
            : base(table)
        {
            newPadding = padding;
        }

        public override Command Execute()
        {
            if (Table.TableStyle == null)
                Table.TableStyle = new TableStyle();
            oldPadding = Table.TableStyle.Padding;
            SetPadding(newPadding);
            return this;
        }

        public override void Undo()
        {
            SetPadding(oldPadding);
        }

        public override void Redo()
        {
            SetPadding(newPadding);
        }

        private void SetPadding(ObjectPadding padding)
        {
            Table.TableStyle.Padding = padding;
            Table.CalculateCellsLayout();
        }
    }
}
