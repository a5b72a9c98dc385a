using System;
using System.Collections.Generic;
using ElleRen.Core.DiagramItems.Layouts;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Commands.Layout
{
    /// <summary>
    /// Gives containers a layout of the kind of that name (a name of ContainerLayout.GetAllLayouts)
    /// with its default settings; a container that has a layout of that kind already keeps it with
    /// its settings. Undo gives back the former layouts.
    /// </summary>
    public class SetContainerLayoutTypeCommand : ContainerLayoutSettingsCommand
    {
        private readonly Type layoutType;

        public SetContainerLayoutTypeCommand(IEnumerable<ConcreteDiagramElementBase> containers, string layoutName)
            : base(containers)
        {
            layoutType = ContainerLayout.GetLayoutType(layoutName);
        }

        protected override bool Change(ContainerLayout layout)
        {
            return false;
        }

        protected override ContainerLayout GetChangedLayout(ConcreteDiagramElementBase container)
        {
            if (layoutType == null || container.ContainerLayout?.GetType() == layoutType)
                return null;
            return (ContainerLayout)Activator.CreateInstance(layoutType, container);
        }
    }
}
