using System.Collections.Generic;
using ElleRen.Core.Commands.CommandCategories;
using ElleRen.Core.DiagramItems.Layouts;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Commands.Layout
{
    /// <summary>
    /// Changes the layout settings of containers: each container whose layout the subclass can
    /// change gets a changed copy of its layout, which then arranges its elements; a container with
    /// another kind of layout is left as it is. Undo gives back the former layouts.
    /// </summary>
    public abstract class ContainerLayoutSettingsCommand : GroupCommand<ConcreteDiagramElementBase>, IBoundsCommand
    {
        private readonly Dictionary<ConcreteDiagramElementBase, ContainerLayout> oldLayouts = new Dictionary<ConcreteDiagramElementBase, ContainerLayout>();
        private readonly Dictionary<ConcreteDiagramElementBase, ContainerLayout> newLayouts = new Dictionary<ConcreteDiagramElementBase, ContainerLayout>();

        protected ContainerLayoutSettingsCommand(IEnumerable<ConcreteDiagramElementBase> containers)
            : base(containers)
        {
        }

        /// <summary>Changes the settings of a copy of a container's layout; false when it is of another kind.</summary>
        protected abstract bool Change(ContainerLayout layout);

        /// <summary>The layout that replaces the container's own, or null to leave the container as it is.</summary>
        protected virtual ContainerLayout GetChangedLayout(ConcreteDiagramElementBase container)
        {
            ContainerLayout layout = container.ContainerLayout?.Clone(container);
            return layout != null && Change(layout) ? layout : null;
        }

        public override Command Execute()
        {
            oldLayouts.Clear();
            newLayouts.Clear();
            foreach (ConcreteDiagramElementBase item in Items.Items)
            {
                ContainerLayout layout = GetChangedLayout(item);
                if (layout == null)
                    continue;
                oldLayouts[item] = item.ContainerLayout;
                newLayouts[item] = layout;
            }
            Redo();
            return this;
        }

        public override void Undo()
        {
            foreach (var (item, layout) in oldLayouts)
                SetLayout(item, layout);
        }

        public override void Redo()
        {
            foreach (var (item, layout) in newLayouts)
                SetLayout(item, layout);
        }

        private static void SetLayout(ConcreteDiagramElementBase item, ContainerLayout layout)
        {
            // The old layout gives the elements back their bounds before the new one arranges them.
            item.ContainerLayout?.RestoreElementsLayout();
            item.ContainerLayout = layout;
            layout?.ApplyLayout();
        }
    }
}
