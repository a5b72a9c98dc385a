using ElleRen.Core.Importing;
using ElleRen.Core.Importing.Net4Assembly;
using ElleRen.Dialogs.Importing.Common;

namespace ElleRen.Dialogs.Importing.ObjectModelImport
{
    /// <summary>
    /// Reverse engineering of .NET assemblies into UML classes; the project is set after creation
    /// and the elements go to the folder chosen in the settings (the project's first folder when
    /// none is).
    /// </summary>
    public class ImportForm : FileImportForm
    {
        public ImportForm()
            : base(null, null, "Import .NET Assembly", ".NET Assembly", "dll", "exe")
        {
        }

        public override string LocalizedFormName => "ObjectModelImportForm";

        protected override ClassModelImporter CreateImporter() => new AssemblyImporter(Project);
    }
}
