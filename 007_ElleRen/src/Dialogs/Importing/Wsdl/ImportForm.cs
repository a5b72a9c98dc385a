using ElleRen.Core.Importing;
using ElleRen.Core.Importing.Wsdl;
using ElleRen.Core.Projecting;
using ElleRen.Dialogs.Importing.Common;

namespace ElleRen.Dialogs.Importing.Wsdl
{
    /// <summary>
    /// Reverse engineering of WSDL files into UML classes.
    /// </summary>
    public class ImportForm : FileImportForm
    {
        public ImportForm(Project project, Folder contextFolder)
            : base(project, contextFolder, "Import WSDL", "WSDL", "wsdl")
        {
        }

        public override string LocalizedFormName => "WsdlImportForm";

        protected override ClassModelImporter CreateImporter() => new WsdlImporter(Project);
    }
}
