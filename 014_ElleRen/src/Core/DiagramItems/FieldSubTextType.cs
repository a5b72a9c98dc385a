namespace ElleRen.Core.DiagramItems
{
    /// <summary>
    /// SubRegex is -1 and selects text through a regular expression; None is zero.
    /// </summary>
    public enum FieldSubTextType
    {
        SubRegex = -1,
        None = 0,
        Name = 1,
        Type = 2,
        Value = 3,
        Stereotype = 4,
        Multiplicity = 5,
        ParentClassOperation = 6,
        Collaboration = 7,
        /// <summary>An item nested in the field (a member of its type), completed after a separator.</summary>
        SubItem = 8
    }
}
