#region Usings

using System;

#endregion

namespace ElleRen.Controls.ExpanderToolbar
{
    /// <summary>
    /// How a button should be styled when presented thru the <see cref="ExpanderToolbar"/> UI.
    /// </summary>
    /// <remarks>
    /// This value is only a suggestion for the ExpanderToolbar UI, 
    /// which may ignore it if it does not support a particular style.
    /// </remarks>
    [Flags]
    public enum ButtonStyle
    {
        /// <summary>
        /// Displays as a normal sized icon
        /// </summary>
        Icon = 0,
        /// <summary>
        /// Displays as a normal sized icon with associated text
        /// </summary>
        IconAndText = 1,
        /// <summary>
        /// Displays as plain text
        /// </summary>
        Text = 2,
        /// <summary>
        /// Displays as a large sized icon.
        /// </summary>
        LargeIcon = 3,
    }

}
