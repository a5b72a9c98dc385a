/*
 * Carries the project item a navigation request targets; ModelPathBar raises it for clicked item
 * text and drop-down menu choices.
 */
using System;
using ElleRen.Core.Projecting;

namespace ElleRen.Controls.ModelPathBar
{
    public class NavigationEventArgs : EventArgs
    {
        private IIdentifiableProjectItem navigatedItem;

        public IIdentifiableProjectItem NavigatedItem
        {
            get { return navigatedItem; }
        }

        public NavigationEventArgs(IIdentifiableProjectItem navigatedItem)
        {
            this.navigatedItem = navigatedItem;
        }
    }
}
