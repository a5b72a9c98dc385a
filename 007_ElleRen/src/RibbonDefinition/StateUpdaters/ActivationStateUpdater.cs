/*
 * Supplies the localized text of the activation ribbon item, switching between two resource keys
 * on ApplicationInfo.IsActivated.
 */
using GarreTix.Localization;
using ElleRen.Core;
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.Projecting;
using ElleRen.Resources;
using System;
using System.Security.Cryptography;

namespace ElleRen.RibbonDefinition.StateUpdaters
{
    public class ActivationStateUpdater : UIActionStateUpdater<object, String>
    {
        /// <summary>
        /// The check delegate ignores its argument and reads the activation state on each call,
        /// looking up Ribbon / Items with a key that depends on that state.
        /// </summary>
        public ActivationStateUpdater(params GarreTix.Ribbon.RibbonControl.IStateChangingEvent[] additionalEvents)
            :base(delegate(object x)
            {
                if (ApplicationInfo.IsActivated) return GarreTix.Localization.Localizer.Instance.GetLocalized("Ribbon", "Items", "ActivatedCommercialLicense", true);
                else return GarreTix.Localization.Localizer.Instance.GetLocalized("Ribbon", "Items", "ActivateCommercialLicense", true);
            }, additionalEvents)
        {
        }

        public override String GetState(GarreTix.Ribbon.RibbonControl.IStateChangingEvent changeEvent, ApplicationCommandProcessor context)
        {
            // No context object is needed, so null is passed; the change event and the context are
            // not used.
            return this.CheckFunc(null);
        }
    }

}
