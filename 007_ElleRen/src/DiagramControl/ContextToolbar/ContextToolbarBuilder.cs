using ElleRen.Actions;
using ElleRen.Core.MetaModel;
using ElleRen.Core.Projecting;

namespace ElleRen.DiagramControl.ContextToolbar;

/// <summary>
/// The context toolbar of an element holds a button for each connection that the meta model
/// allows from it in its diagram; a button connects the element with a new one (AutoCreateTransition).
/// </summary>
public class ContextToolbarBuilder : IContextToolbarBuilder
{
    private readonly SimDiagramControl diagramControl;

    public ContextToolbarBuilder(SimDiagramControl diagramControl)
    {
        this.diagramControl = diagramControl;
    }

    public ElleRen.ContextToolbar BuildContextToolbar(IConcreteDiagramElement element)
    {
        var contextToolbar = new ElleRen.ContextToolbar(diagramControl);
        AddTransitionButtons(contextToolbar, element);
        return contextToolbar;
    }

    /// <summary>
    /// The toolbar's buttons are made again for the selected element (the diagram or the element changed).
    /// </summary>
    public void UpdateContextToolbar(ElleRen.ContextToolbar contextToolbar)
    {
        contextToolbar.ClearButtons();
        AddTransitionButtons(contextToolbar, diagramControl.Selection.Element);
        contextToolbar.UpdateLayout();
    }

    private void AddTransitionButtons(ElleRen.ContextToolbar contextToolbar, IConcreteDiagramElement element)
    {
        if (element == null || diagramControl.Diagram == null)
            return;

        foreach (AllowedTransition transition in AllowedTransitions.Instance.GetAllowedTransitionsFor(diagramControl.Diagram, element))
        {
            contextToolbar.AddButton(new ContextToolbarTransitionButton(transition.LocalizedName ?? transition.Name,
                transition.Icon?.GetSmallIcon(diagramControl), transition, DialogCommandCatalog.AutoCreateTransition));
        }
    }
}
