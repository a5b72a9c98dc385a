/*
 * Changes the kind of a progress bar: the base command is handed the bar and the new kind, and the
 * overridden Value reads and writes that kind on the bar.
 */
using ElleRen.Core.Commands.BaseCommands;
using ElleRen.Core.DiagramItems.Infographic;
using ProgressBar = ElleRen.Core.DiagramItems.Infographic.ProgressBar;

namespace ElleRen.Core.Commands.PropertiesCommands.Infographics
{
    /// <summary>
    /// Sets the kind of a progress bar (bar, gauge, pie, custom pieces...).
    /// </summary>
    public class SetProgressBarTypeCommand : SetPropertyCommand<ProgressBar, ProgressBarType>
    {
        public SetProgressBarTypeCommand(ProgressBar progressBar, ProgressBarType type)
            : base(progressBar, type)
        {
        }

        protected override ProgressBarType Value
        {
            get { return Item.Type; }
            set
            {
                Item.Type = value;
                // Every write, whether the new kind or a restored one, invalidates the layout of
                // all instances of the bar so they are laid out again for that kind.
                Item.InvalidateLayoutOfAllInstances();
            }
        }
    }
}
