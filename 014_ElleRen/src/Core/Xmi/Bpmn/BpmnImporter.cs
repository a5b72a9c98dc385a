/*
 * Builds a new folder from a BPMN 2.0 XML file in two stages. ImportFile first creates model
 * elements for participants, lanes, flow nodes and flows, storing each under its XML id in
 * elementsById. CreateDiagram then turns each BPMNPlane into a diagram by looking up the
 * bpmnElement ids of its shapes and edges in that map. Flows are created after all nodes, so both
 * of their ends can be found by id. Within a diagram, containers are placed before what they hold,
 * and each shape nests in the smallest pool or lane containing its centre.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using ElleRen.Core.DiagramItems;
using ElleRen.Core.DiagramItems.Bpmn;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.Diagrams.Bpmn;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Xmi.Bpmn
{
    /// <summary>
    /// Reads a BPMN 2.0 XML file into a folder that is not yet part of the project: the
    /// participants become pools, the lanes lanes, the events, tasks, sub-processes and gateways
    /// of the processes flow nodes, the sequence and message flows relationships, and each diagram
    /// of the file (BPMN DI) a collaboration diagram with the shapes at their bounds, nested in
    /// the pools and lanes that hold them. A file without diagrams gets one with the flow nodes in
    /// a row.
    /// </summary>
    public class BpmnImporter
    {
        private readonly Project project;
        /// <summary>
        /// Filled by ImportFile and read by CreateDiagram, so flows and diagrams can resolve
        /// sourceRef, targetRef and bpmnElement to the created elements.
        /// </summary>
        private readonly Dictionary<string, IModelElement> elementsById = new Dictionary<string, IModelElement>();

        public BpmnImporter(Project project)
        {
            this.project = project;
        }

        public List<Folder> ImportFile(string fileName)
        {
            XElement definitions = XDocument.Load(fileName).Root;
            // Any root other than a BPMN model definitions element is rejected before anything is
            // created.
            if (definitions.Name != BpmnXml.Model + "definitions")
                throw new NotSupportedException("Only BPMN 2.0 XML files can be imported.");

            // The folder takes the definitions' name, or the file name without its extension when
            // that attribute is missing.
            Folder folder = new Folder(project) { Name = (string)definitions.Attribute("name") ?? Path.GetFileNameWithoutExtension(fileName) };
            foreach (XElement participant in definitions.Descendants(BpmnXml.Model + "participant"))
                Add(folder, participant, new BpmnPool(project, Name(participant)));
            foreach (XElement lane in definitions.Descendants(BpmnXml.Model + "lane"))
                Add(folder, lane, new BpmnLane(project, Name(lane)));
            // Every element of the model namespace is offered to CreateFlowNode; the ones for
            // which it returns null are ignored.
            foreach (XElement node in definitions.Descendants().Where(x => x.Name.Namespace == BpmnXml.Model))
            {
                IModelElement element = BpmnXml.CreateFlowNode(node.Name.LocalName, project, Name(node));
                if (element != null)
                    Add(folder, node, element);
            }
            // A flow whose sourceRef or targetRef is missing or unknown is dropped.
            foreach (XElement flow in definitions.Descendants(BpmnXml.Model + "sequenceFlow").Concat(definitions.Descendants(BpmnXml.Model + "messageFlow")))
            {
                if (!elementsById.TryGetValue((string)flow.Attribute("sourceRef") ?? "", out IModelElement source)
                    || !elementsById.TryGetValue((string)flow.Attribute("targetRef") ?? "", out IModelElement target))
                    continue;
                IAbstractRelation relation = flow.Name.LocalName == "messageFlow"
                    ? new BpmnMessageFlow(project, Name(flow)) : (IAbstractRelation)new BpmnSequenceFlow(project, Name(flow));
                relation.FromItem = source;
                relation.ToItem = target;
                Add(folder, flow, relation);
            }

            List<XElement> planes = definitions.Descendants(BpmnXml.Di + "BPMNPlane").ToList();
            // Each BPMNPlane becomes one diagram, named after its parent BPMNDiagram.
            foreach (XElement plane in planes)
                folder.AddDiagram(CreateDiagram(folder, (string)plane.Parent.Attribute("name"), plane));
            // Without any plane, one diagram is still made, using the row layout.
            if (planes.Count == 0)
                folder.AddDiagram(CreateDiagram(folder, folder.Name, null));
            return new List<Folder> { folder };
        }

        /// <summary>
        /// A missing name attribute gives an empty name.
        /// </summary>
        private static string Name(XElement element) => (string)element.Attribute("name") ?? "";

        /// <summary>
        /// An element without an id still goes into the folder, but no flow or shape can refer to
        /// it. A repeated id points the map at the later element, while both stay in the folder.
        /// </summary>
        private void Add(Folder folder, XElement source, IModelElement element)
        {
            string id = (string)source.Attribute("id");
            if (id != null)
                elementsById[id] = element;
            folder.AddElementToRepository(element);
        }

        private Diagram CreateDiagram(Folder folder, string name, XElement plane)
        {
            var diagram = new BpmnCollaborationDiagram(folder);
            // An empty or missing name keeps the diagram's default name.
            if (!string.IsNullOrEmpty(name)) diagram.Name = name;
            // Holds the diagram element of each model element, used to find containers and flow
            // ends; a second shape of the same element replaces the first here.
            var items = new Dictionary<IModelElement, IConcreteDiagramElement>();

            // Pools first and lanes next, so that they lie below what they hold.
            var shapes = plane == null
                ? elementsById.Values.Where(x => !(x is IAbstractRelation)).Distinct()
                    .Select((x, i) => (Element: x, Bounds: new RectangleF(40 + i * 140, 40, 100, 80)))
                : plane.Elements(BpmnXml.Di + "BPMNShape")
                    .Where(x => elementsById.ContainsKey((string)x.Attribute("bpmnElement") ?? ""))
                    .Select(x => (Element: elementsById[(string)x.Attribute("bpmnElement")], Bounds: GetBounds(x.Element(BpmnXml.Dc + "Bounds"))));
            // Without a plane, element i stands at x = 40 + 140·i, y = 40, 100 by 80, so the third
            // (i = 2) is at x = 320. The boxes are 40 apart, so no centre falls in another box and
            // nothing nests. OrderBy is stable, so items of one kind keep their order.
            foreach (var shape in shapes.OrderBy(x => x.Element is BpmnPool ? 0 : x.Element is BpmnLane ? 1 : 2))
            {
                IConcreteDiagramElement item = shape.Element.CreateDiagramElement();
                item.Bounds = shape.Bounds;
                // The container is the smallest pool or lane already placed that contains the
                // shape's centre and accepts the item. For example, with a pool at 0,0,600×300 and
                // a lane at 30,0,570×150, a task centred at 100,75 lies in both and goes to the
                // lane (area 85500 against 180000).
                IConcreteDiagramElement container = items.Values
                    .Where(x => (x.ModelElement is BpmnPool || x.ModelElement is BpmnLane) && x.Bounds.Contains(Center(shape.Bounds)) && x.CanBeUsedAsContainerFor(item))
                    .OrderBy(x => x.Bounds.Width * x.Bounds.Height).FirstOrDefault();
                diagram.AddElement(item);
                if (container != null)
                {
                    item.Container = container;
                    // The file's bounds are set again after Container, so the item ends at them
                    // whatever the assignment did to its bounds.
                    item.Bounds = shape.Bounds;
                }
                items[shape.Element] = item;
            }

            // Without a plane, every relation is laid out with no edge; with a plane, only edges
            // whose bpmnElement names a relation are used.
            var relations = plane == null
                ? elementsById.Values.OfType<IAbstractRelation>().Distinct().Select(x => (Relation: x, Edge: (XElement)null))
                : plane.Elements(BpmnXml.Di + "BPMNEdge").Select(x => (Relation: (elementsById.TryGetValue((string)x.Attribute("bpmnElement") ?? "", out IModelElement e) ? e : null) as IAbstractRelation, Edge: x)).Where(x => x.Relation != null);
            foreach (var (relation, edge) in relations)
            {
                // A flow is drawn only when both its ends have shapes on this diagram.
                if (!items.TryGetValue(relation.FromItem, out IConcreteDiagramElement from) || !items.TryGetValue(relation.ToItem, out IConcreteDiagramElement to))
                    continue;
                if (relation.CreateDiagramElement() is ConcreteRelation item)
                {
                    item.FromItem = from;
                    item.ToItem = to;
                    // The file's waypoints where it has them; otherwise the ends face each other as the connector tool sets them.
                    List<PointF> waypoints = edge?.Elements(BpmnXml.DdDi + "waypoint").Select(GetPoint).ToList();
                    // With no edge, waypoints is null and the lifted comparison is false, so the
                    // default points are used. A single waypoint is not enough either.
                    if (waypoints?.Count >= 2)
                    {
                        item.SetLinePoints(waypoints);
                        item.UpdatePoints(true);
                    }
                    else
                        item.InitializePointsOfRelationLine();
                    diagram.AddElement(item);
                }
            }
            return diagram;
        }

        private static PointF Center(RectangleF bounds) => new PointF(bounds.X + bounds.Width / 2, bounds.Y + bounds.Height / 2);

        /// <summary>
        /// A missing x or y counts as 0; text that is not a number makes float.Parse throw.
        /// </summary>
        private static PointF GetPoint(XElement point) => new PointF(float.Parse((string)point.Attribute("x") ?? "0", CultureInfo.InvariantCulture), float.Parse((string)point.Attribute("y") ?? "0", CultureInfo.InvariantCulture));

        /// <summary>
        /// A missing Bounds element gives an empty rectangle at 0,0, because every value then reads
        /// as 0.
        /// </summary>
        private static RectangleF GetBounds(XElement bounds)
        {
            float Value(string name) => float.Parse((string)bounds?.Attribute(name) ?? "0", CultureInfo.InvariantCulture);
            return new RectangleF(Value("x"), Value("y"), Value("width"), Value("height"));
        }
    }
}
