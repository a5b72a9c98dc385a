/*
 * Export builds one diagram page per entry of Diagrams, in order, under a single mxfile root and
 * saves it to the file name. GetPage first gives every element an id, then writes the two fixed
 * root cells, every box, and after them every edge, so edges can name boxes as source and target.
 * Label, GetPoint and Format put names, points and numbers into the form the XML holds.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Xml.Linq;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramItems.Flowchart;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Exporting.Drawio
{
    /// <summary>
    /// Writes diagrams to a draw.io file (uncompressed mxGraph XML), a page for each diagram: each
    /// element a box (a rhombus for a decision, a rounded box for a start or end) at its bounds,
    /// labelled with its name, and each relationship an edge between the boxes of its ends,
    /// through its bend points, labelled with its name.
    /// </summary>
    public class DrawioExporter
    {
        public List<Diagram> Diagrams { get; } = new List<Diagram>();

        public void Export(string fileName)
        {
            // Select with GetPage uses the indexed overload, so page ids run page1, page2… in list
            // order; an empty list saves an mxfile with no pages.
            new XDocument(new XElement("mxfile", new XAttribute("host", "ElleRen"),
                Diagrams.Select(GetPage))).Save(fileName);
        }

        private static XElement GetPage(Diagram diagram, int index)
        {
            // Ids are given to all elements, relations included, before any cell is written;
            // numbering starts at e2, so the third element gets e4.
            var ids = new Dictionary<IConcreteDiagramElement, string>();
            foreach (IConcreteDiagramElement element in diagram.AllElements)
                ids[element] = "e" + (ids.Count + 2).ToString(CultureInfo.InvariantCulture);

            // Cell 0 is the model root and cell 1 the layer that every box and edge below names as
            // parent.
            var root = new XElement("root",
                new XElement("mxCell", new XAttribute("id", "0")),
                new XElement("mxCell", new XAttribute("id", "1"), new XAttribute("parent", "0")));
            foreach (IConcreteDiagramElement element in diagram.AllElements.Where(x => !(x is ConcreteRelation)))
            {
                // Geometry is the element's bounds in diagram units, unshifted and unscaled.
                root.Add(new XElement("mxCell", new XAttribute("id", ids[element]), new XAttribute("value", Label(element.Name)),
                    new XAttribute("style", GetStyle(element)), new XAttribute("vertex", "1"), new XAttribute("parent", "1"),
                    new XElement("mxGeometry", new XAttribute("x", Format(element.Bounds.X)), new XAttribute("y", Format(element.Bounds.Y)),
                        new XAttribute("width", Format(element.Bounds.Width)), new XAttribute("height", Format(element.Bounds.Height)),
                        new XAttribute("as", "geometry"))));
            }
            foreach (ConcreteRelation relation in diagram.AllElements.OfType<ConcreteRelation>())
            {
                var cell = new XElement("mxCell", new XAttribute("id", ids[relation]), new XAttribute("value", Label(relation.Name)),
                    new XAttribute("style", "endArrow=classic;html=1;"), new XAttribute("edge", "1"), new XAttribute("parent", "1"));
                // An end missing from this diagram's ids gets no source or target attribute; the
                // edge then hangs on its sourcePoint or targetPoint alone.
                if (relation.FromItem != null && ids.ContainsKey(relation.FromItem)) cell.Add(new XAttribute("source", ids[relation.FromItem]));
                if (relation.ToItem != null && ids.ContainsKey(relation.ToItem)) cell.Add(new XAttribute("target", ids[relation.ToItem]));
                // With no points, FirstOrDefault and LastOrDefault give (0,0) for both ends.
                List<PointF> points = relation.AllPoints;
                var geometry = new XElement("mxGeometry", new XAttribute("relative", "1"), new XAttribute("as", "geometry"),
                    GetPoint(points.FirstOrDefault(), "sourcePoint"), GetPoint(points.LastOrDefault(), "targetPoint"));
                // Only the inner points become waypoints: with four points the second and third
                // are written; with two the edge is straight and no Array is added.
                if (points.Count > 2)
                    geometry.Add(new XElement("Array", new XAttribute("as", "points"), points.Skip(1).Take(points.Count - 2).Select(x => GetPoint(x, null))));
                cell.Add(geometry);
                root.Add(cell);
            }
            return new XElement("diagram", new XAttribute("id", "page" + (index + 1).ToString(CultureInfo.InvariantCulture)),
                new XAttribute("name", diagram.Name ?? ""), new XElement("mxGraphModel", root));
        }

        /// <summary>
        /// A null model element matches neither type and gets the plain box.
        /// </summary>
        private static string GetStyle(IConcreteDiagramElement element)
        {
            if (element.ModelElement is Decision)
                return "rhombus;whiteSpace=wrap;html=1;";
            if (element.ModelElement is StartEndSymbol)
                return "rounded=1;arcSize=50;whiteSpace=wrap;html=1;";
            return "rounded=0;whiteSpace=wrap;html=1;";
        }

        /// <summary>
        /// The name as the HTML that the labels hold (html=1), its line breaks kept.
        /// </summary>
        private static string Label(string name)
        {
            // Encoding comes before the replacements so the inserted br tags stay unescaped; \r\n
            // is replaced first so a two-character break gives one br. Example: "A<B\nC" becomes
            // "A&lt;B<br>C".
            return WebUtility.HtmlEncode(name ?? "").Replace("\r\n", "<br>").Replace("\n", "<br>");
        }

        private static XElement GetPoint(PointF point, string role)
        {
            var element = new XElement("mxPoint", new XAttribute("x", Format(point.X)), new XAttribute("y", Format(point.Y)));
            // Waypoints inside the points Array are written without a role.
            if (role != null) element.Add(new XAttribute("as", role));
            return element;
        }

        private static string Format(float value)
        {
            // The invariant culture writes 12.5 as "12.5", never "12,5", whatever the machine's
            // culture.
            return value.ToString(CultureInfo.InvariantCulture);
        }
    }
}
