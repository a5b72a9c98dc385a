namespace ElleRen.Core.DiagramItems.CalculationDiagram.Functions;

public class IsBlankFunction : IFunctionDefinition
{
    public string Name => "ISBLANK";
    public IEnumerable<string> Aliases => Enumerable.Empty<string>();

    public int MinArgs => 1;
    public int MaxArgs => 1;

    public object Execute(object[] args, CalculationEngine engine, CdTableKey callingCellKey)
    {
        // Returns TRUE only if value is blank (empty cell/null).
        // An empty string "" and errors are not treated as blank.
        
        return args[0] == null;
    }
}
