using ElleRen.Core.Importing;
using ElleRen.Core.Importing.Xsd;
using ElleRen.Core.Projecting;
using ElleRen.Dialogs.Importing.Common;

namespace ElleRen.Dialogs.Importing.Xsd
{
    /// <summary>
    /// Reverse engineering of XML schema files into UML classes.
    /// </summary>
    public class ImportForm : FileImportForm
    {
        public ImportForm(Project project, Folder contextFolder)
            : base(project, contextFolder, "Import XML Schema", "XML Schema", "xsd")
        {
        }

        public override string LocalizedFormName => "XsdImportForm";

        protected override ClassModelImporter CreateImporter() => new XsdImporter(Project);
    }
}
