namespace ElleRen.Core.SourceCodeParsing.Definitions;

    /// <summary>
    /// Kind of source comment, set by its opening marker.
    /// </summary>
    public enum CommentType
    {
        Standard, //starts with //
        Documentation //start with ///
    }
