/*
 * Creates a quick diagram in one step. A new project is created when none is open, and a default
 * folder is ensured. The diagram is made in the project's first folder, added through an
 * AddNewDiagramCommand executed on the project, and opened in a window of its own.
 */
using System.Linq;
using GarreTix.Common.Commands;
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.Commands;
using ElleRen.Core.Diagrams.Other;
using ElleRen.Core.Projecting;
using ElleRen.Diagraming;
using DiagramType = ElleRen.Core.Projecting.DiagramType;

namespace ElleRen.Actions
{
  public class NewQuickDiagramAction : ApplicationAction
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="NewQuickDiagramAction"/> class.
    /// </summary>
    /// <param name="context">The context.</param>
    public NewQuickDiagramAction(CommandContext context) : base(context) { }

    /// <summary>
    /// Performs the action.
    /// </summary>
    protected override void PerformAction()
    {
      MainForm mainForm = Context.Processor.MainApplicationForm as MainForm;
      if (mainForm != null)
      {
        // The main form's project is used when there is one, otherwise a freshly created project.
        Core.Projecting.Project project = mainForm.Project ?? ProjectHelper.NewProject(mainForm);
        ProjectHelper.AddDefaultFolder(project);

        // With no folder at all FirstOrDefault would give null, which is why AddDefaultFolder is
        // called just before.
        Folder folder = project.Folders.FirstOrDefault();

        Diagram diagram = folder.CreateDiagram(new DiagramType(typeof(QuickDiagram)));
        project.Execute(new AddNewDiagramCommand(folder, diagram, false));
        mainForm.OpenNewWindowForDiagram(diagram);
        // DoEvents lets pending window messages from opening the new diagram window be processed
        // before the main form is activated again.
        System.Windows.Forms.Application.DoEvents();
        mainForm.Activate();
      }
    }
  }
}
