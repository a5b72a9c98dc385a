using System;
using System.Windows.Forms;
using GarreTix.Common.Commands;
using GarreTix.Controls.ThemedControls;
using ElleRen.Core.Commands.PropertiesCommands;
using ElleRen.Core.DiagramItems;
using ElleRen.Core.Diagrams;
using ElleRen.Core.Projecting;

namespace ElleRen.Dialogs.Properties
{
    /// <summary>
    /// Edits the frame type of a frame; subclasses give the frame types of their notation and read
    /// the chosen one back (a typed text becomes a custom frame type).
    /// </summary>
    public abstract class FrameControl : UserControl
    {
        protected ThemedComboBox frameTypeComboBox;
        private Label frameTypeLabel;

        public Project Project { get; set; }

        protected FrameControl()
        {
            this.frameTypeLabel = new Label { Text = "Frame type:", Location = new System.Drawing.Point(3, 6), AutoSize = true, Name = "frameTypeLabel" };
            this.frameTypeComboBox = new ThemedComboBox { Location = new System.Drawing.Point(100, 3), Width = 250, Name = "frameTypeComboBox",
                DisplayMember = nameof(FrameType.Name), AllowCustomValues = true, Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right };
            this.Controls.Add(this.frameTypeLabel);
            this.Controls.Add(this.frameTypeComboBox);
            this.frameTypeComboBox.SetItems(this.GetFrameTypes());
        }

        protected abstract FrameType[] GetFrameTypes();

        protected abstract FrameType GetSelectedFrameType();

        public bool LoadElement(IConcreteDiagramElement item)
        {
            return this.LoadElement(item?.ModelElement);
        }

        public bool LoadElement(IModelElement item)
        {
            if (item is not IFrame frame) return false;
            if (frame.FrameType != null && !this.frameTypeComboBox.ContainsValue(frame.FrameType))
                this.frameTypeComboBox.AddItem(frame.FrameType);
            this.frameTypeComboBox.SelectedValue = frame.FrameType;
            return true;
        }

        /// <summary>
        /// Builds, for a given frame, the command that sets the frame type chosen here.
        /// </summary>
        public Func<IFrame, Command> GetModelSaveCommand()
        {
            FrameType frameType = this.GetSelectedFrameType();
            return frame => new SetFrameTypeCommand(frame, frameType);
        }
    }
}
