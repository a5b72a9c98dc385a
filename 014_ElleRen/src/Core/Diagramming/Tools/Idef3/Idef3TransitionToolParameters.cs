/*
 * Holds the transition kind that Idef3TransitionLinkTool sets on each link. The kind is read at
 * creation and is settable, so a change affects links created afterwards.
 */
using ElleRen.Core.DiagramItems.Idef3;

namespace ElleRen.Core.Diagramming.Tools.Idef3
{
    public class Idef3TransitionToolParameters : ToolParameters
    {
        public Idef3TransitionKind TransitionKind { get; set; }

        public Idef3TransitionToolParameters(Idef3TransitionKind transitionKind)
        {
            TransitionKind = transitionKind;
        }
    }
}
