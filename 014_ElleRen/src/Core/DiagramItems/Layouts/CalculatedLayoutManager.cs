namespace ElleRen.Core.DiagramItems.Layouts
{
    /// <summary>Lays out an element's parts by calculation (none of the base elements has one).</summary>
    public class CalculatedLayoutManager
    {
    }
}
