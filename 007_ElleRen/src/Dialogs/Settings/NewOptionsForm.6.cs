using GarreTix.Controls.Base;

namespace ElleRen.Dialogs.Settings
{
    public partial class NewOptionsForm : DialogForm
	{
	}
}
