/*
 * Holds the referent kind, fixed at construction, that Idef3ReferentTool applies to each referent
 * it creates.
 */
using ElleRen.Core.DiagramItems.Idef3;

namespace ElleRen.Core.Diagramming.Tools.Idef3
{
    public class Idef3ReferentToolParameters : ToolParameters
    {
        public Idef3ReferentKind ReferentKind { get; }

        public Idef3ReferentToolParameters(Idef3ReferentKind kind)
        {
            ReferentKind = kind;
        }
    }
}
