/*
 * Renders the current diagram to a bitmap with PngDiagramExporter and puts it on the clipboard.
 * The user's saved relationship rendering order is kept, and the background is opaque white.
 */
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.Exporting.Images;
using ElleRen.Core.Projecting;
using ElleRen.Properties;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace ElleRen.Actions.Diagrams
{
    /// <summary>
    /// Copies raster diagram image to the clipboard
    /// </summary>
    public class CopyDiagramAsBitmapAction : ApplicationAction
    {
        public CopyDiagramAsBitmapAction(CommandContext context)
            : base(context)
        { }

        protected override void PerformAction()
        {
            Diagram diagram = Context.Diagram;
            if (diagram != null)
            {
                // Transparency is off and both background colours are white, so the pasted image
                // has a solid white background.
                Image img = new PngDiagramExporter(diagram)
                {
                    Settings =
                    {
                        RelationshipRenderingOrder = Settings.Default.RelationshipRenderingOrder,
                        TransparentBackground = false,
                        BackgroundColor1 = Color.White,
                        BackgroundColor2 = Color.White
                    }
                }.GetBitmap();
                // Does nothing when there is no current diagram.
                Clipboard.SetImage(img);
            }
        }
    }
}
