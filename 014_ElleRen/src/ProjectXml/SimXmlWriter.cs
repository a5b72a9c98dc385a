/*
 * Turns a Project into one indented UTF-8 XML document with a "sim-project" root and writes it to
 * a file, either as plain XML or behind a marker prefix in encrypted form. Save builds the whole
 * document in a memory stream first. SaveProject then writes the sections in a fixed order, all
 * through the shared writer field, and only after that is the file opened and replaced. The static
 * helpers take any XmlTextWriter, so element classes can write styles, points, documentation and
 * type references in the same format. WriteImage is an instance method because it needs the target
 * file name and the image save mode stored on this writer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using ElleRen.Core.Styles;
using System.Drawing;
using System.Windows.Forms;
using ElleRen.Core.Diagrams;
using ElleRen.Core.Projecting.Styles;
using System.Xml;
using System.IO;
using ElleRen.Core.Utils;
using GarreTix.Common.Utils;
using System.Globalization;
using ElleRen.Core.DiagramItems.UmlObjects;
using ElleRen.Core.References;
using ElleRen.Core.Projecting;
using GarreTix.Common.TextRendering;
using ElleRen.Core.ChangeTracking;
using ElleRen.Core.Projecting.Types;
using ElleRen.Core.Filters;
using ElleRen.Core.Generation.Documentation;
using ElleRen.Core.Glossaries;
using ElleRen.Core.CustomDiagramming;
using ElleRen.Core.Diagrams.Custom;
using ElleRen.Core.ProjectModelling;

namespace ElleRen.Core.ProjectXml
{
    public class SimXmlWriter
    {
        /// <summary>
        /// Defaults to true. When false, Save skips every step guarded by it: project directory and
        /// flags, IsChanged, IsReadOnly and the file lock. WriteImage can still change the images
        /// it writes.
        /// </summary>
        private bool modifyProjectFileSettings = true;
        /// <summary>
        /// Save sets this to the target path. WriteImage and GetRelativePath take the project
        /// directory from it, so they give useful results only after Save has run or FileName has
        /// been set.
        /// </summary>
        private string fileName = "";
        private string projectDirectory;
        private bool saveToMultipleFiles;
        private bool embedCustomDiagrams;
        private ImageSaveType imageSaveType;
        /// <summary>
        /// Save sets both writers to the same XmlTextWriter. MainWriter keeps that root writer even
        /// if Writer is later pointed elsewhere.
        /// </summary>
        private XmlTextWriter mainWriter;
        /// <summary>
        /// Every private Save* method and WriteImage write through this field, so assigning Writer
        /// redirects all later output.
        /// </summary>
        private XmlTextWriter writer;

        public static float CurrentSupportedFileVersion
        {
            get { return SimXmlWriter.currentSupportedFileVersion; }
        }
        public Project Project { get; set; }
        public string ProjectResourceDirectory { get; private set; }

        public SimXmlWriter(Project project, ImageSaveType imageSaveType)
        {
            this.Project = project;
            this.imageSaveType = imageSaveType;
        }

        public bool ModifyProjectFileSettings
        {
            get { return modifyProjectFileSettings; }
            set { modifyProjectFileSettings = value; }
        }

        public string FileName
        {
            get { return fileName; }
            set { fileName = value; }
        }

        public string ProjectDirectory
        {
            get { return projectDirectory; }
            set { projectDirectory = value; }
        }

        public bool SaveToMultipleFiles
        {
            get { return saveToMultipleFiles; }
            set { saveToMultipleFiles = value; }
        }

        public bool EmbedCustomDiagrams
        {
            get { return embedCustomDiagrams; }
            set { embedCustomDiagrams = value; }
        }

        public ImageSaveType ImageSaveType
        {
            get { return imageSaveType; }
            set { imageSaveType = value; }
        }

        /// <summary>Whether each model element's instance id is written too (the team server's copies keep them).</summary>
        public bool SaveUniqueInstanceId { get; set; }

        /// <summary>Set while a writer that saves the instance ids writes its project.</summary>
        [ThreadStatic]
        public static bool SavingUniqueInstanceIds;

        /// <summary>
        /// Forwards the wrapped path string to the string overload.
        /// </summary>
        public void Save(GarreTixPath path)
        {
            Save(path.Path);
        }

        /// <summary>
        /// Steps in order: update project settings, build the XML in memory, release the file lock,
        /// rewrite the file, then lock it again. Any exception is rethrown unchanged.
        /// </summary>
        public void Save(string fileName)
        {
            try
            {
                this.fileName = fileName;
                // The resource directory is derived from the new file name before any section is
                // written, so images copied by WriteImage land beside the file being saved.
                this.ProjectResourceDirectory = Project.GetProjectResourceDirectory(fileName);
                if (modifyProjectFileSettings)
                {
                    this.Project.ProjectDirectory = Path.GetDirectoryName(fileName);
                    this.Project.ProjectResourceDirectory = this.ProjectResourceDirectory;
                    this.Project.IsMultiFile = saveToMultipleFiles;
                }
                // Because the document is assembled in memory, an exception from any section
                // propagates before the target file is opened, and the existing file keeps its old
                // bytes.
                using (var ms = new MemoryStream())
                {
                    using (XmlTextWriter xmlWriter = new XmlTextWriter(ms, Encoding.UTF8))
                    {
                        this.mainWriter = xmlWriter;
                        this.writer = xmlWriter;
                        xmlWriter.Formatting = System.Xml.Formatting.Indented;
                        // Passing true writes standalone="yes" in the XML declaration.
                        xmlWriter.WriteStartDocument(true);
                        xmlWriter.WriteStartElement("sim-project");
                        // The invariant format keeps the decimal point, so 9.2 becomes "9.2" even
                        // under a culture that uses a decimal comma.
                        xmlWriter.WriteAttributeString("version",
                            currentSupportedFileVersion.ToString(NumberFormatInfo.InvariantInfo));
                        xmlWriter.WriteAttributeString("multi-file", saveToMultipleFiles ? "yes" : "no");

                        // The flag is static and per thread, so it applies only to code running on
                        // this thread during SaveProject. The finally block resets it to false
                        // even when a section throws.
                        SavingUniqueInstanceIds = SaveUniqueInstanceId;
                        try { this.SaveProject(Project); }
                        finally { SavingUniqueInstanceIds = false; }

                        if (modifyProjectFileSettings)
                        {
                            // Cleared once every section has been written, before the bytes reach
                            // the disk.
                            Project.IsChanged = false;
                        }

                        xmlWriter.WriteEndElement();
                        xmlWriter.Flush();
                    }
                    // MemoryStream.ToArray still returns the buffered bytes after Close, which the
                    // file write below relies on.
                    ms.Close();

                    if (modifyProjectFileSettings)
                    {
                        // The project's own lock on the file is released just before the file is
                        // opened, and it is taken again right after the write.
                        this.Project.UnlockFile();
                    }
                    // Opened without truncating: a file that another keeps in use is left whole, and it
                    // is emptied only once it is open for writing.
                    using (BinaryWriter bw = new BinaryWriter(new FileStream(fileName, FileMode.OpenOrCreate, FileAccess.Write)))
                    {
                        // Truncates the file after opening, so an older, longer file leaves no
                        // trailing bytes behind the new content.
                        bw.BaseStream.SetLength(0);
                        // Without a password the raw XML bytes are written. Otherwise the ASCII
                        // marker comes first, followed by the output of CryptoUtils.Encrypt over
                        // the whole XML.
                        if (String.IsNullOrEmpty(Project.Password))
                        {
                            bw.Write(ms.ToArray());
                        }
                        else
                        {
                            bw.Write(ASCIIEncoding.ASCII.GetBytes("SIM:ENC>"));
                            bw.Write(CryptoUtils.Encrypt(Project.Password, ms.ToArray()));
                        }
                    }
                    if (modifyProjectFileSettings)
                    {
                        this.Project.LockFile();
                    }
                }
                if (modifyProjectFileSettings)
                {
                    // Runs only after the file write has succeeded, since an exception above skips
                    // it.
                    this.Project.IsReadOnly = false;
                }
                
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Each call appends its elements under the root in this order, so the sequence here is the
        /// sequence of sections in the file. Some calls write nothing when their data is empty or
        /// null.
        /// </summary>
        private void SaveProject(Project project)
        {
            this.SaveChangeTracking(project);
            this.SaveMetaData(project);
            this.SaveCounters(project);
            this.SaveAliasGroups(project);
            this.SaveOpenWindows(project);
            this.SaveProjectReferences(project);
            this.SaveVersions(project);

            this.SaveCustomDiagrams(project);
            this.SaveProjectManagement(project);
            this.SaveGlossary(project);
            this.SaveTypes(project.TypeManager);
            this.SaveStyleSet(project.StyleSet);
            this.SaveFilters(project.Filters);
            this.SaveDataSourcesAndMacros(project);
            this.SaveAbstractItems(project);

            // Folders receive this writer object rather than the XmlTextWriter, so their save code
            // can use WriteImage, GetRelativePath and the current Writer.
            this.SaveFolders(project);
            this.SaveDocuments(project);
            this.SaveDocumentTemplates(project);
        }

        private void SaveChangeTracking(Project project)
        {
            // Written only when tracking is on, so the "enabled" attribute it holds is always
            // "true" when present.
            if (project.TrackedChanges)
            {
                this.writer.WriteStartElement("change-tracking");
                this.writer.WriteAttributeString("enabled", XmlUtils.BooleanToString(project.TrackedChanges));
                this.writer.WriteEndElement();
            }
        }

        /// <summary>The project's data sources and its macros, each list in its element when it holds any.</summary>
        private void SaveDataSourcesAndMacros(Project project)
        {
            if (project.DataSources.Count > 0)
            {
                this.writer.WriteStartElement("data-sources");
                foreach (Projecting.DynamicData.DataSource dataSource in project.DataSources) dataSource.Save(this.writer);
                this.writer.WriteEndElement();
            }
            if (project.Macros.Count > 0)
            {
                this.writer.WriteStartElement("macros");
                foreach (CommandProcessing.Macros.MacroProgram macro in project.Macros) macro.ToXElement().WriteTo(this.writer);
                this.writer.WriteEndElement();
            }
        }

        private void SaveAliasGroups(Project project)
        {
            project.AliasManager.Save(this.writer);
        }

        /// <summary>The links to the projects that the project takes elements from.</summary>
        private void SaveProjectReferences(Project project)
        {
            if (project.ProjectReferences.Count == 0) return;
            this.writer.WriteStartElement("project-references");
            foreach (ProjectReferenceLink reference in project.ProjectReferences) reference.Save(this.writer);
            this.writer.WriteEndElement();
        }

        /// <summary>The project's model versions, by name and description, as the version manager lists them.</summary>
        private void SaveVersions(Project project)
        {
            if (project.Versions.Count == 0) return;
            this.writer.WriteStartElement("versions");
            foreach (Projecting.Versioning.ModelVersion version in project.Versions)
            {
                this.writer.WriteStartElement("version");
                // A null name is written as an empty attribute, while a null description leaves
                // its attribute out entirely.
                this.writer.WriteAttributeString("name", version.Name ?? "");
                if (version.Description != null) this.writer.WriteAttributeString("description", version.Description);
                this.writer.WriteEndElement();
            }
            this.writer.WriteEndElement();
        }

        /// <summary>The project's open windows, when they are saved into the project file.</summary>
        private void SaveOpenWindows(Project project)
        {
            // Nothing is written unless the save type is SaveToProject and at least one window is
            // open.
            if (OpenWindowsSaveType != OpenWindowsSavingType.SaveToProject || project.OpenWindows.Count == 0) return;
            this.writer.WriteStartElement("open-windows");
            foreach (OpenWindow window in project.OpenWindows)
            {
                this.writer.WriteStartElement("open-window");
                // The window type is stored by its enum member name, and the "active" attribute
                // appears only on active windows.
                this.writer.WriteAttributeString("type", window.Type.ToString());
                this.writer.WriteAttributeString("id", window.ResourceId ?? "");
                if (window.IsActive) this.writer.WriteAttributeString("active", "true");
                this.writer.WriteEndElement();
            }
            this.writer.WriteEndElement();
        }

        private void SaveCounters(Project project)
        {
            project.SaveCounters(this.writer);
        }

        private void SaveCustomDiagrams(Project project)
        {
            if (!embedCustomDiagrams) return;

            // Collects the definition behind every CustomDiagram in the project. Other diagram
            // kinds are filtered out before the cast.
            List<CustomDiagramDefinition> embedDiagramDefinitions = project.GetAllDiagrams()
                .Where(x => x is CustomDiagram)
                .Select(x => ((CustomDiagram)x).CustomDiagramDefinition).ToList();

            if (embedDiagramDefinitions.Count == 0) return;

            this.writer.WriteStartElement("custom-diagrams");
            foreach (CustomDiagramDefinition diagramDefinition in embedDiagramDefinitions)
            {
                diagramDefinition.Save(this.writer);
            }

            this.writer.WriteEndElement();
        }

        /// <summary>
        /// The "filters" element is written even when there are no filters, as an empty element.
        /// </summary>
        private void SaveFilters(List<CustomFilter> list)
        {
            this.writer.WriteStartElement("filters");
            foreach (CustomFilter filter in this.Project.Filters)
            {
                filter.Save(this.writer);
            }
            this.writer.WriteEndElement();
        }

        /// <summary>
        /// Like "documents" below, this element is always written, even when empty.
        /// </summary>
        private void SaveDocumentTemplates(Project project)
        {
            this.writer.WriteStartElement("document-templates");
            foreach (SimDocument item in project.Templates)
            {
                item.Save(this.writer);
            }
            this.writer.WriteEndElement();
        }
        private void SaveDocuments(Project project)
        {
            this.writer.WriteStartElement("documents");
            foreach (SimDocument item in project.Documents)
            {
                item.Save(this.writer);
            }
            this.writer.WriteEndElement();
        }

        private void SaveGlossary(Project project)
        {
            if (project.Glossary != null)
            {
                project.Glossary.Save(this.writer);
            }
        }

        /// <summary>
        /// Produces types, then type-sets with one type-set entry per used set, then custom-types
        /// with what CustomTypes writes. Null entries in the used list are skipped.
        /// </summary>
        private void SaveTypes(TypeManager typeManager)
        {
            this.writer.WriteStartElement("types");
            this.writer.WriteStartElement("type-sets");
            foreach (TypeSet typeSet in typeManager.UsedTypeSets)
            {
                if (typeSet == null) continue;
                this.writer.WriteStartElement("type-set");
                // Only the file name is kept, so a set loaded from a full path such as
                // "sets\java.xml" is stored as "java.xml".
                this.writer.WriteAttributeString("file", Path.GetFileName(typeSet.FileName));
                this.writer.WriteEndElement();
            }
            this.writer.WriteEndElement();
            this.writer.WriteStartElement("custom-types");
            typeManager.CustomTypes.SaveTypes(this.writer);
            this.writer.WriteEndElement();
            this.writer.WriteEndElement();
        }

        private void SaveProjectManagement(Project project)
        {
            if (project.ManagementData != null)
            {
                project.ManagementData.Save(writer);
            }
        }

        private void SaveStyleSet(StyleSet styleSet)
        {
            if (styleSet != null)
            {
                styleSet.SaveElement(this.writer);
            }
        }

        private void SaveMetaData(Project project)
        {
            this.writer.WriteStartElement("meta");
            this.writer.WriteElementString("name", project.Name);
            this.writer.WriteElementString("authors", project.Authors);
            this.writer.WriteElementString("description", project.Description);
            // The default type set element is omitted when that name is null or empty.
            if (!string.IsNullOrEmpty(project.DefaultTypeSetName))
                this.writer.WriteElementString("default-type-set", project.DefaultTypeSetName);
            this.writer.WriteEndElement();
        }

        private void SaveAbstractItems(Project project)
        {
            this.writer.WriteStartElement("items");
            // Null entries in the element list are skipped, and each remaining element writes
            // itself.
            foreach (ModelElement modelElement in project.Elements)
            {
                if (modelElement == null) continue;
                modelElement.Save(this.writer, true);
            }
            this.writer.WriteEndElement();
        }

        private void SaveFolders(Project project)
        {
            this.writer.WriteStartElement("models");
            foreach (Folder folder in project.Folders)
            {
                if (folder == null) continue;
                folder.Save(this, true);
            }
            this.writer.WriteEndElement();
        }

        /// <summary>
        /// Invariant number format shared by every numeric-to-text helper, so saved files never
        /// depend on the user's locale.
        /// </summary>
        public static readonly IFormatProvider invariantNumberFormat = CultureInfo.InvariantCulture.NumberFormat;

        public static IFormatProvider InvariantNumberFormat
        {
            get { return invariantNumberFormat; }
        }

        /// <summary>Whether the project's open windows are saved, and where.</summary>
        public OpenWindowsSavingType OpenWindowsSaveType { get; set; }

        /// <summary>
        /// Yields lower-case "true" and "false", unlike bool.ToString, which yields "True" and
        /// "False".
        /// </summary>
        public static string BooleanToString(bool value)
        {
            if (value)
            {
                return "true";
            }
            else
            {
                return "false";
            }
        }

        /// <summary>
        /// Writes nothing for a null item. Otherwise there are three cases: the default style
        /// writes class="default", a named style class writes its name, and any other item
        /// serialises its full Style inside the "style" element.
        /// </summary>
        public static void SaveStyle(XmlTextWriter writer, IStyleable itm)
        {
            if (itm == null) return;

            writer.WriteStartElement("style");
            if (itm.HasDefaultStyle)
            {
                writer.WriteAttributeString("class", "default");
            }
            else
            {
                if (!String.IsNullOrEmpty(itm.StyleClass))
                {
                    writer.WriteAttributeString("class", itm.StyleClass);
                }
                else
                {
                    itm.Style.Save(writer, false);
                }
            }
            writer.WriteEndElement();
        }

        /// <summary>
        /// Width and height are joined by a comma. Invariant formatting keeps the decimal point
        /// from clashing with that separator, so 10.5 by 20 becomes "10.5,20".
        /// </summary>
        public static string SizeToString(SizeF sizeF)
        {
            return sizeF.Width.ToString(SimXmlWriter.invariantNumberFormat) + "," + sizeF.Height.ToString(SimXmlWriter.invariantNumberFormat);
        }

        /// <summary>
        /// Same layout as SizeToString, for example X 3.25 and Y 7 give "3.25,7".
        /// </summary>
        public static string PointToString(PointF pointF)
        {
            return pointF.X.ToString(SimXmlWriter.invariantNumberFormat) + "," + pointF.Y.ToString(SimXmlWriter.invariantNumberFormat);
        }

        /// <summary>
        /// Links the two items by their Uid values, writing the commented item and the comment item
        /// as attributes of one "connector" element.
        /// </summary>
        private void SaveCommentConnector(ConcreteUmlCommentConnector umlCommentConnector)
        {
            writer.WriteStartElement("connector");
            writer.WriteAttributeString("commented-item", umlCommentConnector.CommentedItem.Uid);
            writer.WriteAttributeString("comment-item", umlCommentConnector.CommentItem.Uid);
            writer.WriteEndElement();

        }

        /// <summary>
        /// Unlike the FormattedText overload, this one always writes the element, even for empty
        /// text.
        /// </summary>
        public static void SaveDocumentation(XmlTextWriter xw, string documentation)
        {
            xw.WriteStartElement("documentation");
            xw.WriteString(documentation);
            xw.WriteEndElement();
        }

        /// <summary>
        /// A null path gives null. A path starting with the project file's directory loses that
        /// prefix; any other path is returned unchanged.
        /// </summary>
        public string GetRelativePath(string filename)
        {
            if (filename == null) return null;
            string projectDir = Path.GetDirectoryName(FileName);
            if (filename.StartsWith(projectDir))
            {
                // The +1 drops the separator after the directory. With FileName "C:\p\a.sim" and
                // filename "C:\p\img\x.png", projectDir is "C:\p" and the result is "img\x.png".
                return filename.Substring(projectDir.Length + 1);
            }
            else
            {
                return filename;
            }
        }



        internal static void SaveDocumentation(XmlTextWriter xw, FormattedText documentation)
        {
            // Skipped when the text is null or has zero length, so an empty documentation element
            // is never produced here.
            if (documentation != null && documentation.Length > 0)
            {
                xw.WriteStartElement("documentation");
                documentation.SaveToXml(xw);
                xw.WriteEndElement();
            }
        }

        public static void SaveSourceCodes(XmlTextWriter xw, Dictionary<string, string> sourceCodes)
        {
            // A null or empty dictionary writes nothing. Otherwise each entry becomes one
            // source-code element, with the key as the language and the value as the text.
            if (sourceCodes == null || sourceCodes.Count == 0) return;

            xw.WriteStartElement("source-codes");
            foreach (var item in sourceCodes)
            {
                xw.WriteStartElement("source-code");
                xw.WriteAttributeString("language", item.Key);
                xw.WriteString(item.Value);
                xw.WriteEndElement();
            }
            xw.WriteEndElement();
        }

        /// <summary>
        /// Sets the image's Type to suit the chosen save mode, and that change stays on the image
        /// object, then writes one "image" element. Embedded images carry base64 bytes,
        /// project-directory images carry a file name relative to the resource directory, and links
        /// carry a path made relative by GetRelativePath.
        /// </summary>
        public void WriteImage(ProjectImage image)
        {
            if (image == null) return;
            // Recorded before the switch changes Type. It tells whether the file already sits in
            // the resource directory or still has to be copied there.
            bool isLocalLink = image.Type == ProjectImageType.ProjectDirectoryResource;
            switch (imageSaveType)
            {
                case ImageSaveType.CopyImageToProjectDirectory:
                    image.Type = ProjectImageType.ProjectDirectoryResource;
                    break;
                case ImageSaveType.EmbedImage:
                    image.Type = ProjectImageType.Embedded;
                    break;
                // In relative-link mode an embedded image is turned into a project-directory file,
                // since a relative link needs a file to point at. Every other image becomes a
                // link.
                case ImageSaveType.RelativeLink:
                    if (image.Type == ProjectImageType.Embedded)
                    {
                        image.Type = ProjectImageType.ProjectDirectoryResource;
                    }
                    else
                    {
                        image.Type = ProjectImageType.Link;
                    }
                    break;
            }

            writer.WriteStartElement("image");
            // Links carry no type attribute, while the other two kinds always do.
            if (image.Type != ProjectImageType.Link)
            {
                writer.WriteAttributeString("type", this.ImageTypeToString(image.Type));
            }
            if (image.Type == ProjectImageType.Embedded)
            {
                try
                {
                    // Reads the image file from its full URL. If it can't be read, the element
                    // keeps its type attribute but gets no content.
                    byte[] bytes = File.ReadAllBytes(image.GetFullUrl());
                    writer.WriteBase64(bytes, 0, bytes.Length);
                }
                catch
                {
                    //Ignore the image if not readable
                }
            }
            else if (image.Type == ProjectImageType.ProjectDirectoryResource)
            {
                // Copies the image into the resource directory only when it wasn't there already.
                // The directory is created on demand.
                if (!isLocalLink)
                {
                    string localDir = Project.GetProjectResourceDirectory(fileName);
                    if (!Directory.Exists(localDir))
                    {
                        Directory.CreateDirectory(localDir);
                    }

                    //Copy image to directory and save as i<guid>.png
                    string fileNameUUID = "i" + System.Guid.NewGuid().ToString("N") + ".png";
                    // New random names are drawn until one is unused in the directory, so an
                    // existing resource file is never overwritten.
                    while (File.Exists(Path.Combine(localDir, fileNameUUID)))
                    {
                        fileNameUUID = "i" + System.Guid.NewGuid().ToString("N") + ".png";
                    }
                    string newFilename = Path.Combine(localDir, fileNameUUID);
                    File.Copy(image.GetFullUrl(), newFilename);
                    // Pointing the image at the copy makes later saves take the already-local
                    // branch, so the file isn't copied again.
                    image.Url = fileNameUUID;
                    image.FullUrl = newFilename;
                    writer.WriteString(fileNameUUID);
                }
                else
                {
                    writer.WriteString(image.Url);
                }
            }
            else
            {
                writer.WriteString(GetRelativePath(image.GetFullUrl()));
            }
            writer.WriteEndElement();
        }

        /// <summary>
        /// Gives the attribute text for each image type. Any unlisted value falls back to "Link".
        /// </summary>
        private string ImageTypeToString(ProjectImageType projectImageType)
        {
            switch (projectImageType)
            {
                case ProjectImageType.ProjectDirectoryResource:
                    return "ProjectDirectory";
                case ProjectImageType.Link:
                    return "Link";
                case ProjectImageType.Embedded:
                    return "Embedded";
                default:
                    break;
            }
            return "Link";
        }

        /// <summary>
        /// Wraps an existing XmlTextWriter in a writer tied to a placeholder project in embed-image
        /// mode. Code that needs a SimXmlWriter can then write into another stream, while
        /// MainWriter stays null.
        /// </summary>
        public static SimXmlWriter GetWriter(XmlTextWriter xw)
        {
            return new SimXmlWriter(new Project("ProxyProject"), ImageSaveType.EmbedImage) {Writer = xw};
        }

        /// <summary>
        /// Four equal sides collapse to one number, so Padding(4) gives "4". Otherwise the order is
        /// left, top, right, bottom, so Padding(1,2,3,4) gives "1,2,3,4".
        /// </summary>
        public static string PaddingToString(Padding value)
        {
            if (value.Left == value.Right && value.Right == value.Top && value.Top == value.Bottom)
            {
                return value.Left.ToString(invariantNumberFormat);
            }
            return value.Left.ToString(invariantNumberFormat) + "," + value.Top.ToString(invariantNumberFormat)
                + "," + value.Right.ToString(invariantNumberFormat) + "," + value.Bottom.ToString(invariantNumberFormat);
        }

        /// <summary>
        /// Maps each of the four states to its lower-case name. Any other value throws
        /// ArgumentOutOfRangeException instead of writing an unknown token.
        /// </summary>
        public static string ChangeTrackingStateToString(ChangeTrackingState changeTrackingState)
        {
            switch (changeTrackingState)
            {
                case ChangeTrackingState.Unchanged:
                    return "unchanged";
                case ChangeTrackingState.Changed:
                    return "changed";
                case ChangeTrackingState.Added:
                    return "added";
                case ChangeTrackingState.Removed:
                    return "removed";
            }
            throw new ArgumentOutOfRangeException("changeTrackingState");
        }

        public XmlTextWriter MainWriter
        {
            get { return mainWriter; }
            private set { mainWriter = value; }
        }

        public XmlTextWriter Writer
        {
            get { return writer; }
            set { writer = value; }
        }

        /// <summary>
        /// Written as the root's "version" attribute in every file saved by this class.
        /// </summary>
        private static float currentSupportedFileVersion = 9.2f;



        /// <summary>
        /// Maps the five listed sizes to lower-case names. Any other value gives an empty string.
        /// </summary>
        public static string ThumbnailSizeToString(DiagramThumbnailSize thumbnailSize)
        {
            switch (thumbnailSize)
            {
                case DiagramThumbnailSize.Small:
                    return "small";
                case DiagramThumbnailSize.Normal:
                    return "normal";
                case DiagramThumbnailSize.Large:
                    return "large";
                case DiagramThumbnailSize.Wide:
                    return "wide";
                case DiagramThumbnailSize.High:
                    return "high";
            }
            return "";
        }

        /// <summary>
        /// Adds attributes to whatever element is currently open, so it must be called before any
        /// child content is written, because XmlWriter rejects attributes after content. A null
        /// type adds nothing.
        /// </summary>
        public static void SaveTypeReference(XmlTextWriter xw, UmlType type)
        {
            if (type != null)
            {
                xw.WriteAttributeString("type", type.Name);
                xw.WriteAttributeString("type-id", type.Id);
            }
        }
    }
}
