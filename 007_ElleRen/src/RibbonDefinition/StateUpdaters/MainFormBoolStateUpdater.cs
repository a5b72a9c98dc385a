/*
 * Tests a caller-supplied predicate against the main application form and refreshes on
 * application-settings changes rather than on selection or command events.
 */
using GarreTix.Ribbon.RibbonControl;
using ElleRen.Core;
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.Projecting;
using ElleRen.RibbonDefinition.StateChangingEvents;
using System;

namespace ElleRen.RibbonDefinition.StateUpdaters
{
    internal class MainFormBoolStateUpdater : UIActionStateUpdater<IMainForm, bool>
    {
        public MainFormBoolStateUpdater(Func<IMainForm, bool> checkFunc, params IStateChangingEvent[] additionalEvents) : base(checkFunc, additionalEvents)
        {
            ListeningEvents.Add(ApplicationSettingsChangeEvent.Instance);
        }

        public override bool GetState(IStateChangingEvent changeEvent, ApplicationCommandProcessor? context)
        {
            // Forwards MainApplicationForm without checking the processor; the null-forgiving
            // operator only suppresses the compiler warning.
            return CheckFunc(context!.MainApplicationForm);
        }
    }
}
