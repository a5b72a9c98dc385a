/*
 * Inserts a table into the text editor and starts editing its first cell. The dimensions come from
 * the constructor, or from a dialog when the stored size is empty. Each column is given 80 units
 * and each row 30 before the editor converts the rectangle to millimetres.
 */
using System.Drawing;
using GarreTix.Common.TextRendering.Objects;
using ElleRen.Core.CommandProcessing;

namespace ElleRen.Actions.Format;

public class InsertTableAction : ApplicationAction
{
	private Size size;

	public InsertTableAction(CommandContext context, Size size)
		: base(context)
	{
		this.size = size;
	}

	protected override void PerformAction()
	{
		// An empty size means the table size is asked for in a dialog. Cancelling that dialog
		// inserts nothing.
		if (size.IsEmpty)
		{
			using NewTableForm newTableForm = new NewTableForm();
			if (newTableForm.ShowDialog(base.Context.TextEditor.ParentForm) == DialogResult.OK)
			{
				Size tableSize = newTableForm.TableSize;
				// This local size is the millimetre size and hides the field inside this branch. A
				// 3 by 2 table starts from a 240 by 60 rectangle.
				SizeF size = base.Context.TextEditor.AdjustSizeForInlineObjectToMM(new RectangleF(0f, 0f, tableSize.Width * 80, tableSize.Height * 30)).Size;
				TableObject tableObject = new TableObject(tableSize.Width, tableSize.Height, size);
				base.Context.TextEditor.InsertObject(tableObject);
				// The nested editor starts editing cell 0,0 of the newly inserted table.
				base.Context.TextEditor.ProcessNestedEditorAction(tableObject.GetEditActionForCell(base.Context.TextEditor.Renderer.Rendering, 0, 0));
			}
		}
		else
		{
			SizeF size2 = base.Context.TextEditor.AdjustSizeForInlineObjectToMM(new RectangleF(0f, 0f, size.Width * 80, size.Height * 30)).Size;
			TableObject tableObject2 = new TableObject(size.Width, size.Height, size2);
			base.Context.TextEditor.InsertObject(tableObject2);
			base.Context.TextEditor.ProcessNestedEditorAction(tableObject2.GetEditActionForCell(base.Context.TextEditor.Renderer.Rendering, 0, 0));
		}
	}
}
