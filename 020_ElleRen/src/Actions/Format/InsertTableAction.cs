/*
 * Inserts a table object into the text editor and hands the editor the edit action for its first
 * cell. The table size comes from the constructor, or from a dialog when that size is empty, and
 * the requested extent is adjusted by the editor before the table is built.
 */
using System.Drawing;
using System.Windows.Forms;
using GarreTix.Common.TextRendering.Objects;
using GarreTix.Controls.FormattedTextBox.Dialogs;
using ElleRen.Core.CommandProcessing;

namespace ElleRen.Actions.Format
{
    /// <summary>
    /// Insert table.
    /// </summary>
    public class InsertTableAction : ApplicationAction
    {
        /// <summary>
        /// Size.IsEmpty is true only when both width and height are zero, so only a 0 by 0 size
        /// opens the dialog.
        /// </summary>
        private Size size;

        /// <summary>
        /// Constructor.
        /// </summary>
        public InsertTableAction(CommandContext context, Size size) : base(context)
        {
            this.size = size;
        }

        /// <summary>
        /// Perform action.
        /// </summary>
        protected override void PerformAction()
        {
            if (size.IsEmpty)
            {
                NewTableForm form = new NewTableForm();

                if (form.ShowDialog(Context.TextEditor.ParentForm) == DialogResult.OK)
                {
                    Size tableSize = form.TableSize;
                    // Each width unit adds 80 and each height unit 30 to the requested rectangle;
                    // a 3 by 4 size asks for 240 by 120 before AdjustSizeForInlineObject changes
                    // it.
                    SizeF size = Context.TextEditor.AdjustSizeForInlineObject(new RectangleF(0, 0, tableSize.Width * 80, tableSize.Height*30)).Size;
                    var tableObject = new TableObject(tableSize.Width, tableSize.Height, size);
                    Context.TextEditor.InsertObject(tableObject);
                    // The edit action for cell 0,0 is fetched from the editor's current rendering
                    // after the table has been inserted.
                    Context.TextEditor.ProcessNestedEditorAction(tableObject.GetEditActionForCell(Context.TextEditor.Renderer.Rendering, 0, 0));
                }
            }
            else
            {
                // The local SizeF called size hides the field, so the field is reached as
                // this.size.
                SizeF size = Context.TextEditor.AdjustSizeForInlineObject(new RectangleF(0, 0, this.size.Width * 80, this.size.Height * 30)).Size;
                var tableObject = new TableObject(this.size.Width, this.size.Height, size);
                Context.TextEditor.InsertObject(tableObject);
                Context.TextEditor.ProcessNestedEditorAction(tableObject.GetEditActionForCell(Context.TextEditor.Renderer.Rendering, 0, 0));
            }
        }
    }
}
