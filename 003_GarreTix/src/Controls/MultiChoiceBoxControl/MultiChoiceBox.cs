/*
 * User control whose constructor only builds the designer layout.
 */
using System.Windows.Forms;

namespace GarreTix.Controls.MultiChoiceBoxControl;

public partial class MultiChoiceBox : UserControl
{
    public MultiChoiceBox()
    {
        InitializeComponent();
    }
}
