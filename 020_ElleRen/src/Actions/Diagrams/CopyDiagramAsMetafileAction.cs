/*
 * Puts the current diagram on the clipboard as an enhanced metafile with a transparent background.
 * The clipboard is cleared first. The metafile is placed through a helper that takes the main
 * window's handle, with relation layering following the user setting.
 */
using System.Drawing.Imaging;
using System.Windows.Forms;
using ElleRen.Core.Exporting.Images;
using ElleRen.Core.Projecting;
using GarreTix.Common.Utils;
using ElleRen.Core.CommandProcessing;
using ElleRen.Properties;

namespace ElleRen.Actions.Diagrams
{
    public class CopyDiagramAsMetafileAction : ApplicationAction
    {
        public CopyDiagramAsMetafileAction(CommandContext context) : base(context)
        {
        }

        protected override void PerformAction()
        {
            Diagram diagram = Context.Diagram;
            if (diagram != null)
            {
                Clipboard.Clear();
                var exporter = new EmfDiagramExporter(diagram);
                exporter.Settings.RelationsAlwaysOnTop = Settings.Default.RelationsAlwaysOnTop;
                exporter.Settings.TransparentBackground = true;
                Metafile metafile = exporter.GetMetafile();
                // The window handle is passed because the native clipboard functions need an owner
                // window.
                ClipboardMetafileHelper.PutEnhMetafileOnClipboard(Context.Processor.MainApplicationForm.Handle,
                                                                  metafile);
            }
        }
    }
}
