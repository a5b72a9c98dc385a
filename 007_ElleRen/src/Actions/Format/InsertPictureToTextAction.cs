/*
 * Lets the user pick an image file and inserts it into the text editor as an inline image object,
 * with its millimetre size taken from the editor's conversion of the pixel size.
 */
using System.Drawing;
using GarreTix.Common.Drawing;
using GarreTix.Common.TextRendering.Objects;
using ElleRen.Core.CommandProcessing;
using ElleRen.Utils;

namespace ElleRen.Actions.Format;

public class InsertPictureToTextAction : ApplicationAction
{
	public InsertPictureToTextAction(CommandContext context)
		: base(context)
	{
	}

	protected override void PerformAction()
	{
		Image image = DialogUtils.OpenImageDialog(base.Context.TextEditor.ParentForm);
		if (image != null)
		{
			RectangleF rectangleF = base.Context.TextEditor.AdjustSizeForInlineObjectToMM(new RectangleF(0f, 0f, image.Width, image.Height));
			// When the editor's conversion yields a zero size, the size comes from fitting the
			// image size into a 40 by 40 rectangle instead.
			if (rectangleF.Width == 0f && rectangleF.Height == 0f)
			{
				rectangleF = DrawingUtils.GetBoundsWithinBounds(image.Size, new RectangleF(0f, 0f, 40f, 40f));
			}
			base.Context.TextEditor.InsertObject(new ImageObject(image)
			{
				SizeInMM = new SizeF(rectangleF.Width, rectangleF.Height)
			});
		}
	}
}
