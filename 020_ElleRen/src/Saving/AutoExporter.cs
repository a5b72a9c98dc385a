/*
 * Exports a project automatically according to the user settings. It resolves an output root from
 * the project file's folder and the configured path. It then writes diagram images through
 * BatchExporter and an XMI file through NewXmiExporter, each when its setting is on and each into
 * its own optional subfolder. All options are read from Settings.Default at the moment Export
 * runs.
 */
using ElleRen.Core;
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.Exporting.BatchExporter;
using ElleRen.Core.Exporting.Images;
using ElleRen.Core.Exporting.Xmi;
using ElleRen.Core.Projecting;
using ElleRen.Core.Xmi;
using ElleRen.PackageExplorerForms;
using ElleRen.Properties;
using System.Collections.Generic;
using System.Drawing.Imaging;
using System.IO;


namespace ElleRen.Saving
{
    /// <summary>
    /// Performs an automatic export according to the options defined in the settings.
    /// </summary>
    public class AutoExporter
    {
        // private fields
        private Project project;


        /// <summary>
        /// Creates a new AutoExporter object.
        /// </summary>
        /// <param name="project">the project that should be exported</param>
        public AutoExporter(Project project)
        {
            this.project = project;
        }
       

        /// <summary>
        /// Performs the export.
        /// </summary>
        public void Export()
        {
            string exportRootPath;

            // Relative export paths are resolved against this folder, not against the working
            // directory.
            string projectFolder = Path.GetDirectoryName(project.Filename);
            // Example: with the setting empty, the root is the project folder; with Export it is
            // the project folder combined with Export; a rooted path is used as it is.
            if (string.IsNullOrEmpty(Settings.Default.AutoExportPath))
            {
                exportRootPath = projectFolder;
            }
            else if (Path.IsPathRooted(Settings.Default.AutoExportPath))
            {
                exportRootPath = Settings.Default.AutoExportPath;
            }
            else
            {
                exportRootPath = Path.Combine(projectFolder, Settings.Default.AutoExportPath);
            }

            // Created up front so both exports start from an existing root.
            if (!Directory.Exists(exportRootPath))
            {
                Directory.CreateDirectory(exportRootPath);
            }

            // Images are exported before XMI; if the image export throws, the XMI export does not
            // run.
            if (Settings.Default.AutoExportImages)
            {
                ExportImages(exportRootPath);
            }
            if (Settings.Default.AutoExportXmi)
            {
                ExportXmi(exportRootPath);
            }
        }

        private void ExportXmi(string outputPath)
        {
            if (!string.IsNullOrEmpty(Settings.Default.AutoExportXmiFolder))
            {
                // An empty folder setting puts the XMI file directly in the export root.
                outputPath = Path.Combine(outputPath, Settings.Default.AutoExportXmiFolder);
            }
            if (!Directory.Exists(outputPath))
            {
                Directory.CreateDirectory(outputPath);
            }

            // The XMI file takes the project file's base name, so a project file named model with
            // any extension gives model.xmi.
            string fileName = Path.Combine(outputPath, Path.GetFileNameWithoutExtension(project.Filename) + ".xmi");
            XmiExporter exporter = new NewXmiExporter(project);
            exporter.ExportToFile(fileName);
        }

        private void ExportImages(string outputPath)
        {
            if (!string.IsNullOrEmpty(Settings.Default.AutoExportImageFolder))
            {
                outputPath = Path.Combine(outputPath, Settings.Default.AutoExportImageFolder);
            }

            // Erstelle den BatchExporter
            BatchExporter exporter = new BatchExporter
                                {
                                    Settings =
                                        {
                                            ExistingFileHandlingType = ExistingFileHandlingType.ChangeName,
                                            CreateSubdirectoriesForModels =
                                                Settings.Default.AutoExportCreateSubdirectoriesForModels,
                                            FormatType = Settings.Default.AutoExportImageFormat,
                                            NameStyle = Settings.Default.AutoExportNameStyle,
                                            UseCustomNames = Settings.Default.AutoExportUseCustomName,
                                            CustomNamePattern = Settings.Default.AutoExportCustomNamePattern
                                        }
                                };
            // Apart from ExistingFileHandlingType, which is fixed to ChangeName, every export
            // option comes from the AutoExport settings and is set before Export is called.
            exporter.Settings.TransparentBackground = Settings.Default.AutoExportTransparentBackground;
            exporter.Settings.BackgroundColor1 = Settings.Default.AutoExportBackgroundColor1;
            exporter.Settings.BackgroundColor2 = Settings.Default.AutoExportBackgroundColor2;
            exporter.Settings.ExportHiddenLayers = Settings.Default.AutoExportHiddenLayer;
            exporter.Settings.ExportOnlyActiveLayer = Settings.Default.AutoExportOnlyActiveLayer;
            exporter.Settings.SizeType = Settings.Default.AutoExportSizeType;
            exporter.Settings.BatchWidth = Settings.Default.AutoExportWidth;
            exporter.Settings.BatchHeight = Settings.Default.AutoExportHeight;

            // outputPath already includes the optional image subfolder from above.
            exporter.Settings.OutputPath = outputPath;

            // Erstelle die Liste der zu exportierenden Diagramme
            List<Diagram> images = project.GetAllDiagrams();

            // All diagrams returned by GetAllDiagrams are exported in one batch.
            exporter.Export(images);
        }
    }
}
