/*
 * Sets the frame type string of an interaction and restores the earlier one on undo; the earlier
 * value is captured on each execute and redo.
 */
using ElleRen.Core.DiagramItems.Uml;

namespace ElleRen.Core.Commands.PropertiesCommands
{
    public class SetInteractionTypeCommand : ElleRen.Core.Commands.BaseCommands.ChangeTrackedCommand
    {
        private string oldType;
        private string newType;
        private UmlInteraction interaction;

        private UmlInteraction Interaction
        {
            get { return interaction; }
        }

        public SetInteractionTypeCommand(UmlInteraction interaction, string type)
            : base(interaction)
        {
            this.interaction = interaction;
            newType = type;
        }

        protected override void SpecificExecute()
        {
            // The type is stored in the interaction's FrameType property, so it is saved
            // and restored through that property.
            oldType = Interaction.FrameType;
            Interaction.FrameType = newType;
        }

        protected override void SpecificUndo()
        {
            Interaction.FrameType = oldType;
        }

        protected override void SpecificRedo()
        {
            // Re-running SpecificExecute on redo captures the current FrameType again; right after
            // an undo that equals oldType, so the stored value does not drift.
            SpecificExecute();
        }
    }
}
