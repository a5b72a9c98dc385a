/*
 * Carries the optional junction kind that Idef3JunctionTool stamps on each junction it creates;
 * null leaves the default kind.
 */
using ElleRen.Core.DiagramItems.Idef3;

namespace ElleRen.Core.Diagramming.Tools.Idef3
{
    public class Idef3JunctionToolParameters : ToolParameters
    {
        public Idef3JunctionKind? JunctionKind { get; set; }

        public Idef3JunctionToolParameters(Idef3JunctionKind? junctionKind)
        {
            JunctionKind = junctionKind;
        }
    }
}
