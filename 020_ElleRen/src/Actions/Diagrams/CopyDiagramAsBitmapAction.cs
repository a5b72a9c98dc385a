/*
 * Renders the current diagram to a bitmap with the PNG exporter and puts it on the clipboard.
 * Relation layering follows the user setting. The background is opaque white because transparency
 * is off and both background colors are white.
 */
using System.Windows.Forms;
using ElleRen.Core.Exporting.Images;
using ElleRen.Core.Projecting;
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.Exporting.Images;

namespace ElleRen.Actions.Diagrams
{
    public class CopyDiagramAsBitmapAction : ApplicationAction
    {
        public CopyDiagramAsBitmapAction(CommandContext context) : base(context)
        {
        }

        protected override void PerformAction()
        {
            Diagram diagram = Context.Diagram;
            if (diagram != null)
            {
                var exporter = new PngDiagramExporter(diagram);
                exporter.Settings.RelationsAlwaysOnTop = Properties.Settings.Default.RelationsAlwaysOnTop;
				exporter.Settings.TransparentBackground = false;
				exporter.Settings.BackgroundColor1 = System.Drawing.Color.White;
				exporter.Settings.BackgroundColor2 = System.Drawing.Color.White;
                // GetBitmap is called after every setting is assigned, so all of them apply to
                // this image.
                Clipboard.SetImage(exporter.GetBitmap());
            }
        }
    }
}
