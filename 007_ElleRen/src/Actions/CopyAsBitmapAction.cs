using System.Windows.Forms;
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.Projecting;
using ElleRen.Core.Utils;
using ElleRen.Properties;
using ElleRen.Utils;

namespace ElleRen.Actions
{
    /// <summary>
    /// Defines a <see cref="ApplicationAction"/> for copying diagram elements to the system clipboard as a bitmap.
    /// </summary>
    public class CopyAsBitmapAction : ApplicationAction
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CopyAsBitmapAction"/> class.
        /// </summary>
        /// <param name="context">The command context.</param>
        public CopyAsBitmapAction(CommandContext context) : base(context) { }
        
        /// <summary>
        /// Called when this <see cref="ApplicationAction"/> is executed.
        /// </summary>
        protected override void PerformAction()
        {
            // The cast assumes the main application form is a WinForms Form. The window handle is
            // passed to the clipboard code as its owner.
            System.IntPtr windowHandle = ((Form)Context.Processor.MainApplicationForm).Handle;

            var selectedElements = Context.GetSelectedElements();
            if (selectedElements != null && selectedElements.Count > 0)
            {
                // The flags pick the bitmap format only. The image size setting is converted to
                // float, and the relationship order setting decides the order in which
                // relationships are drawn.
                ClipboardHelper.Copy(selectedElements, false, true, false, false, windowHandle, Settings.Default.RelationshipRenderingOrder, (float)Settings.Default.ClipboardExportedImageSize);
            }
        }
    }
}
