/*
 * Handler signature that passes only plain EventArgs, with no details.
 */
#region Usings

using System;

#endregion

namespace ElleRen.Controls.FormattedTextBox
{
	public delegate void FormattedTextChangedEventHandler(object sender, EventArgs e);
}
