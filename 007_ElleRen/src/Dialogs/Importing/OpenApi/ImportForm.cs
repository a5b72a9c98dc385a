using ElleRen.Core.Importing;
using ElleRen.Core.Importing.OpenApi;
using ElleRen.Core.Projecting;
using ElleRen.Dialogs.Importing.Common;

namespace ElleRen.Dialogs.Importing.OpenApi
{
    /// <summary>
    /// Reverse engineering of OpenAPI files into UML classes.
    /// </summary>
    public class ImportForm : FileImportForm
    {
        public ImportForm(Project project, Folder contextFolder)
            : base(project, contextFolder, "Import OpenAPI", "OpenAPI", "json")
        {
        }

        public override string LocalizedFormName => "OpenApiImportForm";

        protected override ClassModelImporter CreateImporter() => new OpenApiImporter(Project);
    }
}
