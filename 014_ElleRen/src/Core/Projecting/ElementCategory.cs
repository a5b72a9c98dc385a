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
        Field,

        // The names the styles sidebar and the style dialogs give to the categories above
        None = Unknown,
        Box = Entity,
        Node = Entity,
        Connection = Relationship,
        BoxWithLabeledRim = LabeledEntity,
        Surface = Container
    }
}
