using System.Linq;
using System.Windows.Forms;
using ElleRen.Core.Commands;
using ElleRen.Core.Projecting;
using DiagramType = ElleRen.Core.Projecting.DiagramType;
using ElleRen.Diagraming;

namespace ElleRen.Controls.SmartSearchBox
{
    /// <summary>
    /// An action that creates a new project with a new <see cref="Diagram"/> of the specified <see cref="DiagramType"/>.
    /// </summary>
    public class NewDiagramAction : ResultItemAction
    {
        private DiagramType diagramType;

        /// <summary>
        /// Initializes a new instance of the <see cref="NewDiagramAction"/> class.
        /// </summary>
        /// <param name="mainForm">The main form.</param>
        /// <param name="diagramType">Type of the diagram.</param>
        public NewDiagramAction(MainForm mainForm, DiagramType diagramType)
        {
            MainForm = mainForm;
            this.diagramType = diagramType;
        }

        /// <summary>
        /// Performs the action.
        /// </summary>
        public override void DoAction()
        {
            // The folder from AddDefaultFolder is taken as the first folder; FirstOrDefault would
            // give null if the project had none, and CreateDiagram would then fail.
            var project = ProjectHelper.NewProject(MainForm);
            ProjectHelper.AddDefaultFolder(project);
            var folder = project.Folders.FirstOrDefault();
            var d = folder.CreateDiagram(diagramType);
            var command = new AddNewDiagramCommand(folder, d, false);
            // The diagram is added through a command so that the project records the addition,
            // then a window is opened for it.
            project.Execute(command);
            MainForm.OpenNewWindowForDiagram(d);
            // Pending messages are pumped so the new window is created and shown before the main
            // form takes activation back.
            Application.DoEvents();
            MainForm.Activate();
        }
    }
}
