using System.Collections.Generic;
using ElleRen.Core.DiagramItems.Layouts;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Commands.Layout
{
    /// <summary>
    /// Sets whether the pyramid layouts of containers overlap their elements; undo gives back the
    /// former layouts.
    /// </summary>
    public class SetOverlappedElementsPyramidLayoutCommand : ContainerLayoutSettingsCommand
    {
        private readonly bool overlapElements;

        public SetOverlappedElementsPyramidLayoutCommand(IEnumerable<ConcreteDiagramElementBase> containers, bool overlapElements)
            : base(containers)
        {
            this.overlapElements = overlapElements;
        }

        protected override bool Change(ContainerLayout layout)
        {
            if (!(layout is PyramidLayout pyramid))
                return false;
            pyramid.OverlapElements = overlapElements;
            return true;
        }
    }
}
