namespace ElleRen.Core.Commands.CalculationDiagram
{
    /// <summary>
    /// A command that changes a calculation table's cells, ranges or styles; the table editor
    /// refreshes itself after one.
    /// </summary>
    public interface ITableCommand
    {
    }
}
