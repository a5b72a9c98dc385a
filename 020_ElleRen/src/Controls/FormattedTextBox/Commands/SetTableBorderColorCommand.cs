/*
 * Changes the border color of one table, with undo and redo done by swapping whole style objects.
 * Execute keeps the table's current style, assigns a new TableStyle built from it, and makes sure
 * it has at least a 1-wide black border. It then recolors every border that is set. The resulting
 * style is saved, so Undo and Redo only reassign oldTableStyle or newTableStyle.
 */
using System.Drawing;
using GarreTix.Common.Commands;
using GarreTix.Common.TextRendering;
using GarreTix.Common.TextRendering.Objects;

namespace GarreTix.Controls.FormattedTextBox.Commands
{
    public class SetTableBorderColorCommand : Command, ITextEditorCommand, INonProjectCommand
    {
        Color newColor;
        /// <summary>
        /// Style in place before Execute, possibly null. Undo assigns it back as it is.
        /// </summary>
        TableStyle oldTableStyle;
        TableStyle newTableStyle;
        TableObject table;

        /// <summary>
        /// Casts back the FormattedText passed to the base constructor as Parameter.
        /// </summary>
        FormattedText Target
        {
            get
            {
                return (FormattedText)Parameter;
            }
        }

        public SetTableBorderColorCommand(FormattedText text, TableObject table, Color color)
            : base(text)
        {
            this.table = table;
            this.newColor = color;
        }

        public override Command Execute()
        {
            // Saved before TableStyle is replaced below, so Undo gets back the earlier object.
            oldTableStyle = table.TableStyle;
            if (table.TableStyle == null)
            {
                table.TableStyle = new TableStyle();
            }
            else
            {
                // A new TableStyle is built from the current one and assigned, so the table now
                // refers to a different object than oldTableStyle.
                table.TableStyle = new TableStyle(table.TableStyle);
            }

            if (table.TableStyle.Borders == null)
            {
                // A table with no borders defined gets a default border of width 1 in black before
                // it is recolored, so the new color has something to apply to.
                table.TableStyle.Borders = new BordersDefinition(new BorderDefinition(1, Color.Black));
            }

            if (table.TableStyle.Borders.IsEmpty())
            {
                // An empty borders definition gets the same default overall border, so at least
                // the Border line receives the new color.
                table.TableStyle.Borders.Border = new BorderDefinition(1, Color.Black);
            }

            SetColor(table.TableStyle.Borders, newColor);

            // Kept so Redo can assign the finished style without building it again.
            newTableStyle = table.TableStyle;

            return this;
        }

        /// <summary>
        /// Replaces each non-null side and the overall Border with CreateNew(newColor), leaving
        /// sides that are null untouched. For example, with only Border set, only that one entry
        /// changes.
        /// </summary>
        private void SetColor(BordersDefinition borders, Color newColor)
        {
            if (borders.LeftBorder != null)
            {
                borders.LeftBorder = borders.LeftBorder.CreateNew(newColor);
            }
            if (borders.RightBorder != null)
            {
                borders.RightBorder = borders.RightBorder.CreateNew(newColor);
            }
            if (borders.TopBorder != null)
            {
                borders.TopBorder = borders.TopBorder.CreateNew(newColor);
            }
            if (borders.BottomBorder != null)
            {
                borders.BottomBorder = borders.BottomBorder.CreateNew(newColor);
            }

            if (borders.Border != null)
            {
                borders.Border = borders.Border.CreateNew(newColor);
            }
        }

        public override void Undo()
        {
            this.table.TableStyle = oldTableStyle;
        }

        public override void Redo()
        {
            this.table.TableStyle = newTableStyle;
        }
    }
}
