using ElleRen.Core.Importing;
using ElleRen.Core.Importing.EntityFramework;
using ElleRen.Core.Projecting;
using ElleRen.Dialogs.Importing.Common;

namespace ElleRen.Dialogs.Importing.Edmx
{
    /// <summary>
    /// Reverse engineering of Entity Framework models: the chosen .edmx files are read into the
    /// context folder, a folder with an entity relationship diagram for each model.
    /// </summary>
    public class ImportForm : FileImportForm
    {
        public ImportForm(Project project, Folder contextFolder)
            : base(project, contextFolder, "Import Entity Data Model", "Entity Data Model", "edmx")
        {
        }

        public override string LocalizedFormName => "EdmxImportForm";

        protected override ClassModelImporter CreateImporter() => new EdmxImporter(Project);
    }
}
