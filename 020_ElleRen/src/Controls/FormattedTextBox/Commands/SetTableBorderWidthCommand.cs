/*
 * Undoable change of the border width of a table object in a formatted text. Execute keeps the
 * table's current style and gives the table a new one, either a fresh default or one built from
 * the existing style. It makes sure the new style has borders, falling back to a 1.0 black border,
 * and replaces every present border with one of the requested width. Undo and Redo switch the
 * table between the kept old style and the resulting new style without rebuilding anything.
 */
using GarreTix.Common.Commands;
using GarreTix.Common.TextRendering;
using System.Drawing;
using GarreTix.Common.TextRendering.Objects;

namespace GarreTix.Controls.FormattedTextBox.Commands
{
    public class SetTableBorderWidthCommand : Command, ITextEditorCommand, INonProjectCommand
    {
        #region Fields

        
        private float newWidth;
        private TableStyle oldTableStyle;
        private TableStyle newTableStyle;
        private TableObject table;
		
		#endregion
		
		private FormattedText Target { get { return (FormattedText)Parameter; } }

		public SetTableBorderWidthCommand(FormattedText text, TableObject table, float borderWidth)
            : base(text)
        {
            this.table = table;
            this.newWidth = borderWidth;
        }

        #region Overrides of Command

        public override Command Execute()
        {
            // This may be null, in which case Undo gives the table back no style.
            oldTableStyle = table.TableStyle;

            if(table.TableStyle == null)
            {
                table.TableStyle = new TableStyle();
            }
            else
            {
                table.TableStyle = new TableStyle(table.TableStyle);
            }

            // A style without borders gets a 1.0 black border definition so that SetWidth has a
            // border to resize.
            if(table.TableStyle.Borders == null)
            {
                table.TableStyle.Borders = new BordersDefinition(new BorderDefinition(1.0f, Color.Black));
            }

            // Borders that exist but are empty get one general 1.0 black border for the same
            // reason.
            if(table.TableStyle.Borders.IsEmpty())
            {
                table.TableStyle.Borders.Border = new BorderDefinition(1.0f, Color.Black);
            }

            SetWidth(table.TableStyle.Borders, newWidth);
            // The finished style is stored so Redo can reassign it directly.
            newTableStyle = table.TableStyle;

            return this;
        }

        /// <summary>
        /// Each border that is set is replaced by CreateNew with the new width; null sides stay
        /// null, so no side gains a border here.
        /// </summary>
        private void SetWidth(BordersDefinition borders, float newWidth)
        {
            if(borders.LeftBorder != null)
            {
                borders.LeftBorder = borders.LeftBorder.CreateNew(newWidth);
            }

            if(borders.RightBorder != null)
            {
                borders.RightBorder = borders.RightBorder.CreateNew(newWidth);
            }

            if(borders.TopBorder != null)
            {
                borders.TopBorder = borders.TopBorder.CreateNew(newWidth);
            }

            if(borders.BottomBorder != null)
            {
                borders.BottomBorder = borders.BottomBorder.CreateNew(newWidth);
            }
            // The general Border is resized along with the four sides.
            if(borders.Border != null)
            {
                borders.Border = borders.Border.CreateNew(newWidth);
            }
        }

        public override void Undo()
        {
            table.TableStyle = oldTableStyle;
        }
        public override void Redo()
        {
            table.TableStyle = newTableStyle;
        }

        #endregion


        #region Implementation of ILocalContextSpecific

        #endregion
    }
}
