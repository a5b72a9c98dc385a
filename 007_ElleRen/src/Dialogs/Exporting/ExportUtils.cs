/*
 * Runs the interactive export of a diagram: a settings dialog, then a save-file dialog, then an
 * exporter that writes the file. ExportDiagram first checks whether the diagram's content lies
 * outside its bounds and may offer to move all elements to zero coordinates through a project
 * command. It then copies the chosen options into Settings.Default before exporting. GetFilterFor
 * and GetExtensionFor turn a format into a save-dialog filter and a default extension, and the
 * filter-index helpers translate between a 1-based filter index and the "description|pattern"
 * pairs of a filter string. ExportToPdf follows the same dialog sequence but hands the writing to
 * the core export utilities.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using GarreTix.Common.Commands;
using GarreTix.Localization;
using ElleRen.Configuration;
using ElleRen.Core;
using ElleRen.Core.Commands.Layout;
using ElleRen.Core.Exporting.BatchExporter;
using ElleRen.Core.Exporting.Images;
using ElleRen.Core.Exporting.Utils;
using ElleRen.Core.Projecting;
using ElleRen.Properties;

namespace ElleRen.Dialogs.Exporting
{
    using Settings = ElleRen.Properties.Settings;
    using FolderType = ElleRen.Configuration.FolderType;

    public static class ExportUtils
    {
        /// <summary>
        /// Shows the batch export dialog modally over ownerForm, and the using block disposes it
        /// whatever the dialog returns.
        /// </summary>
        public static void BatchExport(Project project, List<Diagram> openDiagrams, Form ownerForm)
        {
            using (var dialog = new BatchExportForm(project, openDiagrams))
            {
                dialog.Owner = ownerForm;
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                }
            }
        }

        public static void ExportDiagram(Diagram diagram, Form ownerForm)
        {
            var used = diagram.GetBounds();
            var usedBounds = diagram.GetUsedBounds();
            // Checking Size for null keeps the Type read from failing. Only AutoTight diagrams
            // whose used content starts at a negative X or Y force the fix.
            var forceFixBounds = diagram.Size != null && diagram.Size.Type == DiagramSizeType.AutoTight &&
                                 (usedBounds.X < 0 || usedBounds.Y < 0);
            // Nothing is asked when the diagram bounds already contain every used element and no
            // fix is forced.
            if (!(used.Contains(usedBounds)) || forceFixBounds)
            {
                // Because && binds tighter than ||, this reads (both dimensions strictly larger)
                // or forced. For example, bounds of 800x600 with content of 500x400 at X=-50 are
                // not contained but fit, so the move is offered. Content 900 wide can only get the
                // information message.
                if (used.Width > usedBounds.Width && used.Height > usedBounds.Height || forceFixBounds)
                {
                    var result =
                        Localizer.Instance.ShowLocalizedMessageBox(
                            "FixContentOutsideVisibleArea", 
                            MessageBoxButtons.YesNo, 
                            MessageBoxIcon.Asterisk);
                    if (result == DialogResult.Yes)
                    {
                        // ToList takes a snapshot of every element for the command, and running it
                        // through the project's Execute applies the move to the diagram.
                        var moveCommand = new MoveDiagramToZeroCoordinatesCommand(diagram.AllElements.ToList());
                        diagram.Project.Execute(moveCommand);
                    }
                }
                else
                {
                        // The content is larger than the visible area, so it is only reported and
                        // the export continues anyway.
                        Localizer.Instance.ShowLocalizedMessageBox(
                            "ContentOutsideVisibleArea", 
                            MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            // The form is created outside a using block, and the finally below disposes it on
            // every path, including when an exception is thrown.
            ImageExportSettingForm form = new ImageExportSettingForm(diagram, false);
            try
            {
                form.Owner = ownerForm;
                if (form.ShowDialog(ownerForm) == DialogResult.OK)
                {
                    using (SaveFileDialog dialog = new SaveFileDialog())
                    {
                        dialog.Title = "Export...";
                        dialog.AddExtension = true;
                        // The starting folder is chosen in this order: the settings' default
                        // output folder, then the last export path, then My Documents. ?? only
                        // skips null values, so an empty string is used as is.
                        dialog.InitialDirectory = form.Settings.DefaultOutputFolder ??
                                                  Settings.Default.ExportPath ??
                                                  Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
                        dialog.Filter = GetFilterFor(form.SelectedFormat);
                        // Suggests the diagram name plus the format's extension. For example,
                        // "Flow" exported as Png gives "Flow.png".
                        dialog.FileName = diagram.Name + "." + GetExtensionFor(form.SelectedFormat);
                        if (dialog.ShowDialog() == DialogResult.OK)
                        {
                            // The options are stored only after the user confirms a file name, so
                            // cancelling either dialog leaves the previous settings untouched.
                            Settings.Default.ExportPath = Path.GetDirectoryName(dialog.FileName);
                            Settings.Default.DiagramExportImageFormat = form.SelectedFormat.ToString();
                            Settings.Default.DiagramExportBackgroundColor1 = form.Settings.BackgroundColor1;
                            Settings.Default.DiagramExportBackgroundColor2 = form.Settings.BackgroundColor2;
                            Settings.Default.DiagramExportTransparentBackground = form.Settings.TransparentBackground;
                            Settings.Default.DiagramExportOpenDirectoryOnCompleted = form.Settings.OpenOutputDirectoryOnCompleted;
                            Settings.Default.DiagramExportMaintainAspectRatio = form.MaintainAspectRatio;
                            Settings.Default.DiagramExportHopsOnIntersections = form.Settings.HopsOnIntersections;
                            Settings.Default.DiagramExportHiddenLayers = form.Settings.ExportHiddenLayers;
                            Settings.Default.DiagramExportOnlyActiveLayer = form.Settings.ExportOnlyActiveLayer;
                            var file = new GarreTixPath(PathKind.FileName, dialog.FileName);
                            try
                            {
                                // When no exporter exists for the format, nothing is written and
                                // no message is shown.
                                var exporter = DiagramExporter.GetExporter(form.SelectedFormat, diagram);
                                if (exporter != null)
                                {
                                    // The folder is added to the recent list before exporting, so
                                    // it is recorded even if ExportToFile throws.
                                    FolderManager.Default.AddRecentFolder(GarreTixPath.GetDirectoryName(file),FolderType.ImageExport);
                                    exporter.Settings = form.Settings;
                                    exporter.ExportToFile(file);
                                    // The flag is read back from the exporter's settings, which
                                    // are the form's settings assigned just above.
                                    if (exporter.Settings.OpenOutputDirectoryOnCompleted)
                                    {
                                        AppCore.OpenFolderInSystemFileManager(GarreTixPath.GetDirectory(file));
                                    }
                                }
                            }
                            catch (SavingException e)
                            {
                                // Only a SavingException is caught and shown with its message,
                                // while any other exception passes to the caller.
                                Localizer.Instance.ShowLocalizedMessageBox("SavingError", e.Message,
                                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }   
                        }
                    }
                }
            }
            finally
            {
                form?.Dispose();
            }
        }

        /// <summary>
        /// Returns one "description|pattern" pair for a SaveFileDialog filter. HtmlPony and htmlmd
        /// share the HTML entry, and any unlisted format gets an empty string.
        /// </summary>
        public static string GetFilterFor(FormatType formatType)
        {
            switch (formatType)
            {
                case FormatType.Emf:
                    return "Enhanced Metafile (*.emf)|*.emf";
                case FormatType.Wmf:
                    return "Windows Metafile (*.wmf)|*.wmf";
                case FormatType.Png:
                    return "PNG (Portable Network Graphics) Image (*.png)|*.png";
                case FormatType.Svg:
                    return "Scalable Vector Graphics (*.svg)|*.svg";
                case FormatType.Jpeg:
                    return "JPEG Format (*.jpg)|*.jpg";
                case FormatType.Gif:
                    return "Compuserve GIF (Graphics Interchange Format) (*.gif)|*.gif";
                case FormatType.Bmp:
                    return "Windows Bitmap (*.bmp)|*.bmp";
                case FormatType.Tiff:
                    return "Tagged Image File Format (*.tiff)|*.tiff";
                case FormatType.Heif:
                    return "High Efficiency Image Format (*.heif)|*.heif";
                case FormatType.Webp:
                    return "WebP Image (*.webp)|*.webp";
                case FormatType.Pdf:
                    return "PDF Document (*.pdf)|*.pdf";
                case FormatType.HtmlPony:
                case FormatType.htmlmd:
                    return "Interactive HTML (*.html)|*.html";
                default:
                    return "";
            }
        }


        /// <summary>
        /// Returns a lowercase extension without its dot, with Jpeg mapping to "jpg". Pdf and any
        /// unlisted format fall to the empty default.
        /// </summary>
        public static string GetExtensionFor(FormatType formatType)
        {
            switch (formatType)
            {
                case FormatType.Emf:
                    return "emf";
                case FormatType.Wmf:
                    return "wmf";
                case FormatType.Png:
                    return "png";
                case FormatType.Svg:
                    return "svg";
                case FormatType.Jpeg:
                    return "jpg";
                case FormatType.Gif:
                    return "gif";
                case FormatType.Bmp:
                    return "bmp";
                case FormatType.Tiff:
                    return "tiff";
                case FormatType.Heif:
                    return "heif";
                case FormatType.Webp:
                    return "webp";
                case FormatType.HtmlPony:
                case FormatType.htmlmd:
                    return "html";
                default:
                    return "";
            }
        }
        
        /// <summary>
        /// Splitting on '|' puts the patterns at odd positions, and the formula converts the
        /// pattern's list position to a 1-based filter index. For "PNG|*.png|JPEG|*.jpg" and "jpg",
        /// the pattern is at position 3, so the result is (3-1)/2+1 = 2. A missing pattern gives
        /// -1, which becomes 0 and is raised to 1. The match is exact and case-sensitive.
        /// </summary>
        public static int GetFilterIndexByExtension(string filter, string extension)
        {
            string searching = "*." + extension;
            List<string> filters = filter.Split(new[]{'|'}).ToList();
            int index = filters.IndexOf(searching);
            int returning = (index - 1) / 2 + 1;
            return returning < 1 ? 1 : returning;
        }

        /// <summary>
        /// Does the reverse mapping: filter index 2 gives list position 3, "*.jpg", and removing
        /// the leading "*." leaves "jpg". An index outside the list returns an empty string.
        /// </summary>
        private static string GetFilterExtension(string filter, int filterIndex)
        {
            List<string> filters = filter.Split('|').ToList();
            int index = filterIndex*2 - 1;
            return index >= 0 && index < filters.Count ? filters[index].Remove(0,2) : "";
        }

        public static void ExportToPdf(Diagram diagram, Form ownerForm)
        {
            // The true argument opens the settings form in the mode used for PDF, and the using
            // block disposes it.
            using (ImageExportSettingForm form = new ImageExportSettingForm(diagram, true))
            {
                form.Owner = ownerForm;
                if (form.ShowDialog() == DialogResult.OK)
                {
                    using (SaveFileDialog dialog = new SaveFileDialog())
                    {
                        dialog.Title = "Export to PDF...";
                        dialog.AddExtension = true;
                        dialog.InitialDirectory = form.Settings.DefaultOutputFolder ??
                                                  Settings.Default.ExportPath ??
                                                  Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
                        // With a single filter, the dialog's FilterIndex can only be 1.
                        dialog.Filter = "PDF document (*.pdf)|*.pdf";
                        dialog.FileName = diagram.Name + ".pdf";
                        if (dialog.ShowDialog() == DialogResult.OK)
                        {
                            Settings.Default.ExportPath = Path.GetDirectoryName(dialog.FileName);
                            var file = new GarreTixPath(PathKind.FileName, dialog.FileName);
                            // The full name is needed because this class is also called
                            // ExportUtils, so the plain name would resolve to this class.
                            if (dialog.FilterIndex == 1) //pdf
                            {
                                ElleRen.Core.Exporting.Utils.ExportUtils.ExportToPdf(file, form.Settings, diagram);
                            }

                            // Unlike ExportDiagram, only ExportPath is stored here, and there is
                            // no catch, so a failing PDF export passes its exception to the caller
                            // before the folder is opened.
                            if (form.Settings.OpenOutputDirectoryOnCompleted)
                            {
                                AppCore.OpenFolderInSystemFileManager(GarreTixPath.GetDirectory(file));
                            }
                        }
                    }
                }
            }
        }
    }
}
