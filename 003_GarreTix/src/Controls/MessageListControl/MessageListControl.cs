using System.Windows.Forms;

namespace GarreTix.Controls.MessageListControl
{
	/// <summary>
	/// Represents the method that will handle a MessageListControl Message event
	/// </summary>
	/// <param name="sender">The MessageListControl that published the event.</param>
	/// <param name="e">MessageEventArgs object that contains the event data.</param>
	public delegate void MessageEventHandler(object sender, MessageEventArgs e);

}
