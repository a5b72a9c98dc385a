namespace ElleRen.Saving
{
    using ElleRen.Core;
    using ElleRen.Core.Projecting;
    using ElleRen.Properties;

    /// <summary>
    /// Handles automatic exports.
    /// </summary>
    public class AutoExporter
    {
        /// <summary>
        /// Project to export.
        /// </summary>
        private Project project;

        /// <summary>
        /// Initializes a new instance of the <see cref="AutoExporter"/> class.
        /// </summary>
        /// <param name="project">Project to export.</param>
        public AutoExporter(Project project)
        {
            // Save the project.
            this.project = project;
        }

        /// <summary>
        /// Does the export process.
        /// </summary>
        public void Export()
        {
            // Get the output path.
            string projectName = System.IO.Path.GetFileNameWithoutExtension(project.Filename.Name);
            // Project must have been saved once; Filename is dereferenced without a check.
            Core.GarreTixPath projectDirectory = Core.GarreTixPath.GetDirectory(project.Filename);
            GarreTixPath outputPath;
            // Same rules as the backup path: empty means the project folder, rooted is used as is,
            // relative hangs off the project folder.
            if (string.IsNullOrEmpty(Settings.Default.AutoExportPath))
            {
                // Export into the same folder along with the file.
                outputPath = projectDirectory;
            }
            else if (System.IO.Path.IsPathRooted(Settings.Default.AutoExportPath))
            {
                // If this is a rooted path I should just ignore the rest of the teh path.
                outputPath = GarreTixPath.Parse(Settings.Default.AutoExportPath);
            }
            else
            {
                // Combine it with the directory.
                outputPath = Core.GarreTixPath.Combine(projectDirectory, Settings.Default.AutoExportPath);
            }

            // Make sure the folder exists.
            if (!ApplicationProfile.Default.FolderExists(outputPath))
            {
                // The base folder must exist before either exporter runs; subfolders are added per
                // exporter afterwards.
                ApplicationProfile.Default.CreateDirectory(outputPath);
            }

            // Call the exporters as necessary.
            if (Settings.Default.AutoExportImages)
            {
                // Images and XMI are independent; both, one or neither may run depending on
                // settings.
                this.ExportImages(outputPath);
            }

            if (Settings.Default.AutoExportXmi)
            {
                this.ExportXmi(outputPath);
            }
        }

        /// <summary>
        /// Export an XMI file.
        /// </summary>
        /// <param name="outputPath">Path to save to.</param>
        private void ExportXmi(Core.GarreTixPath outputPath)
        {
            // Check if there is a subfolder used.
            if (!string.IsNullOrEmpty(Settings.Default.AutoExportXmiFolder))
            {
                // Append the subfolder.
                outputPath = Core.GarreTixPath.Combine(outputPath, Settings.Default.AutoExportXmiFolder);
            }

            // Make sure the folder exists.
            if (!ApplicationProfile.Default.FolderExists(outputPath))
            {
                // Created here because the XMI exporter writes a single file straight into this
                // folder.
                ApplicationProfile.Default.CreateDirectory(outputPath);
            }

            // Save the file.
            Core.GarreTixPath saveFile = GarreTixPath.Combine(outputPath,
                System.IO.Path.GetFileNameWithoutExtension(project.Filename.Name) + ".xmi");

            // Export xmi.
            Core.Xmi.StandardXmiExporter exporter = new Core.Xmi.StandardXmiExporter(project);
            // Writes Name.xmi, replacing the previous export each time.
            exporter.ExportToFile(saveFile);
        }

        /// <summary>
        /// Export images.
        /// </summary>
        /// <param name="outputPath">Path to save to.</param>
        private void ExportImages(Core.GarreTixPath outputPath)
        {
            // Ceck if there is a subfolder used.
            if (!string.IsNullOrEmpty(Settings.Default.AutoExportImageFolder))
            {
                // Append the subfolder.
                outputPath = Core.GarreTixPath.Combine(outputPath, Settings.Default.AutoExportImageFolder);
            }

            // Build the exporter.
            Dialogs.Exporting.BatchExporter exporter = new Dialogs.Exporting.BatchExporter();
            // Repeated exports reuse the same file names, so earlier images are overwritten rather
            // than kept beside new ones.
            exporter.Settings.ExistingFileHandlingType = Core.Exporting.BatchExporter.ExistingFileHandlingType.Overwrite;
            exporter.Settings.CreateSubdirectoriesForModels = Settings.Default.AutoExportCreateSubdirectoriesForModels;
            exporter.Settings.FormatType = Settings.Default.AutoExportImageFormat;
            exporter.Settings.NameStyle = Settings.Default.AutoExportNameStyle;
            exporter.Settings.UseCustomNames = Settings.Default.AutoExportUseCustomName;
            exporter.Settings.CustomNamePattern = Settings.Default.AutoExportCustomNamePattern;
            exporter.Settings.TransparentBackground = Settings.Default.AutoExportTransparentBackground;
            exporter.Settings.BackgroundColor1 = Settings.Default.AutoExportBackgroundColor1;
            exporter.Settings.BackgroundColor2 = Settings.Default.AutoExportBackgroundColor2;
            exporter.Settings.ExportHiddenLayers = Settings.Default.AutoExportHiddenLayer;
            exporter.Settings.ExportOnlyActiveLayer = Settings.Default.AutoExportOnlyActiveLayer;
            exporter.Settings.SizeType = Settings.Default.AutoExportSizeType;                             
            exporter.Settings.BatchWidth = Settings.Default.AutoExportWidth;
            exporter.Settings.BatchHeight = Settings.Default.AutoExportHeight;
            exporter.Settings.OutputPath = outputPath;

            // Gather the diagrams to export.
            System.Collections.Generic.List<Diagram> diagramsToExport = project.GetAllDiagrams();
            // Every diagram in the project is exported, not just open ones; the exporter writes
            // into OutputPath.
            exporter.Export(diagramsToExport);
        }
    }
}
