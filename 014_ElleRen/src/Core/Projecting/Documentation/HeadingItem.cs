namespace ElleRen.Core.Projecting.Documentation
{
    /// <summary>
    /// A heading of a documentation page: a text item that the user types in place.
    /// </summary>
    public class HeadingItem : TextItem
    {
        public HeadingItem(string text) : base(text)
        {
        }
    }
}
