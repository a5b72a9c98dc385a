/*
 * Builds a MigraDoc document for a project and hands it to the derived class's SaveDocument. The
 * first section is a title page from Settings. One content section follows, holding each model's
 * heading and documentation, then for each diagram its heading, documentation, rendered PNG image
 * and a table of its items. Images are written as numbered PNG files under tempPath and added to
 * the document by file path, so the directory is created first and deleted only after saving.
 * tempImageIndex is shared by all diagram calls and moves forward once per exported image.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.IO;

using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramItems.UmlObjects;
using ElleRen.Core.Projecting;
using ElleRen.Core.Utils;

using MigraDoc.DocumentObjectModel;
using MigraDoc.DocumentObjectModel.Tables;

namespace ElleRen.Exporting.Documentation
{
    /// <summary>
    /// Represents a documentation generator that creates document from DOM.
    /// </summary>
    public abstract class DomDocumentationGenerator : DocumentationGenerator
    {
        /// <summary>
        /// Represents the DOM document.
        /// </summary>
        private MigraDoc.DocumentObjectModel.Document document;

        /// <summary>
        /// Represents the path to directory with temporary files.
        /// </summary>
        private string tempPath;

        /// <summary>
        /// Represents the temporary file index.
        /// </summary>
        private int tempImageIndex;

        /// <summary>
        /// When overrided in derived class, provides document saving.
        /// </summary>
        /// <param name="document">
        /// Document to be saved.
        /// </param>
        protected abstract void SaveDocument(MigraDoc.DocumentObjectModel.Document document);

        /// <summary>
        /// Gets or sets the path to directory with temporary files.
        /// </summary>
        public string TempPath
        {
            get { return this.tempPath; }
            set { this.tempPath = value; }
        }

        /// <summary>
        /// Gets or sets the temporary file index.
        /// </summary>
        public int TempImageIndex
        {
            get { return tempImageIndex; }
            set { tempImageIndex = value; }
        }

        /// <summary>
        /// Initializes a new instance of <see cref="DomDocumentationGenerator" /> class.
        /// </summary>
        /// <param name="project">
        /// Project to be documented.
        /// </param>
        /// <param name="tempPath">
        /// Temporary path.
        /// </param>
        public DomDocumentationGenerator(Project project, string tempPath)
            : base(project)
        {
            // The directory is not created here; Generate creates it before any image is written.
            this.tempPath = tempPath;
        }

        /// <summary>
        /// Generates document and saves it.
        /// </summary>
        public override void Generate()
        {
            // CreateDirectory also succeeds when the directory already exists, and it must exist
            // before PngDiagramExporter writes files into it.
            Directory.CreateDirectory(tempPath);

            // A fresh document is built on each call, but tempImageIndex is not reset here, so
            // image numbering continues from its current value unless the property is set.
            document = new Document();

            GenerateTitlePage();
            GenerateContent();

            // Saving has to come before the deletion below, because image elements only hold paths
            // into the temporary directory.
            SaveDocument(document);

            DeleteTemporaryFiles();
        }

        /// <summary>
        /// Deletes temporary files.
        /// </summary>
        private void DeleteTemporaryFiles()
        {
            // Any failure to delete is swallowed, so leftover temporary files do not fail an
            // export that has already been saved.
            try
            {
                Directory.Delete(tempPath, true);
            }
            catch { }
        }

        /// <summary>
        /// Generates title page.
        /// </summary>
        private void GenerateTitlePage()
        {
            Section section = document.AddSection();
            // Each section gets its own clone of the default page setup; GenerateDiagramContent
            // and GenerateElementTable later read its page size and margins.
            section.PageSetup = this.document.DefaultPageSetup.Clone();

            Paragraph title = section.AddParagraph();
            title.Format.Alignment = ParagraphAlignment.Center;
            // Null text settings become empty paragraphs, but every font setting must be non-null
            // because GetFont reads its properties.
            title.AddText(Settings.Title ?? "");
            title.Format.Font = (DocumentUtils.GetFont(Settings.TitleFont));
            // Outline levels form the document outline: the title is Level1, model headings Level2
            // and diagram headings Level3, while the other title lines are body text.
            title.Format.OutlineLevel = OutlineLevel.Level1;
            title.Format.SpaceAfter = 20;

            Paragraph subtitle = section.AddParagraph();
            subtitle.Format.Alignment = ParagraphAlignment.Center;
            subtitle.AddText(Settings.Subtitle ?? "");
            subtitle.Format.Font = (DocumentUtils.GetFont(Settings.SubtitleFont));
            subtitle.Format.OutlineLevel = OutlineLevel.BodyText;
            subtitle.Format.SpaceAfter = 20;

            Paragraph author = section.AddParagraph();
            author.Format.Alignment = ParagraphAlignment.Center;
            author.AddText(Settings.Author ?? "");
            author.Format.Font = DocumentUtils.GetFont(Settings.AuthorFont);
            author.Format.OutlineLevel = OutlineLevel.BodyText;
            author.Format.SpaceAfter = 20;

            Paragraph company = section.AddParagraph();
            company.Format.Alignment = ParagraphAlignment.Center;
            company.AddText(Settings.Company ?? "");
            company.Format.Font = DocumentUtils.GetFont(Settings.AuthorFont);
            company.Format.OutlineLevel = OutlineLevel.BodyText;
            company.Format.SpaceAfter = 20;
        }

        private void GenerateTableOfContent()
        {
            Section section = document.AddSection();
            section.PageSetup = this.document.DefaultPageSetup.Clone();

            foreach (Model model in project.Models)
            {
                Paragraph paragraph = section.AddParagraph();
                paragraph.AddText(model.Name ?? "");
            }
        }

        /// <summary>
        /// Generates content.
        /// </summary>
        private void GenerateContent()
        {
            Section section = document.AddSection();
            section.PageSetup = this.document.DefaultPageSetup.Clone();

            foreach (Model model in project.Models)
            {
                GenerateModelContent(section, model);
            }
        }

        private void GenerateModelContent(Section section, Model model)
        {
            Paragraph heading = section.AddParagraph();
            heading.AddText(model.Name ?? "");
            heading.Format.Font = DocumentUtils.GetFont(Settings.Heading1Font);
            heading.Format.OutlineLevel = OutlineLevel.Level2;
            heading.Format.SpaceAfter = 20;

            {
                Paragraph documentation = section.AddParagraph();
                // Documentation passes through ConvertRtfToText before being added as the
                // paragraph's text.
                documentation.AddText(StringUtils.ConvertRtfToText(model.Documentation ?? ""));
                documentation.Format.Font = DocumentUtils.GetFont(Settings.ParagraphFont);
                documentation.Format.SpaceAfter = 20;
            }

            foreach (Diagram diagram in model.Diagrams)
            {
                GenerateDiagramContent(section, diagram);
            }
        }

        private void GenerateDiagramContent(Section section, Diagram diagram)
        {
            Paragraph heading = section.AddParagraph();
            heading.AddText(diagram.Name ?? "");
            heading.Format.Font = DocumentUtils.GetFont(Settings.Heading2Font);
            heading.Format.OutlineLevel = OutlineLevel.Level3;
            heading.Format.SpaceAfter = 20;

            {
                Paragraph documentation = section.AddParagraph();
                documentation.AddText(StringUtils.ConvertRtfToText(diagram.Documentation ?? ""));
                documentation.Format.Font = DocumentUtils.GetFont(Settings.ParagraphFont);
                documentation.Format.SpaceAfter = 20;
            }

            PngDiagramExporter exporter = new PngDiagramExporter(diagram);
            // File names come from the running index, for example "0.png" for the first diagram
            // and "1.png" for the next, so images in one run do not overwrite each other.
            string fileName = Path.Combine(tempPath, tempImageIndex + ".png");
            exporter.ExportToFile(fileName);
            tempImageIndex++;

            // The diagram's size is what sets the image's size in the document.
            System.Drawing.Size imageSize = exporter.Diagram.GetSize();

            Paragraph paragraph = section.AddParagraph();
            paragraph.Format.Alignment = ParagraphAlignment.Center;

            MigraDoc.DocumentObjectModel.Shapes.Image image = paragraph.AddImage(fileName);
            // Pixel size is divided by 50 using integer division, so a 640 x 480 diagram becomes
            // 12 cm x 9 cm, with the fraction dropped.
            image.Width = new Unit(imageSize.Width / 50, UnitType.Centimeter);
            image.Height = new Unit(imageSize.Height / 50, UnitType.Centimeter);
            // Casting a Unit to float gives points, so the image size and the usable width between
            // the margins are compared in the same unit.
            float pageWidth = (float)section.PageSetup.PageWidth - (float)section.PageSetup.LeftMargin - (float)section.PageSetup.RightMargin;
            if ((float)image.Width > pageWidth)
            {
                image.Width = new Unit(pageWidth);
            }
            float pageHeight = (float)section.PageSetup.PageHeight - (float)section.PageSetup.TopMargin - (float)section.PageSetup.BottomMargin;
            if ((float)image.Height > pageHeight)
            {
                image.Height = new Unit(pageHeight);
            }
            image.LockAspectRatio = true;
            paragraph.Format.Font = DocumentUtils.GetFont(Settings.ParagraphFont);
            paragraph.Format.SpaceAfter = 20;

            // All of the diagram's items are passed in; the table decides which of them become
            // rows.
            GenerateElementTable(section, diagram.AllItems);
        }

        private void GenerateElementTable(Section section, ReadOnlyCollection<ConcreteDiagramItem> items)
        {
            Table table = section.AddTable();

            table.Borders.Color = Colors.Black;
            table.Borders.Width = 0.3;

            table.AddColumn("2cm");
            table.AddColumn("5cm");
            // The first two columns take 7 cm, so the third column fills the rest of the text
            // width. For example, a 21 cm page with 2.5 cm margins leaves 21 - 2.5 - 2.5 - 7 = 9
            // cm.
            table.AddColumn(String.Concat(section.PageSetup.PageWidth.Centimeter - section.PageSetup.RightMargin.Centimeter - section.PageSetup.LeftMargin.Centimeter - 7, "cm"));

            Row row = table.AddRow();
            // As a heading row, it is repeated at the top of each page when the table breaks
            // across pages.
            row.HeadingFormat = true;
            row.Cells[0].AddParagraph("ID");
            row.Cells[1].AddParagraph("Name");
            row.Cells[2].AddParagraph("Description");
            row.Format.Font.Bold = true;

            // Relations and comments are left out of the table, and the check below also skips
            // items without a DiagramItem.
            List<ConcreteDiagramItem> rowItems = items.Where(x => !(x is ConcreteRelation) && !(x is ConcreteUmlComment)).ToList();

            foreach (ConcreteDiagramItem diagramItem in rowItems)
            {
                if (diagramItem.DiagramItem != null)
                {
                    row = table.AddRow();
                    row.Cells[0].AddParagraph(diagramItem.DiagramItem.CustomID ?? "");
                    row.Cells[1].AddParagraph(diagramItem.DiagramItem.Name ?? "");
                    row.Cells[2].AddParagraph(StringUtils.ConvertRtfToText(diagramItem.DiagramItem.Documentation ?? ""));
                }
            }

            // An empty paragraph with 20 points of space after it separates the table from
            // whatever heading comes next.
            section.AddParagraph("").Format.SpaceAfter = 20;
        }
    }
}
