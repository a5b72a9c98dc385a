namespace ElleRen.Core.Generation.Templates
{
    /// <summary>
    /// Template part holding literal text, written to the output as it stands.
    /// </summary>
    public class TextPart : ITemplatePart
    {
        public string Text { get; }

        public TextPart(string text)
        {
            Text = text;
        }

        public string GetExpression()
        {
            return Text;
        }
    }
}
