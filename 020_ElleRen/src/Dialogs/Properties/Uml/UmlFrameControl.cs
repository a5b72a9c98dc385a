/*
 * Supplies UML frame types to the frame property control and turns the combo box's selection or
 * typed text into a frame type.
 */
namespace ElleRen.Dialogs.Properties.Uml
{
    using System.Linq;

    using ElleRen.Core.Diagrams;
    using ElleRen.Core.Diagrams.UmlDiagrams;
    using ElleRen.Dialogs.Properties.Common;

    public class UmlFrameControl : FrameControl
    {
        public UmlFrameControl()
        {
        }

        /// <summary>
        /// Gets the frame types.
        /// </summary>
        protected override FrameType[] GetFrameTypes()
        {
            return UmlFrameType.Types.ToArray();
        }

        protected override FrameType GetSelectedFrameType()
        {
            // Typed text with no selected item becomes a new frame type that uses the text for
            // both arguments.
            if(frameTypeComboBox.SelectedItem == null && !string.IsNullOrWhiteSpace(frameTypeComboBox.Text))
            {
                return new UmlFrameType(frameTypeComboBox.Text, frameTypeComboBox.Text);
            }
            
            // Null when nothing is selected and the text is blank, or when the selected item isn't
            // a UmlFrameType.
            return frameTypeComboBox.SelectedItem as UmlFrameType;
        }
    }
}
