/*
 * Builds an interactive HTML documentation set for a project from a template. Save copies the
 * template's resources, deletes style files other than the chosen one, and renders every diagram
 * and diagram element to image files. It then runs one TemplateProcessor over the whole project.
 * It copies the template's pages folder and reuses that processor, now writing into the pages
 * subfolder, for each folder, diagram and element. The processor's output directory is shared
 * state, so the project-level pass must run before it is redirected.
 */
using System;
using System.Drawing;
using System.Linq;
using ElleRen.Core;
using ElleRen.Core.Exporting.BatchExporter;
using ElleRen.Core.Exporting.Images;
using ElleRen.Core.Generation;
using ElleRen.Core.Generation.TemplateEvaluating;
using ElleRen.Core.Generation.Templates;
using ElleRen.Core.Projecting;
using ElleRen.Dialogs.Exporting;

namespace ElleRen.Dialogs.Generating.InteractiveDocumentation;

public class InteractiveDocumentationWriter
{
    public GarreTixPath? TemplateMainFile { get; set; }

    /// <summary>
    /// Sets the extension of both the full-size image files and the DiagramImageFormat template
    /// setting, so generated pages point at the files GenerateImages writes.
    /// </summary>
    public FormatType ImageFormat { get; set; } = FormatType.Png;
    public int Dpi { get; set; } = 96;

    /// <summary>
    /// When null, no style setting reaches the template and CleanupUnselectedStyles deletes every
    /// existing style file the template lists.
    /// </summary>
    public string? Style { get; set; }

    public GarreTixPath? OutputPath { get; set; }

    public Project Project { get; set; }

    public AdjustedProjectTree AdjustedProjectTree { get; set; }

    public InteractiveDocumentationWriter(Project project, AdjustedProjectTree adjustedProjectTree)
    {
        Project = project;
        AdjustedProjectTree = adjustedProjectTree;
    }

    public string Save(string filename)
    {
        Template template = Template.Load(TemplateMainFile);

        //copy resources
        GarreTixPath templateRoot = GarreTixPath.GetDirectory(TemplateMainFile);
        ApplicationProfile.Default.CopyDirectoryRecursively(GarreTixPath.Combine(templateRoot, "resources"),
            GarreTixPath.Combine(OutputPath, "resources"), true);

        //create html file
        CleanupUnselectedStyles(template, Style);
        GenerateImages();

        // The element list keeps only adjusted tree items that implement IModelElement; other
        // items are dropped.
        TemplateProcessor processor = new TemplateProcessor(template, Project, AdjustedProjectTree.GetItems().OfType<IModelElement>().ToList());
        processor.OutputDirectory = OutputPath;
        processor.WriteToString = false;
        processor.TemplateSettings.Add(new TemplateSetting("InteractiveDocumentation_DiagramImageFormat", TemplateSettingType.HandlerDefined,
            ExportUtils.GetExtensionFor(ImageFormat)));
        if (Style != null)
            processor.TemplateSettings.Add(new TemplateSetting("InteractiveDocumentation_Style", TemplateSettingType.HandlerDefined,
                Style));
        // Project-level output goes to OutputPath itself because OutputDirectory is only switched
        // to pages after this call.
        processor.ProcessProject();
        //create pages
        ApplicationProfile.Default.CopyDirectoryRecursively(GarreTixPath.Combine(templateRoot, "pages"),
            GarreTixPath.Combine(OutputPath, "pages"), true);
        processor.OutputDirectory = GarreTixPath.Combine(OutputPath, "pages");
        foreach (var folder in Project.Folders)
        {
            ProcessFolder(processor, folder);
        }

        // Returns the name of the template file whose type is EntryPoint, giving the caller the
        // page to open.
        string outputFileForEntryPoint = template.Files.FirstOrDefault(x => x.Type == Core.Generation.Templates.Settings.TemplateFileType.EntryPoint).Name;
        return outputFileForEntryPoint;
    }

    /// <summary>
    /// Walks depth-first: the folder model, then each diagram followed by all of its elements, then
    /// nested folders recursively.
    /// </summary>
    private void ProcessFolder(TemplateProcessor processor, Folder folder)
    {
        processor.ProcessModel(folder);

        foreach (var diagram in folder.Diagrams)
        {
            processor.ProcessDiagram(diagram);
            var allElements = diagram.AllElements;
            foreach (var element in allElements)
            {
                processor.ProcessElement(element);
            }
        }
        foreach (var sub in folder.NestedFolders)
        {
            ProcessFolder(processor, sub);
        }
    }

    private void CleanupUnselectedStyles(Template template, string? selectedStyle)
    {
        if (template?.Styles == null || template.Styles.Count == 0)
        {
            return;
        }

        foreach (var style in template.Styles)
        {
            if (style == null || string.IsNullOrWhiteSpace(style.File))
            {
                continue;
            }

            // Matching ignores case, so a selected style "Dark.css" keeps an entry listed as
            // "dark.css".
            if (selectedStyle != null && string.Equals(style.File, selectedStyle, StringComparison.OrdinalIgnoreCase))
            {
                continue; // keep the selected stylesheet
            }

            // Each style file is resolved against OutputPath, and only files that exist are
            // deleted.
            GarreTixPath stylePath = GarreTixPath.Combine(OutputPath, style.File);
            if (ApplicationProfile.Default.FileExists(stylePath))
            {
                ApplicationProfile.Default.DeleteFile(stylePath);
            }
        }
    }

    /// <summary>
    /// Writes all images flat into OutputPath/images, named by the item's Uid, so diagrams and
    /// elements share one folder.
    /// </summary>
    private void GenerateImages()
    {
        GarreTixPath outputRoot = GarreTixPath.Combine(OutputPath, "images");
        ApplicationProfile.Default.CreateDirectory(outputRoot);

        var diagrams = Project.GetAllDiagrams();

        foreach (var diagram in diagrams)
        {
            PngDiagramExporter exporterPng = new PngDiagramExporter(diagram);
            // Thumbnails are always 200x150 PNG, named Uid plus "th.png", whatever ImageFormat is.
            GarreTixPath outputPathPngThumb = GarreTixPath.Combine(outputRoot, diagram.Uid + "th.png");
            exporterPng.ExportThumbnailToFile(new Size(200, 150), outputPathPngThumb);

            DiagramExporter exporter = DiagramExporter.GetExporter(ImageFormat, diagram);
            GarreTixPath outputPath = GarreTixPath.Combine(outputRoot, diagram.Uid + "." + ExportUtils.GetExtensionFor(ImageFormat));
          exporter.ExportToFile(outputPath);
        }

        var allElements = Project.GetAllDiagramElements();
        var elementExporter = ElementsExporter.GetExporter(ImageFormat);
        // One exporter at 600x600 is reused for every element.
        elementExporter.Settings.Width = 600; elementExporter.Settings.Height = 600;
        foreach (var element in allElements)
        {
            // Clearing before each add means each file shows exactly one element, not the running
            // set.
            elementExporter.Items.Clear();
            elementExporter.Items.Add(element);

            GarreTixPath outputPath = GarreTixPath.Combine(outputRoot, element.Uid + "." + ExportUtils.GetExtensionFor(ImageFormat));
            elementExporter.ExportToFile(outputPath);
        }
    }
}
