/*
 * Holds the constrained precedence kind, fixed at construction, that Idef3PrecedenceLinkTool sets
 * on each link it creates.
 */
using ElleRen.Core.DiagramItems.Idef3;

namespace ElleRen.Core.Diagramming.Tools.Idef3
{
    public class Idef3PrecedenceLinkToolParameters : ToolParameters
    {
        public Idef3ConstrainedPrecedenceKind Kind { get; }

        public Idef3PrecedenceLinkToolParameters(Idef3ConstrainedPrecedenceKind kind)
        {
            Kind = kind;
        }
    }
}
