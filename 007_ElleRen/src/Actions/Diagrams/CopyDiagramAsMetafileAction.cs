/*
 * Copies the current diagram to the clipboard as a vector image. EmfDiagramExporter, called with
 * 96, produces a metafile with a transparent background and the user's saved relationship
 * rendering order. ClipboardMetafileHelper then places it on the clipboard using the main window's
 * handle.
 */
using ElleRen.Core.CommandProcessing;
using GarreTix.Common.Utils;
using ElleRen.Core.Exporting.Images;
using ElleRen.Core.Projecting;
using ElleRen.Properties;
using ElleRen.Utils;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace ElleRen.Actions.Diagrams
{
    /// <summary>
    /// Copies diagram image in vector format to the clipboard
    /// </summary>
    public class CopyDiagramAsMetafileAction : ApplicationAction
    {
        public CopyDiagramAsMetafileAction(CommandContext context)
            : base(context)
        { }

        protected override void PerformAction()
        {
            Diagram diagram = Context.Diagram;
            if (diagram != null)
            {
                // The clipboard is cleared first, so earlier content is not left beside the new
                // metafile.
                Clipboard.Clear();
                Image img = new EmfDiagramExporter(diagram, 96)
                {
                    Settings = 
                    {
                        RelationshipRenderingOrder=Settings.Default.RelationshipRenderingOrder,
                        TransparentBackground=true
                    }
                }.GetMetafile();
                // Both casts are direct: this throws if the main application form is not a Form or
                // the exported image is not a Metafile.
                ClipboardMetafileHelper.PutEnhMetafileOnClipboard(((Form)Context.Processor.MainApplicationForm).Handle, (Metafile)img);                
            }
        }
    }
}
