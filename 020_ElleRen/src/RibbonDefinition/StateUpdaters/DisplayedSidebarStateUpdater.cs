/*
 * Reports whether the main form currently shows the sidebar with the given name. It reuses the
 * main-form check and that check's settings-change event.
 */
namespace ElleRen.RibbonDefinition.StateUpdaters {
    using GarreTix.Ribbon.RibbonControl;
    using ElleRen.Core;
    using ElleRen.Core.CommandProcessing;

    internal class DisplayedSidebarStateUpdater : MainFormBoolStateUpdater {
        string sidebarName;
        public DisplayedSidebarStateUpdater(string sidebarName)
            : base(x => x.IsSideBarDisplayed(sidebarName)) {
        }
    }
}
