using System.Collections.Generic;
using ElleRen.Core.DiagramItems.Layouts;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Commands.Layout
{
    /// <summary>
    /// Sets the level and sibling offsets and the perpendicular branches (from which level, 0 for none,
    /// and their offset) of the tree layouts of containers; undo gives back the former layouts.
    /// </summary>
    public class SetContainerTreeLayoutCommand : ContainerLayoutSettingsCommand
    {
        private readonly int levelOffset;
        private readonly int siblingOffset;
        private readonly int perpendicularBranchFromLevel;
        private readonly int perpendicularBranchOffset;

        public SetContainerTreeLayoutCommand(IEnumerable<ConcreteDiagramElementBase> containers, int levelOffset, int siblingOffset, int perpendicularBranchFromLevel, int perpendicularBranchOffset)
            : base(containers)
        {
            this.levelOffset = levelOffset;
            this.siblingOffset = siblingOffset;
            this.perpendicularBranchFromLevel = perpendicularBranchFromLevel;
            this.perpendicularBranchOffset = perpendicularBranchOffset;
        }

        protected override bool Change(ContainerLayout layout)
        {
            if (!(layout is TreeLayout tree))
                return false;
            tree.LevelOffset = levelOffset;
            tree.SiblingOffset = siblingOffset;
            tree.PerpendicularBranchFromLevel = perpendicularBranchFromLevel;
            tree.PerpendicularBranchOffset = perpendicularBranchOffset;
            return true;
        }
    }
}
