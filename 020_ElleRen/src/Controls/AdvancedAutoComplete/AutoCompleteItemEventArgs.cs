/*
 * Event payload carrying one AutoCompleteItem, which is set in the constructor and exposed
 * read-only. AutoCompleteTextBox passes it to SelectedItemChanged, and the item there may be null.
 */
#region Usings

using System;

#endregion

namespace GarreTix.Controls.AdvancedAutoComplete
{
    public class AutoCompleteItemEventArgs : EventArgs
    {
        #region Fields

        private AutoCompleteItem item;
        #endregion

        #region Properties

        public AutoCompleteItem Item
        {
            get { return item; }
        }
        #endregion

        #region Constructors
        public AutoCompleteItemEventArgs(AutoCompleteItem item)
        {
            this.item = item;
        }
        #endregion
    }   
}
