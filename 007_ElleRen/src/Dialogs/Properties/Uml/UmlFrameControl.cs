/*
 * Frame type selection for UML. It offers the predefined UML frame types and turns free text typed
 * into the combo box into a new custom frame type.
 */
using ElleRen.Core.Diagrams;
using ElleRen.Core.Diagrams.UmlDiagrams;
using System.Linq;

namespace ElleRen.Dialogs.Properties.Uml;

public class UmlFrameControl : FrameControl
{
    public UmlFrameControl()
    {
    }

    protected override FrameType[] GetFrameTypes()
    {
        FrameType[] result = UmlFrameType.Types.ToArray();
        return result;
    }

    protected override FrameType GetSelectedFrameType()
    {
        FrameType result;
        // Typing "loop" with no list item selected creates a UmlFrameType that uses "loop" for
        // both arguments. Blank text with no selection falls through to SelectedValue, which may
        // be null.
        if (this.frameTypeComboBox.SelectedListItem == null
            && !string.IsNullOrWhiteSpace(this.frameTypeComboBox.Text))
        {
            result = new UmlFrameType(this.frameTypeComboBox.Text, this.frameTypeComboBox.Text);
        }
        else
        {
            result = this.frameTypeComboBox.SelectedValue as UmlFrameType;
        }

        return result;
    }
}
