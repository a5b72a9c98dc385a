using System.Drawing;
using GarreTix.Common.TextRendering.Objects;
using GarreTix.Localization;
using ElleRen.Core.CommandProcessing;
using ElleRen.Utils;

namespace ElleRen.Actions.Format
{
    /// <summary>
    /// Insert a picture into a box.
    /// </summary>
    public class InsertPictureToTextAction : ApplicationAction
    {
        private Size size;

        /// <summary>
        /// Constructor.
        /// </summary>
        public InsertPictureToTextAction(CommandContext context) : base(context)
        {
        }

        /// <summary>
        /// Perform action.
        /// </summary>
        protected override void PerformAction()
        {
            // Load an image.
            Image image = DialogUtils.OpenImageDialog(Context.TextEditor.ParentForm);

            // A null image means the dialog was cancelled or nothing loaded, and nothing is
            // inserted.
            if (image != null)
            {
                // Inserted objects require a size.
                var boundingRect = Context.TextEditor.AdjustSizeForInlineObject(new RectangleF(0, 0, image.Width, image.Height));
                // The editor may shrink the picture's natural pixel size to fit; the adjusted size
                // is what gets stored.
                Context.TextEditor.InsertObject(new ImageObject(image) { Size = new SizeF(boundingRect.Width, boundingRect.Height)});
            }
        }
    }
}
