using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramItems.Flowchart;
using ElleRen.Core.Diagrams.Other;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Importing.Drawio
{
    /// <summary>
    /// Reads a draw.io file (its pages plain or compressed) into flowcharts, one for each page: a
    /// rhombus becomes a decision, an ellipse or a fully rounded box a start or end, any other box a
    /// process, at its place and named by its text; an edge between two boxes becomes a flow. The
    /// diagrams belong to the folder but are not added to it.
    /// </summary>
    public class DrawioImporter
    {
        private readonly Project project;
        private readonly Folder folder;

        public DrawioImporter(Project project, Folder folder)
        {
            this.project = project;
            this.folder = folder;
        }

        public List<Diagram> Import(string fileName)
        {
            XElement root = XDocument.Load(fileName).Root;
            if (root.Name == "mxGraphModel")
                return new List<Diagram> { ImportPage(Path.GetFileNameWithoutExtension(fileName), root) };
            if (root.Name != "mxfile")
                throw new NotSupportedException("The file is no draw.io file.");
            return root.Elements("diagram")
                .Select(page => ImportPage((string)page.Attribute("name"), page.Element("mxGraphModel") ?? Decompress(page.Value)))
                .ToList();
        }

        /// <summary>
        /// A compressed page: base64 of the deflated, URL-encoded model.
        /// </summary>
        private static XElement Decompress(string content)
        {
            using (var input = new DeflateStream(new MemoryStream(Convert.FromBase64String(content.Trim())), CompressionMode.Decompress))
            using (var reader = new StreamReader(input, Encoding.UTF8))
                return XElement.Parse(Uri.UnescapeDataString(reader.ReadToEnd()));
        }

        private Diagram ImportPage(string name, XElement model)
        {
            var diagram = new FlowchartDiagram(folder);
            if (!string.IsNullOrEmpty(name)) diagram.Name = name;
            List<XElement> cells = model.Descendants("mxCell").ToList();
            Dictionary<string, XElement> cellsById = cells.Where(x => x.Attribute("id") != null).ToDictionary(x => (string)x.Attribute("id"));
            var boxes = new Dictionary<string, IConcreteDiagramElement>();

            foreach (XElement cell in cells.Where(x => (string)x.Attribute("vertex") == "1"))
            {
                string style = (string)cell.Attribute("style") ?? "";
                Type type = style.Contains("rhombus") ? typeof(Decision)
                    : style.Contains("ellipse") || style.Contains("arcSize=50") ? typeof(StartEndSymbol)
                    : typeof(Process);
                IModelElement element = ModelElement.CreateModelElementInstance(type, project, GetText(cell));
                IConcreteDiagramElement box = element.CreateDiagramElement();
                box.Bounds = GetBounds(cell, cellsById);
                diagram.AddElement(box);
                boxes[(string)cell.Attribute("id")] = box;
            }

            foreach (XElement cell in cells.Where(x => (string)x.Attribute("edge") == "1"))
            {
                if (!boxes.TryGetValue((string)cell.Attribute("source") ?? "", out IConcreteDiagramElement from)
                    || !boxes.TryGetValue((string)cell.Attribute("target") ?? "", out IConcreteDiagramElement to))
                    continue;
                var flow = (Flow)ModelElement.CreateModelElementInstance(typeof(Flow), project, GetText(cell));
                flow.FromItem = from.ModelElement;
                flow.ToItem = to.ModelElement;
                if (flow.CreateDiagramElement() is ConcreteRelation relation)
                {
                    relation.FromItem = from;
                    relation.ToItem = to;
                    relation.InitializePointsOfRelationLine();
                    diagram.AddElement(relation);
                }
            }
            return diagram;
        }

        /// <summary>
        /// The cell's text without its HTML markup (a line break stays one).
        /// </summary>
        private static string GetText(XElement cell)
        {
            string value = (string)cell.Attribute("value") ?? "";
            value = Regex.Replace(value, @"<br\s*/?>", "\n", RegexOptions.IgnoreCase);
            return WebUtility.HtmlDecode(Regex.Replace(value, "<[^>]+>", "")).Trim();
        }

        /// <summary>
        /// The cell's bounds on the page: a cell placed in another box is placed relative to it.
        /// </summary>
        private static RectangleF GetBounds(XElement cell, Dictionary<string, XElement> cellsById)
        {
            XElement geometry = cell.Element("mxGeometry");
            var bounds = new RectangleF(GetValue(geometry, "x"), GetValue(geometry, "y"), GetValue(geometry, "width"), GetValue(geometry, "height"));
            if (cellsById.TryGetValue((string)cell.Attribute("parent") ?? "", out XElement parent) && (string)parent.Attribute("vertex") == "1")
            {
                RectangleF parentBounds = GetBounds(parent, cellsById);
                bounds.Offset(parentBounds.X, parentBounds.Y);
            }
            return bounds;
        }

        private static float GetValue(XElement geometry, string name)
        {
            string value = (string)geometry?.Attribute(name);
            return value == null ? 0 : float.Parse(value, CultureInfo.InvariantCulture);
        }
    }
}
