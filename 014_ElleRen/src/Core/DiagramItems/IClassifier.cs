namespace ElleRen.Core.DiagramItems
{
    /// <summary>
    /// A classifier (class, enumeration ...) that lifelines and objects reference by its uid; its
    /// name is shown with them.
    /// </summary>
    public interface IClassifier
    {
        string Uid { get; }

        string Name { get; set; }
    }
}
