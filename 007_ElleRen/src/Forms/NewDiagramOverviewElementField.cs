/*
 * Runs the base action, then sets the stored folder as the command processor's context folder and
 * executes the add-new-diagram command.
 */
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.Projecting;
using ElleRen.RibbonDefinition;

namespace ElleRen.Forms;

public class NewDiagramOverviewElementField : ActionOverviewElementField
{
    Folder folder;
    public NewDiagramOverviewElementField(IOverviewElement element, Folder folder)
        : base(element)
    {
        this.folder = folder;
    }

    public override void PerformAction(ApplicationCommandProcessor applicationProcessor)
    {
        base.PerformAction(applicationProcessor);
        // Set before Execute so the command runs with this folder as its context.
        applicationProcessor.ContextFolder = folder;
        applicationProcessor.Execute(UIActionCatalog.AddNewDiagram.Command);
    }
}
