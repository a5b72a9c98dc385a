namespace ElleRen.Core.DiagramItems
{
    /// <summary>An area of a diagram element that refers to another project item (none of the base elements has one).</summary>
    public class ReferencedArea
    {
    }
}
