/*
 * Base for ribbon updaters that copy a number from the selected diagram element into a numeric
 * up-down; subclasses supply that number through GetValue.
 */
using GarreTix.Common.Drawing;
using GarreTix.Ribbon.RibbonControl;
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Styles;

namespace ElleRen.RibbonDefinition.StateUpdaters
{
	internal abstract class SelectedElementNumericValueStateUpdater : RibbonItemStateUpdater
	{
		public SelectedElementNumericValueStateUpdater()
			: base()
		{ }

		public override void UpdateState(RibbonItem item, IStateChangingEvent changeEvent, object? context)
		{
			// Returns without touching the item when the context is no command processor, nothing
			// is selected, or the selection has no element.
			if (!(context is ApplicationCommandProcessor))
			{
				return;
			}

			ApplicationCommandProcessor commandProcessor = (ApplicationCommandProcessor)context;

			if (commandProcessor.ContextSelection == null)
			{
				return;
			}

			IConcreteDiagramElement? element = commandProcessor.ContextSelection.Element;

			if (element == null)
			{
				return;
			}

			if (item is RibbonNumericUpDown upDown)
			{
				upDown.SetValueWithoutEvents(GetValue(element));
				upDown.Invalidate(false);
			}
		}

		/// <summary>
		/// Called only with a non-null element.
		/// </summary>
		protected abstract decimal GetValue(IConcreteDiagramElement selectedElement);
	}
}
