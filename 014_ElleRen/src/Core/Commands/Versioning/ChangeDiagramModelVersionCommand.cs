/*
 * Switches the diagram held as the command's parameter to another model version. Each run
 * remembers the old version so undo can put it back.
 */
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Versioning;

namespace ElleRen.Core.Commands.Versioning
{
    /// <summary>
    /// Moves a diagram to a model version; undo gives it the version it had.
    /// </summary>
    public class ChangeDiagramModelVersionCommand : Command
    {
        private readonly ModelVersion version;
        private ModelVersion oldVersion;

        public Diagram Diagram
        {
            get { return (Diagram)Parameter; }
        }

        public ChangeDiagramModelVersionCommand(Diagram diagram, ModelVersion version)
            : base(diagram)
        {
            this.version = version;
        }

        public override Command Execute()
        {
            // This is read on every Execute, before Redo, so undo restores the version the diagram
            // had at that moment. Redo alone records nothing.
            oldVersion = Diagram.Version;
            Redo();
            return this;
        }

        public override void Undo()
        {
            Diagram.Version = oldVersion;
        }

        public override void Redo()
        {
            Diagram.Version = version;
        }
    }
}
