namespace ElleRen.Core.SourceCodeParsing.EnhancedParser.DefinitionUnits
{
    /// <summary>
    /// A fixed text, such as a keyword or a sign. A word that ends in a letter or digit does not
    /// match the start of a longer name ("class" does not match "classes").
    /// </summary>
    public class Word : Unit
    {
        public string Text { get; }

        public Word(string text) : this(UnitType._Irrelevant, text)
        {
        }

        public Word(UnitType type, string text)
        {
            this.type = type;
            Text = text;
        }

        public override bool Parse(ParserContext context)
        {
            context.Begin();
            if (!context.IsAt(Text))
                return Reject(context);
            context.Position += Text.Length;
            if (Text.Length > 0 && char.IsLetterOrDigit(Text[Text.Length - 1]) && !context.AtEnd
                && (char.IsLetterOrDigit(context.CurrentChar) || context.CurrentChar == '_'))
                return Reject(context);
            return Accept(context);
        }

        public override string ToString()
        {
            return "'" + Text + "'";
        }
    }
}
