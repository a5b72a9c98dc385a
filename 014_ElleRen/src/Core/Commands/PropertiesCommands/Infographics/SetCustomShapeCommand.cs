using ElleRen.Core.Commands.BaseCommands;
using ElleRen.Core.CustomGraphics;
using ElleRen.Core.DiagramItems.Infographic;
using ProgressBar = ElleRen.Core.DiagramItems.Infographic.ProgressBar;

namespace ElleRen.Core.Commands.PropertiesCommands.Infographics
{
    /// <summary>
    /// Sets the shape that a progress bar of a custom kind repeats or fills.
    /// </summary>
    public class SetCustomShapeCommand : SetPropertyCommand<ProgressBar, Graphic>
    {
        public SetCustomShapeCommand(ProgressBar progressBar, Graphic shape)
            : base(progressBar, shape)
        {
        }

        protected override Graphic Value
        {
            get { return Item.Shape; }
            set
            {
                Item.Shape = value;
                Item.InvalidateLayoutOfAllInstances();
            }
        }
    }
}
