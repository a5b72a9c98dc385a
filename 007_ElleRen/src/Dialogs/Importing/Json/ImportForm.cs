using ElleRen.Core.Importing;
using ElleRen.Core.Importing.Json;
using ElleRen.Core.Projecting;
using ElleRen.Dialogs.Importing.Common;

namespace ElleRen.Dialogs.Importing.Json
{
    /// <summary>
    /// Reverse engineering of JSON files into UML classes.
    /// </summary>
    public class ImportForm : FileImportForm
    {
        public ImportForm(Project project, Folder contextFolder)
            : base(project, contextFolder, "Import JSON", "JSON", "json")
        {
        }

        public override string LocalizedFormName => "JsonImportForm";

        protected override ClassModelImporter CreateImporter() => new JsonImporter(Project);
    }
}
