/*
 * Reports whether the sidebar named at construction is displayed, by passing an IsSideBarDisplayed
 * check to MainFormBoolStateUpdater.
 */
using ElleRen.Core;
using System;

namespace ElleRen.RibbonDefinition.StateUpdaters
{
    internal class DisplayedSidebarStateUpdater : MainFormBoolStateUpdater
    {
        public DisplayedSidebarStateUpdater(String sidebarName)
            : base(x => x.IsSideBarDisplayed(sidebarName))
        {
        }

    }

}
