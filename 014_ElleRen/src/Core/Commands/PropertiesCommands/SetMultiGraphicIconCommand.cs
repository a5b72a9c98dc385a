using ElleRen.Core.Commands.BaseCommands;
using ElleRen.Core.CustomGraphics;
using ElleRen.Core.DiagramItems;
using ElleRen.Core.DiagramRendering.Grips;

namespace ElleRen.Core.Commands.PropertiesCommands
{
    /// <summary>
    /// Sets the icon of one item of an element with an icon per item: the item whose hot area the
    /// graphic was dropped on (the grip's index). A drop outside every item's area changes nothing.
    /// </summary>
    public class SetMultiGraphicIconCommand : ChangeTrackedCommand
    {
        private readonly IElementWithMultiIcons element;
        private readonly int index;
        private readonly Graphic newIcon;
        private Graphic oldIcon;

        public IElementWithMultiIcons Element => element;

        public SetMultiGraphicIconCommand(IElementWithMultiIcons element, ItemGrip overArea, Graphic icon)
            : base(element)
        {
            this.element = element;
            this.index = overArea != null && overArea.Type == GripType.HotArea ? overArea.PointIndex : -1;
            this.newIcon = icon;
        }

        protected override void SpecificExecute()
        {
            if (index < 0)
                return;
            oldIcon = element.GetIcon(index);
            SpecificRedo();
        }

        protected override void SpecificUndo()
        {
            SetIcon(oldIcon);
        }

        protected override void SpecificRedo()
        {
            SetIcon(newIcon);
        }

        private void SetIcon(Graphic icon)
        {
            if (index < 0)
                return;
            element.SetIcon(index, icon);
            (element as Projecting.IModelElement)?.InvalidateLayoutOfAllInstances();
        }
    }
}
