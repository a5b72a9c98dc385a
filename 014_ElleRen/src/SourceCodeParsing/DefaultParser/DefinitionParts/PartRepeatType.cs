namespace ElleRen.SourceCodeParsing.DefaultParser.DefinitionParts
{
    /// <summary>
    /// Controls how a part repeats within a definition, such as a list of names or parameters.
    /// </summary>
    public enum PartRepeatType
    {
        None,
        Start,
        Continue,
        End,
        //continue with the next part
        StartNext
    }
}
