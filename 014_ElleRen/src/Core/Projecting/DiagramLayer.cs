using System.Collections.ObjectModel;
using System.Xml;
using System.Xml.Linq;
using ElleRen.Core.ProjectXml;

namespace ElleRen.Core.Projecting
{
    /// <summary>
    /// A layer of a diagram: its elements in drawing order, and whether it is shown, can be
    /// edited and is locked. Elements are found by area through a spatial index.
    /// </summary>
    [Serializable]
    public class DiagramLayer
    {
        private readonly List<IConcreteDiagramElement> elements = new List<IConcreteDiagramElement>();
        [NonSerialized]
        private DiagramLayerSpatialIndex spatialIndex = new DiagramLayerSpatialIndex();
        private long version;

        public DiagramLayer(Diagram diagram, string name)
        {
            this.Diagram = diagram;
            this.Name = name;
        }

        public Diagram Diagram { get; private set; }
        public Project Project { get { return Diagram?.Project; } }
        public string Name { get; set; }
        public bool Visible { get; set; } = true;
        public bool Enabled { get; set; } = true;
        public bool Locked { get; set; }

        public ReadOnlyCollection<IConcreteDiagramElement> Elements { get { return elements.AsReadOnly(); } }

        /// <summary>The elements by their order index, the lowest drawn first.</summary>
        public List<IConcreteDiagramElement> OrderedElements
        {
            get { return elements.OrderBy(e => e.OrderIndex).ToList(); }
        }

        public void AddElement(IConcreteDiagramElement element)
        {
            AddElement(element, false);
        }

        /// <summary>Adds the element on top, or where its order index puts it when keepOrderIndex is set.</summary>
        public void AddElement(IConcreteDiagramElement element, bool keepOrderIndex)
        {
            if (element == null || elements.Contains(element)) return;
            if (!keepOrderIndex)
                element.OrderIndex = elements.Count == 0 ? 0 : elements.Max(e => e.OrderIndex) + 1;
            elements.Add(element);
            element.Layer = this;
            version++;
        }

        /// <summary>Takes every element out of the layer (the diagram's other layers keep theirs).</summary>
        public void Clear()
        {
            elements.Clear();
            version++;
        }

        public bool RemoveElement(IConcreteDiagramElement element)
        {
            if (!elements.Remove(element)) return false;
            version++;
            return true;
        }

        public void MoveToLayer(IConcreteDiagramElement element, DiagramLayer target)
        {
            if (target == null || target == this || !RemoveElement(element)) return;
            target.AddElement(element);
        }

        /// <summary>Gives each element the order index that the dictionary holds for it.</summary>
        public void SetElementOrder(IDictionary<IConcreteDiagramElement, int> order)
        {
            foreach (KeyValuePair<IConcreteDiagramElement, int> pair in order)
                pair.Key.OrderIndex = pair.Value;
            version++;
        }

        /// <summary>Gives the elements the order of the list: the first gets index 0.</summary>
        public void SetElementOrder(IList<IConcreteDiagramElement> orderedElements)
        {
            for (int i = 0; i < orderedElements.Count; i++) orderedElements[i].OrderIndex = i;
            version++;
        }

        public IList<IConcreteDiagramElement> GetElementsIntersecting(RectangleF area, bool allowRecalculation)
        {
            if (spatialIndex == null) spatialIndex = new DiagramLayerSpatialIndex();
            if (allowRecalculation) spatialIndex.Reset();
            return spatialIndex.Query(OrderedElements, version, area);
        }

        public void Save(SimXmlWriter sxw)
        {
            XmlTextWriter xw = sxw.Writer;
            xw.WriteStartElement("layer");
            xw.WriteAttributeString("name", Name ?? "");
            xw.WriteAttributeString("visible", Visible ? "true" : "false");
            xw.WriteAttributeString("enabled", Enabled ? "true" : "false");
            xw.WriteAttributeString("locked", Locked ? "true" : "false");
            foreach (IConcreteDiagramElement element in OrderedElements)
                element.BaseElement.Save(sxw);
            xw.WriteEndElement();
        }

        /// <summary>
        /// Reads a layer that Save wrote; each element is made again by its model element, which
        /// must already be in the project. Its details are read from an "item"; an "element"
        /// (written before the details were saved) holds its layout alone.
        /// </summary>
        public static DiagramLayer Load(SimXmlReader reader, Diagram diagram, XElement elem)
        {
            DiagramLayer layer = new DiagramLayer(diagram, (string)elem.Attribute("name"));
            layer.Visible = (string)elem.Attribute("visible") != "false";
            layer.Enabled = (string)elem.Attribute("enabled") != "false";
            layer.Locked = (string)elem.Attribute("locked") == "true";
            var containers = new List<(IConcreteDiagramElement Element, string Container)>();
            foreach (XElement elementXml in elem.Elements("element"))
            {
                IModelElement model = diagram.Project?.GetModelElementById((string)elementXml.Attribute("model"), false);
                if (model == null) continue;
                IConcreteDiagramElement element = model.CreateDiagramElement();
                element.LoadLayout(elementXml);
                layer.AddElement(element);
                containers.Add((element, (string)elementXml.Attribute("container")));
            }
            // Nested elements go back into the containers that SaveLayoutAttributes named.
            foreach (var (element, container) in containers.Where(x => x.Container != null))
            {
                IConcreteDiagramElement found = layer.elements.FirstOrDefault(x => x.Iid == container);
                if (found != null)
                    element.SetContainer(found, true);
            }
            foreach (XElement itemXml in elem.Elements("item"))
            {
                IConcreteDiagramElement element = ConcreteDiagramElementBase.Load(reader, diagram, itemXml)?.Specification;
                if (element != null) layer.AddElement(element);
            }
            return layer;
        }
    }
}
