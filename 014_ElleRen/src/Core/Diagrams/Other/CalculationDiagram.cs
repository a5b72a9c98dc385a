/*
 * Defines the "calculation" diagram kind, which reports auto layout as supported and uses
 * CdConnector for relationships. Recalculate walks every element on the diagram and asks each
 * table or function model element to update itself. Diagrams created for an owner get a default
 * name from the project.
 */
#nullable enable

using ElleRen.Core.Diagramming.Tools;
using ElleRen.Core.Diagramming.Tools.Catalogs;
using ElleRen.Core.DiagramItems.CalculationDiagram;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Diagrams.Other;

[Serializable]
public class CalculationDiagram : Diagram
{
    protected CalculationDiagram()
    {
    }
    public override string TypeName => "calculation";

    public override bool IsAutoLayoutSupported => true;

    public CalculationDiagram(IDiagramOwner owner) : base(owner)
    {
        // The name is assigned after the base constructor runs, with this instance passed so the
        // project can choose a name by diagram kind.
        this.Name = owner.Project.GetDefaultNameForDiagram(this);
    }

    public CalculationDiagram(IDiagramOwner owner, string id) : base(owner, id)
    {
        this.Name = owner.Project.GetDefaultNameForDiagram(this);
    }

    protected override Type? GetDefaultRelationshipSystemType()
    {
        return typeof(CdConnector);
    }

    public void Recalculate()
    {
        // Elements are visited in AllElements order, so one table or function is updated before
        // the next. Elements whose model element is neither a CdTable nor a CdFunction are
        // skipped.
        foreach (IConcreteDiagramElement element in this.AllElements)
        {
            if (element.ModelElement is CdTable table)
            {
                table.Recalculate();
            }
            else if (element.ModelElement is CdFunction function)
            {
                function.Calculate();
            }
        }
    }

    protected override void OnContentChanged(EventArgs e)
    {
        base.OnContentChanged(e);
    }

    private bool performingAutoLayout;

    public override ToolDefinition GetDefaultTool()
    {
        // The table tool is the default tool for this diagram kind.
        return CalculationToolCatalog.TableTool;
    }

}
