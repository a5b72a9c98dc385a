/*
 * Builds one BPMN definitions element for a list of diagrams and saves it. ExportToFile gives each
 * diagram an id prefix. ExportDiagram adds that diagram's collaboration and processes straight
 * into the definitions and hands back its BPMNDiagram, which ExportToFile keeps until every
 * diagram is done. Within a diagram, pools become participants with processes of their own, and
 * ProcessOf sends each node and sequence flow to the process of its nearest enclosing pool. Only
 * the items written as model elements get shapes or edges in the layout, and every id is the
 * prefix plus the model element's Uid.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using ElleRen.Core.DiagramItems.Bpmn;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Xmi.Bpmn
{
    /// <summary>
    /// Writes diagrams to a BPMN 2.0 XML file with their layout (BPMN DI). Each diagram is a
    /// process, and each pool on it a participant with a process of its own: the events, tasks,
    /// sub-processes and gateways inside it (else the diagram's), its lanes and the sequence
    /// flows between them; message flows join the participants in a collaboration.
    /// </summary>
    public class BpmnExporter
    {
        private readonly Project project;
        private readonly List<Diagram> diagrams;

        public BpmnExporter(Project project, List<Diagram> diagrams)
        {
            this.project = project;
            this.diagrams = diagrams;
        }

        /// <summary>
        /// Writes the whole file in one pass; an empty diagram list gives a definitions element
        /// with nothing in it.
        /// </summary>
        public void ExportToFile(string fileName)
        {
            var definitions = new XElement(BpmnXml.Model + "definitions",
                new XAttribute(XNamespace.Xmlns + "bpmndi", BpmnXml.Di), new XAttribute(XNamespace.Xmlns + "dc", BpmnXml.Dc),
                new XAttribute(XNamespace.Xmlns + "di", BpmnXml.DdDi), new XAttribute("id", "Definitions"),
                new XAttribute("name", project.Name ?? ""), new XAttribute("targetNamespace", "http://www.omg.org/spec/BPMN/20100524/MODEL"));
            // The file holds all the processes before all the diagrams.
            var layouts = new List<XElement>();
            // The prefixes D1_, D2_ and so on keep ids apart when one model element stands on
            // several diagrams, because each diagram repeats its elements' Uids.
            for (int i = 0; i < diagrams.Count; i++)
                layouts.Add(ExportDiagram(definitions, diagrams[i], "D" + (i + 1).ToString(CultureInfo.InvariantCulture) + "_"));
            definitions.Add(layouts);
            new XDocument(definitions).Save(fileName);
        }

        /// <summary>
        /// With prefix D2_ and Uid u1, the element's own id is D2_u1. Callers add P, S or E to the
        /// prefix for a pool's process (D2_Pu1), a shape (D2_Su1) or an edge (D2_Eu1), so none of
        /// these clash with the element's own id.
        /// </summary>
        private static string Id(string prefix, IModelElement element) => prefix + element.Uid;

        /// <summary>
        /// Adds the diagram's collaboration and processes to the definitions; returns its layout.
        /// </summary>
        private XElement ExportDiagram(XElement definitions, Diagram diagram, string prefix)
        {
            List<IConcreteDiagramElement> items = diagram.AllElements.ToList();
            List<IConcreteDiagramElement> pools = items.Where(x => x.ModelElement is BpmnPool).ToList();
            var processes = new Dictionary<IConcreteDiagramElement, XElement>();
            // The diagram's own process collects every node and sequence flow that no pool
            // encloses.
            XElement mainProcess = new XElement(BpmnXml.Model + "process", new XAttribute("id", prefix + "Process"),
                new XAttribute("name", diagram.Name ?? ""), new XAttribute("isExecutable", "false"));
            XElement collaboration = new XElement(BpmnXml.Model + "collaboration", new XAttribute("id", prefix + "Collaboration"));
            foreach (IConcreteDiagramElement pool in pools)
            {
                // The pool's participant keeps the element's plain id and points to its process
                // through the P id.
                var process = new XElement(BpmnXml.Model + "process", new XAttribute("id", Id(prefix + "P", pool.ModelElement)), new XAttribute("isExecutable", "false"));
                processes[pool] = process;
                collaboration.Add(new XElement(BpmnXml.Model + "participant", new XAttribute("id", Id(prefix, pool.ModelElement)),
                    new XAttribute("name", pool.Name ?? ""), new XAttribute("processRef", Id(prefix + "P", pool.ModelElement))));
            }
            // Walks up the container chain from the item's parent and stops at the first pool it
            // meets, so a node inside a lane inside a pool lands in that pool's process. An item
            // with no enclosing pool falls to mainProcess.
            XElement ProcessOf(IConcreteDiagramElement item)
            {
                for (IConcreteDiagramElement container = item.Container; container != null; container = container.Container)
                    if (processes.TryGetValue(container, out XElement process)) return process;
                return mainProcess;
            }

            // Lanes are grouped by the process they fall in, so each process gets a single
            // laneSet, named after the process id with _Lanes appended. A lane's flowNodeRef list
            // holds every tagged item nested anywhere beneath it, not only its direct children.
            foreach (IGrouping<XElement, IConcreteDiagramElement> lanes in items.Where(x => x.ModelElement is BpmnLane).GroupBy(ProcessOf))
            {
                lanes.Key.Add(new XElement(BpmnXml.Model + "laneSet", new XAttribute("id", lanes.Key.Attribute("id").Value + "_Lanes"),
                    lanes.Select(lane => new XElement(BpmnXml.Model + "lane", new XAttribute("id", Id(prefix, lane.ModelElement)), new XAttribute("name", lane.Name ?? ""),
                        items.Where(x => BpmnXml.GetTag(x.ModelElement) != null && IsIn(x, lane))
                            .Select(x => new XElement(BpmnXml.Model + "flowNodeRef", Id(prefix, x.ModelElement)))))));
            }
            // Lists what has a model element in the file, in the order the shapes will be written:
            // pools, lanes, nodes, then flows.
            var exported = new List<IConcreteDiagramElement>(pools);
            exported.AddRange(items.Where(x => x.ModelElement is BpmnLane));
            // Only items for which BpmnXml.GetTag gives an element name are written as flow nodes;
            // nothing else on the diagram besides pools, lanes and flows reaches the file.
            foreach (IConcreteDiagramElement item in items.Where(x => BpmnXml.GetTag(x.ModelElement) != null))
            {
                ProcessOf(item).Add(new XElement(BpmnXml.Model + BpmnXml.GetTag(item.ModelElement),
                    new XAttribute("id", Id(prefix, item.ModelElement)), new XAttribute("name", item.Name ?? "")));
                exported.Add(item);
            }
            // A relation is written only when both its ends were written, so no flow refers to an
            // id the file lacks.
            foreach (ConcreteRelation relation in items.OfType<ConcreteRelation>().Where(x => x.FromItem != null && x.ToItem != null
                && exported.Contains(x.FromItem) && exported.Contains(x.ToItem)))
            {
                bool message = relation.ModelElement is BpmnMessageFlow;
                // Other relations are skipped before they reach exported, so they get no edge
                // either.
                if (!message && !(relation.ModelElement is BpmnSequenceFlow))
                    continue;
                var flow = new XElement(BpmnXml.Model + (message ? "messageFlow" : "sequenceFlow"), new XAttribute("id", Id(prefix, relation.ModelElement)),
                    new XAttribute("name", relation.Name ?? ""), new XAttribute("sourceRef", Id(prefix, relation.FromItem.ModelElement)),
                    new XAttribute("targetRef", Id(prefix, relation.ToItem.ModelElement)));
                (message ? collaboration : ProcessOf(relation.FromItem)).Add(flow);
                exported.Add(relation);
            }

            // The collaboration has children when the diagram holds at least one pool or one
            // written message flow.
            bool hasCollaboration = collaboration.HasElements;
            if (hasCollaboration)
                definitions.Add(collaboration);
            // The main process is written when it has content, or when there is no collaboration,
            // so the plane always has something to refer to. An empty main process beside a
            // collaboration is dropped, and so is its participant.
            if (mainProcess.HasElements || !hasCollaboration)
            {
                definitions.Add(mainProcess);
                // The diagram's own process takes part in the collaboration as well.
                if (hasCollaboration)
                    collaboration.AddFirst(new XElement(BpmnXml.Model + "participant", new XAttribute("id", prefix + "Participant"),
                        new XAttribute("name", diagram.Name ?? ""), new XAttribute("processRef", prefix + "Process")));
            }
            // Pool processes are added even when empty, since each participant's processRef names
            // one.
            definitions.Add(processes.Values);
            // The plane refers to the collaboration when there is one, else to the main process.
            return new XElement(BpmnXml.Di + "BPMNDiagram", new XAttribute("id", prefix + "Diagram"), new XAttribute("name", diagram.Name ?? ""),
                new XElement(BpmnXml.Di + "BPMNPlane", new XAttribute("id", prefix + "Plane"),
                    new XAttribute("bpmnElement", hasCollaboration ? prefix + "Collaboration" : prefix + "Process"),
                    exported.Select(x => GetShape(x, prefix))));
        }

        /// <summary>
        /// True only when container is a proper ancestor of item; an item is never counted as
        /// inside itself.
        /// </summary>
        private static bool IsIn(IConcreteDiagramElement item, IConcreteDiagramElement container)
        {
            for (IConcreteDiagramElement c = item.Container; c != null; c = c.Container)
                if (c == container) return true;
            return false;
        }

        /// <summary>
        /// A relation becomes an edge with one waypoint for each point of its line. Every other
        /// item becomes a shape with its bounds.
        /// </summary>
        private static XElement GetShape(IConcreteDiagramElement item, string prefix)
        {
            if (item is ConcreteRelation relation)
            {
                return new XElement(BpmnXml.Di + "BPMNEdge", new XAttribute("id", Id(prefix + "E", item.ModelElement)),
                    new XAttribute("bpmnElement", Id(prefix, item.ModelElement)),
                    relation.AllPoints.Select(p => new XElement(BpmnXml.DdDi + "waypoint", new XAttribute("x", Format(p.X)), new XAttribute("y", Format(p.Y)))));
            }
            RectangleF bounds = item.Bounds;
            var shape = new XElement(BpmnXml.Di + "BPMNShape", new XAttribute("id", Id(prefix + "S", item.ModelElement)),
                new XAttribute("bpmnElement", Id(prefix, item.ModelElement)),
                new XElement(BpmnXml.Dc + "Bounds", new XAttribute("x", Format(bounds.X)), new XAttribute("y", Format(bounds.Y)),
                    new XAttribute("width", Format(bounds.Width)), new XAttribute("height", Format(bounds.Height))));
            if (item.ModelElement is BpmnPool || item.ModelElement is BpmnLane)
                shape.Add(new XAttribute("isHorizontal", "true"));
            return shape;
        }

        /// <summary>
        /// Invariant culture keeps the decimal point a dot on any system locale, so 12.5 is written
        /// as 12.5, never 12,5.
        /// </summary>
        private static string Format(float value) => value.ToString(CultureInfo.InvariantCulture);
    }
}
