/*
 * Base for the diagram part switches: each subclass gives only an expression naming one bool
 * PartSettings property. That expression is passed with the diagram and its PartSettings to
 * ChangeTrackedSwitchCommand.
 */
using System;
using System.Linq.Expressions;
using ElleRen.Core.Commands.BaseCommands;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Commands.Switching.DiagramParts
{
    public abstract class DiagramPartSettingsSwitchCommand
        : ChangeTrackedSwitchCommand<Diagram, PartSettings>
    {
        public Diagram Diagram => (Diagram)this.TrackedElement;

        public DiagramPartSettingsSwitchCommand(
            Diagram diagram,
            Expression<Func<PartSettings, bool>> switchProperty)
            : base(
                diagram,
                diagram.PartSettings,
                switchProperty)
        {
        }

        protected override void DoCommonActionAfterAnyUse()
        {
            base.DoCommonActionAfterAnyUse();

            // After the base hook runs, each element in AllElements refreshes its layout, and only
            // then is the diagram's own layout invalidated.
            foreach (IConcreteDiagramElement element in this.Diagram.AllElements)
            {
                element.RefreshLayout();
            }
            this.Diagram.InvalidateLayout();
        }
    }
}
