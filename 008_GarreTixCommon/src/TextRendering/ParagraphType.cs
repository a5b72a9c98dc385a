namespace GarreTix.Common.TextRendering
{
    /// <summary>
    /// The kind of a paragraph: plain text (Normal is the same value), a heading level (the heading
    /// values are consecutive), a list item, a title or a subtitle.
    /// </summary>
    public enum ParagraphType
    {
        Text,
        Normal = Text,
        Heading1,
        Heading2,
        Heading3,
        Heading4,
        Heading5,
        Heading6,
        Heading7,
        BulletedList,
        NumberedList,
        NewNumberedList,
        Title,
        Subtitle,
        UnorderedList = BulletedList,
        OrderedList = NumberedList,
        Default = Text,
        ContinueNumberedList = NumberedList,
        RestartNumberedList = NewNumberedList
    }
}
