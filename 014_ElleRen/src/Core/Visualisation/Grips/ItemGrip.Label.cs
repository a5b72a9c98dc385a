using ElleRen.Core.DiagramItems.Labels;

namespace ElleRen.Core.DiagramRendering.Grips
{
    public partial class ItemGrip
    {
        /// <summary>The label that a label grip (a label's move or width grip) acts on.</summary>
        public ElementLabel Label { get; private set; }

        public ItemGrip(GripType type, ElementLabel label)
        {
            this.type = type;
            Label = label;
        }
    }
}
