namespace ElleRen.Core.Projecting
{
    /// <summary>
    /// Unknown is 0, so an unset category reads as Unknown.
    /// </summary>
    public enum ElementCategory
    {
        Unknown,
        Entity,
        Relationship,
        Drawing,
        Container,
        LabeledEntity,
        Field
    }
}
