namespace ElleRen.Core.DiagramItems.Fields
{
    /// <summary>
    /// One part of a field's text that names something the project lacks: its kind, the text
    /// itself, the part of the field it stands in ("Type", "Param.Type" ...), the index of that
    /// part (a parameter's position) and what kind of object was looked for.
    /// </summary>
    public class FieldParsingError
    {
        public FieldParsingError(FieldParsingErrorType type, string value, string field, int index = -1, object tag = null)
        {
            Type = type;
            Value = value;
            Field = field;
            Index = index;
            Tag = tag;
        }

        public FieldParsingErrorType Type { get; }

        public string Value { get; }

        public string Field { get; }

        public int Index { get; }

        public object Tag { get; }
    }
}
