namespace ElleRen.RibbonDefinition.StateUpdaters {
    using GarreTix.Localization;
    using GarreTix.Ribbon.RibbonControl;
    using ElleRen.Core;
    using ElleRen.Core.CommandProcessing;

    /// <summary>
    ///<seealso cref="IUIActionStateUpdater"/>
    /// </summary>
    public class ActivationStateUpdater : UIActionStateUpdater<object, string> {
        /// <summary>
        /// Constructor for an activation state updater that does not check an object but instead the activation state of the application
        /// </summary>
        /// <param name="additionalEvents">If paramter is present, the returned state will also be updated after these additional events happened</param>
        public ActivationStateUpdater(params IStateChangingEvent[] additionalEvents)
            : base(x => ApplicationInfo.IsActivated ? Localizer.Instance.GetLocalized("Ribbon", "Items", "ActivatedCommercialLicense", true) : Localizer.Instance.GetLocalized("Ribbon", "Items", "ActivateCommercialLicense", true), additionalEvents)
        {
        }

        /// <summary>
        ///<seealso cref="IUIActionStateUpdater.GetState"/>
        /// </summary>
        public override string GetState(IStateChangingEvent changeEvent, ApplicationCommandProcessor context) {
            // The check function never reads its argument, so null is passed; the caption depends
            // only on whether the application is activated.
            return CheckFunc(null);
        }
    }
}
