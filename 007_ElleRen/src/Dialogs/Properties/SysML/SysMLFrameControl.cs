/*
 * Narrows the generic frame editor to SysML frame types: the offered list comes from
 * SysMLFrameType.Types, and the selection may be a listed type or free text.
 */
using FrameType = ElleRen.Core.Diagrams.FrameType;
using SysMLFrameType = ElleRen.Core.Diagrams.UmlDiagrams.SysMLFrameType;
using System.Linq;
using GarreTix;

namespace ElleRen.Dialogs.Properties.SysML
{
    public class SysMLFrameControl : FrameControl
    {
        public SysMLFrameControl()
        {
        }

        protected override FrameType[] GetFrameTypes()
        {
            FrameType[] types = SysMLFrameType.Types.ToArray();
            return types;
        }

        protected override FrameType GetSelectedFrameType()
        {
            FrameType type;
            // With no list item selected, non-blank text becomes a new type, e.g. "Custom" gives
            // SysMLFrameType("Custom", "Custom"); otherwise the selected value is cast, giving
            // null if it is not a SysMLFrameType.
            if (frameTypeComboBox.SelectedListItem == null && !string.IsNullOrWhiteSpace(frameTypeComboBox.Text)) type = new SysMLFrameType(frameTypeComboBox.Text, frameTypeComboBox.Text);
            else type = frameTypeComboBox.SelectedValue as SysMLFrameType;

            return type;
        }
    }
}
