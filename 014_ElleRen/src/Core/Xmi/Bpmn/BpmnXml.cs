/*
 * Translates between the program's BPMN diagram items and BPMN 2.0 XML element names in both
 * directions. GetTag picks the element name when an item is written, and CreateFlowNode builds a
 * new item from an element name when a file is read. Both methods use the same task and gateway
 * tables, so a tag written for a task or gateway kind is read back as the same kind.
 */
using System.Xml.Linq;
using ElleRen.Core.DiagramItems.Bpmn;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Xmi.Bpmn
{
    /// <summary>
    /// The names of BPMN 2.0 XML (namespaces, the elements that the BPMN items stand for) that the
    /// exporter writes and the importer reads.
    /// </summary>
    internal static class BpmnXml
    {
        public static readonly XNamespace Model = "http://www.omg.org/spec/BPMN/20100524/MODEL";
        public static readonly XNamespace Di = "http://www.omg.org/spec/BPMN/20100524/DI";
        public static readonly XNamespace Dc = "http://www.omg.org/spec/DD/20100524/DC";
        public static readonly XNamespace DdDi = "http://www.omg.org/spec/DD/20100524/DI";

        /// <summary>
        /// Each pair is used both ways, kind to tag in GetTag and tag to kind in CreateFlowNode, so
        /// a kind added here round-trips without touching either method.
        /// </summary>
        private static readonly (TaskType Type, string Tag)[] taskTags =
        {
            (TaskType.ServiceTask, "serviceTask"), (TaskType.SendTask, "sendTask"), (TaskType.ReceiveTask, "receiveTask"),
            (TaskType.UserTask, "userTask"), (TaskType.ManualTask, "manualTask"), (TaskType.BusinessRuleTask, "businessRuleTask"),
            (TaskType.ScriptTask, "scriptTask")
        };

        private static readonly (GatewayType Type, string Tag)[] gatewayTags =
        {
            (GatewayType.Exclusive, "exclusiveGateway"), (GatewayType.Inclusive, "inclusiveGateway"), (GatewayType.Parallel, "parallelGateway"),
            (GatewayType.Complex, "complexGateway"), (GatewayType.EventBased, "eventBasedGateway")
        };

        /// <summary>
        /// The element name of a flow node; null for an item that is no flow node.
        /// </summary>
        public static string GetTag(IModelElement element)
        {
            switch (element)
            {
                // Switch cases are matched in order, so boundary events are tested before the
                // general event case and always get their own tag, whatever their timing.
                case BpmnBoundaryEvent _:
                    return "boundaryEvent";
                case BpmnEvent bpmnEvent:
                    if (bpmnEvent.TimingType == EventTimingType.Start) return "startEvent";
                    if (bpmnEvent.TimingType == EventTimingType.End) return "endEvent";
                    // Any timing other than Start or End ends up here, and IsThrow then picks
                    // between the two intermediate tags.
                    return bpmnEvent.IsThrow ? "intermediateThrowEvent" : "intermediateCatchEvent";
                case BpmnSubProcess _:
                    return "subProcess";
                case BpmnTask task:
                    // A TaskType missing from the table, such as TaskType.Task, falls through the
                    // loop and is written as the plain "task" element.
                    foreach (var (type, tag) in taskTags)
                        if (task.TaskType == type) return tag;
                    return "task";
                case BpmnGateway gateway:
                    foreach (var (type, tag) in gatewayTags)
                        if (gateway.GatewayType == type) return tag;
                    // The event-based kinds that wait for all or for one of the events.
                    return "eventBasedGateway";
                default:
                    return null;
            }
        }

        /// <summary>
        /// A flow node of the element name, in the project; null for another name.
        /// </summary>
        public static IModelElement CreateFlowNode(string tag, Project project, string name)
        {
            // Names with a fixed meaning are handled first; any other name is then looked up in
            // the task and gateway tables.
            switch (tag)
            {
                case "startEvent": return new BpmnEvent(project, name) { TimingType = EventTimingType.Start };
                case "endEvent": return new BpmnEvent(project, name) { TimingType = EventTimingType.End };
                case "intermediateThrowEvent": return new BpmnEvent(project, name) { TimingType = EventTimingType.Intermediate, IsThrow = true };
                // IsThrow is left at its default, which makes this event a catch event again when
                // GetTag writes it.
                case "intermediateCatchEvent": return new BpmnEvent(project, name) { TimingType = EventTimingType.Intermediate };
                case "boundaryEvent": return new BpmnBoundaryEvent(project, name) { TimingType = EventTimingType.Intermediate };
                case "subProcess": return new BpmnSubProcess(project, name);
                // Pairs with the "task" fallback in GetTag, so a plain task survives a write and
                // read unchanged.
                case "task": return new BpmnTask(project, name) { TaskType = TaskType.Task };
            }
            foreach (var (type, taskTag) in taskTags)
                if (taskTag == tag) return new BpmnTask(project, name) { TaskType = type };
            foreach (var (type, gatewayTag) in gatewayTags)
                if (gatewayTag == tag) return new BpmnGateway(project, name) { GatewayType = type };
            // Unknown element names give null, and the caller decides whether to skip them.
            return null;
        }
    }
}
