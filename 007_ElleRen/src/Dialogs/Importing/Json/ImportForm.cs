using ElleRen.Core.Importing;
using ElleRen.Core.Importing.Json;
using ElleRen.Core.Projecting;
using ElleRen.Dialogs.Importing.Common;

namespace ElleRen.Dialogs.Importing.Json
{
    /// <summary>
    /// Reverse engineering of JSON data into UML classes, and on request objects that hold its
    /// values, with the JSON import settings.
    /// </summary>
    public class ImportForm : FileImportForm
    {
        private readonly JsonImportSettingControl settingControl = new JsonImportSettingControl();

        public ImportForm(Project project, Folder contextFolder)
            : base(project, contextFolder, "Import JSON", "JSON", "json")
        {
            settingControl.Project = project;
            settingControl.TargetFolder = contextFolder;
            SetSettingsControl(settingControl);
        }

        public override string LocalizedFormName => "JsonImportForm";

        protected override ClassModelImporter CreateImporter() => new JsonImporter(Project);

        protected override void ConfigureImporter(ClassModelImporter importer)
        {
            var jsonImporter = (JsonImporter)importer;
            jsonImporter.AddNewElementsToDiagram = settingControl.AddNewElementsToDiagram;
            jsonImporter.TargetFolder = settingControl.TargetFolder;
            if (settingControl.IsCustomRepository) jsonImporter.TargetRepository = settingControl.RepositoryFolder;
            jsonImporter.IncludeValuesAsDefaultValues = settingControl.IncludeValuesAsDefaultValues;
            jsonImporter.ImportObjects = settingControl.ImportObjects;
        }
    }
}
