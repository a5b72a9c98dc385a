/*
 * Toggles whether a package shows its name in the body, deriving directly from the GarreTix
 * Command rather than the change-tracked base, so it overrides Execute, Undo and Redo itself.
 */
using ElleRen.Core.DiagramItems.Uml;
using ElleRen.Core;

namespace ElleRen.Core.Commands.PropertiesCommands
{
    /// <summary>
    /// Controls the undo and redo when you toggle the package name in the body property
    /// </summary>
    public class SetPackageNameInBodyCommand : GarreTix.Common.Commands.Command
    {
        private bool oldNameInBody;
        private bool newNameInBody;

        private ConcreteUmlPackage Package
        {
            // The package is not kept in a field of its own; it is read from the base Parameter,
            // which received it through the base constructor, and cast back on every access.
            get { return (ConcreteUmlPackage)base.Parameter; }
        }

        public SetPackageNameInBodyCommand(ConcreteUmlPackage package, bool nameInBody)
            : base(package)
        {
            newNameInBody = nameInBody;
        }

        public override GarreTix.Common.Commands.Command Execute()
        {
            oldNameInBody = Package.ShowNameInBody;
            Package.ShowNameInBody = newNameInBody;
            return this;
        }

        public override void Undo()
        {
            Package.ShowNameInBody = oldNameInBody;
        }

        public override void Redo()
        {
            Execute();
        }
    }
}
