/*
 * Lets a caller forward a key or a character to a control; SendKey returns a bool.
 */
using System;
using System.Windows.Forms;

namespace GarreTix.Controls.ThemedControls
{
	public interface IDialogKeyProcessingControl
	{
		bool SendKey(Keys keyData);
		void SendKeyChar(Char keyChar);
	}
}
