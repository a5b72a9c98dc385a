/*
 * Replaces the PartSettings value on a diagram as an undoable step. SpecificExecute keeps the
 * current settings before assigning the new ones, SpecificUndo assigns the kept value back, and
 * SpecificRedo assigns the new value again.
 */
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Commands.PropertiesCommands
{
    public class SetDiagramPartSettingsCommand : Commands.BaseCommands.ChangeTrackedCommand
    {
        private PartSettings oldSettings;
        private PartSettings newSettings;
        private Diagram diagram;
        public Diagram Diagram
        {
            get { return diagram; }
        }

        public SetDiagramPartSettingsCommand(Diagram diagram, PartSettings settings)
            : base(diagram)
        {
            this.diagram = diagram;
            // Stored as given and not cloned here, so the diagram receives exactly this value on
            // execute and redo.
            newSettings = settings;
        }

        protected override void SpecificExecute()
        {
            oldSettings = Diagram.PartSettings;
            Diagram.PartSettings = newSettings;
        }

        protected override void SpecificUndo()
        {
            Diagram.PartSettings = oldSettings;
        }

        protected override void SpecificRedo()
        {
            Diagram.PartSettings = newSettings;
        }
    }
}
