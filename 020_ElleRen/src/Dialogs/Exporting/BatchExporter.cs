/*
 * Exports a list of diagrams to files one at a time, sharing a single BatchExportSettings object.
 * For each diagram it builds a path from the output folder, optional subfolders taken from the
 * diagram's folder chain, and a name from the naming style or a custom pattern. It then resizes
 * the settings for that diagram, resolves any clash with an existing file, and hands the settings
 * to a format-specific DiagramExporter. ImageProcessed is raised after each diagram unless the
 * user cancels, so callers can show progress.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using GarreTix.Common.Utils;
using ElleRen.Core;
using ElleRen.Core.Exporting.BatchExporter;
using ElleRen.Core.Exporting.Images;
using ElleRen.Core.Projecting;
using SizeType = ElleRen.Core.Exporting.BatchExporter.SizeType;

namespace ElleRen.Dialogs.Exporting
{
	public class BatchExporter
	{
        public delegate void ImageProcessedEventHandler(object sender, ItemProcessedEventArgs e);
        /// <summary>
        /// Raised once per handled diagram with its zero-based index and the list count; after the
        /// last diagram, Index equals TotalItems minus one.
        /// </summary>
        public event ImageProcessedEventHandler ImageProcessed;

        protected virtual void OnImageProcessed(ItemProcessedEventArgs e)
        {
            if (ImageProcessed != null)
                ImageProcessed(this, e);
        }

        /// <summary>
        /// Given to every DiagramExporter in a run and changed for each diagram by
        /// RecalculateSizeForDiagram, so after Export it holds the last diagram's size and zoom.
        /// </summary>
        private BatchExportSettings settings;
        /// <summary>
        /// Set at the start of each Export call; GetFileName reads it, so custom naming only works
        /// inside Export.
        /// </summary>
        private NamePattern customNameParsedPattern;

        public BatchExportSettings Settings
        {
            get
            {
                return settings;
            }
            set
            {
                settings = value;
            }
        }

        public BatchExporter()
            : this(new BatchExportSettings())
		{
		}

        public BatchExporter(BatchExportSettings settings)
		{
            this.settings = settings;
		}

        public void Export(List<Diagram> diagrams)
        {
            // The pattern is parsed even when custom names are off; a null pattern yields an empty
            // item list.
            NamePatternParser namePatternParser = new NamePatternParser(settings.CustomNamePattern);
            customNameParsedPattern = namePatternParser.Parse();

            // Starts from the settings and can change mid-run when the user asks to remember a
            // choice; later clashes then use that choice.
            ExistingFileHandlingType lastExistingFileHandlingType;
            lastExistingFileHandlingType = settings.ExistingFileHandlingType;
            int index = 0;
            foreach (Diagram diagram in diagrams)
            {
                DiagramExporter diagramExporter = DiagramExporter.GetExporter(settings.FormatType, diagram);

                string folderPath = GetFolderPath(diagram);
                // Only the base name passes through GetCorrectFileName, and the extension is added
                // afterwards. A null extension concatenates as empty text, leaving a trailing dot.
                string fileName = IOUtils.GetCorrectFileName(GetFileName(diagram, index)) + "." + GetFileExtension();

                string filePath = settings.OutputPath.Path;
                if (folderPath.Length > 0)
                    filePath = Path.Combine(filePath, folderPath);
                filePath = Path.Combine(filePath, fileName);

                // Creates the output folder and any model subfolders on demand before the file is
                // written.
                if(!Directory.Exists(Path.GetDirectoryName(filePath)))
                    Directory.CreateDirectory(Path.GetDirectoryName(filePath));

                // This must run before the settings are handed to the exporter, or the exporter
                // would see the previous diagram's size and zoom.
                RecalculateSizeForDiagram(diagram);

                diagramExporter.Settings = settings;

                if (File.Exists(filePath))
                {
                    if (lastExistingFileHandlingType == ExistingFileHandlingType.AskUser)
                    {
                        using ExistingFileChoiceForm form = new ExistingFileChoiceForm(new GarreTixPath(PathKind.FileName, filePath), diagram);
                        // Cancelling the dialog stops the whole batch: this diagram is not
                        // exported, no ImageProcessed is raised for it, and the remaining diagrams
                        // are not processed.
                        if (form.ShowDialog() == DialogResult.OK)
                        {
                            // When the form gives no renamed original, the existing path is passed
                            // twice, so KeepBoth moves nothing.
                            filePath = ProcessExistingFile(form.ResultHandlingType, form.NewFileName?.Path, filePath, form.ChangedOriginalName?.Path ?? filePath);
                            if (form.RememberChoice)
                                lastExistingFileHandlingType = form.ResultHandlingType;
                        }
                        else
                            break;
                    }
                    else
                        filePath = ProcessExistingFile(lastExistingFileHandlingType, IOUtils.GetFreeFileName(filePath), filePath, filePath);
                }
                // A Skip choice sets filePath to null; the diagram is still counted and reported
                // as processed.
                if (filePath != null)
                {
                    diagramExporter.ExportToFile(new GarreTixPath(PathKind.FileName, filePath));
                }

                OnImageProcessed(new ItemProcessedEventArgs(index, diagrams.Count));
                index++;
            }
        }

        /// <summary>
        /// Maps a clash policy to the path to write: Overwrite keeps the original path, Skip
        /// returns null, and KeepBoth first moves the existing file to changedOriginalName when
        /// that differs and then writes to newName. Any other value also returns newName.
        /// </summary>
        private string ProcessExistingFile(ExistingFileHandlingType type, string newName, string originalName, string changedOriginalName)
        {
            if(type == ExistingFileHandlingType.Overwrite)
                return originalName;
            if (type == ExistingFileHandlingType.KeepBoth)
            {
                if (originalName != changedOriginalName)
                    File.Move(originalName, changedOriginalName);
                return newName;
            }
            if (type == ExistingFileHandlingType.Skip)
                return null;
            return newName;
        }

        /// <summary>
        /// Example: a diagram in folder B whose parent is A builds separator+B, then
        /// separator+A+separator+B; dropping the first character gives A, separator, B. Each folder
        /// name passes through GetCorrectFileName.
        /// </summary>
        private string GetFolderPath(Diagram diagram)
        {
            if (settings.CreateSubdirectoriesForModels)
            {
                StringBuilder folderBuilder = new StringBuilder();
                Folder folder = diagram.Folder;
                while (folder != null)
                {
                    folderBuilder.Insert(0, IOUtils.GetCorrectFileName(folder.Name));
                    folderBuilder.Insert(0, Path.DirectorySeparatorChar);
                    folder = folder.ParentFolder;
                }
                if (folderBuilder.Length > 0)
                    folderBuilder.Remove(0, 1);
                return folderBuilder.ToString();
            }
            else
                return "";
        }

        private string GetFileExtension()
        {
            // Tiff maps to the three-letter tif, both interactive HTML formats share html, and any
            // unlisted format returns null.
            switch (settings.FormatType)
            {
                case FormatType.Bmp:
                    return "bmp";
                case FormatType.Emf:
                    return "emf";
                case FormatType.Gif:
                    return "gif";
                case FormatType.Jpg:
                    return "jpg";
                case FormatType.Pdf:
                    return "pdf";
                case FormatType.Png:
                    return "png";
                case FormatType.Svg:
                    return "svg";
                case FormatType.Tiff:
                    return "tif";
                case FormatType.Webp:
                    return "webp";
                case FormatType.Heif:
                    return "heif";
                case FormatType.Wmf:
                    return "wmf";
                case FormatType.InteractiveHtml:
                case FormatType.InteractiveHtmlComponent:
                    return "html";
                default:
                    return null;
            }

        }

        /// <summary>
        /// Custom names join the parsed items in order, adding literal text as it is and variables
        /// through EvaluateVariable. Otherwise the diagram name is restyled by NameStyle, and an
        /// unlisted style gives an empty name. Example: the pattern
        /// "&lt;modelname&gt;-&lt;index&gt;" for the fourth diagram, in a folder named Core, gives
        /// "Core-3".
        /// </summary>
        private string GetFileName(Diagram diagram, int index)
        {
            if (settings.UseCustomNames)
            {
                StringBuilder fileName = new StringBuilder();
                foreach (INamePatternItem item in customNameParsedPattern.Items)
                {
                    if (item is NamePatternText)
                        fileName.Append(((NamePatternText)item).Text);
                    else if (item is NamePatternVariable)
                    {
                        NamePatternVariable variable = (NamePatternVariable)item;
                        fileName.Append(EvaluateVariable(variable, diagram, index));
                    }
                }
                return fileName.ToString();
            }
            else
            {
                switch (settings.NameStyle)
                {
                    case NamingStyle.CamelCase:
                        return StringUtils.ToCamelCase(diagram.Name);
                    case NamingStyle.Hyphened:
                        return StringUtils.ToHyphened(diagram.Name);
                    case NamingStyle.LowerCase:
                        return diagram.Name.ToLower();
                    case NamingStyle.UpperCase:
                        return diagram.Name.ToUpper();
                    case NamingStyle.Original:
                        return diagram.Name;
                    case NamingStyle.PascalCase:
                        return StringUtils.ToPascalCase(diagram.Name);
                    case NamingStyle.Underscored:
                        return StringUtils.ToUnderscored(diagram.Name);
                    default:
                        return "";
                }
            }
        }

        private string EvaluateVariable(NamePatternVariable variable, Diagram diagram, int index)
        {
            // The parser has already lowercased variable names, so "<Index>" also matches.
            // Parameters are ignored, and unknown names produce empty text.
            switch (variable.Name)
            {
                case "index":
                    return index.ToString();
                case "diagramname":
                    return diagram.Name;
                case "uid":
                    return diagram.Uid;
                case "modelname":
                    return diagram.Folder.Name;
                default:
                    return "";
            }
        }

        /// <summary>
        /// The image size for the diagram: the given pixels (Absolute) or the diagram's own size
        /// times the given ratios (Relative); the zoom fits the diagram into it.
        /// </summary>
        private void RecalculateSizeForDiagram(Diagram diagram)
        {
            SizeF size = diagram.GetBounds().Size;
            if (settings.SizeType == SizeType.Absolute)
            {
                settings.Width = (int)settings.BatchWidth;
                settings.Height = (int)settings.BatchHeight;
                // Example: 800 by 600 pixels for a 400 by 200 diagram gives zoom min(2, 3) = 2.
                // Any SizeType other than Absolute takes the Relative branch below.
                settings.Zoom = Math.Min(settings.BatchWidth / size.Width, settings.BatchHeight / size.Height);
            }
            else
            {
                settings.Width = (int)(size.Width * settings.BatchWidth);
                settings.Height = (int)(size.Height * settings.BatchHeight);
                settings.Zoom = Math.Min(settings.BatchWidth, settings.BatchHeight);
            }
        }
	}
}
