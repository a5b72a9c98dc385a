/*
 * Collects consecutive "{name=value}" lines into tagged values. The list goes to the element
 * parser at the last line or at the first unbraced line, which is then handed to a new
 * AfterNamePartParser.
 */
using System;
using System.Collections.Generic;
using ElleRen.Core.Projecting;

namespace ElleRen.FastEditor.ElementParsers;

class TaggedValuePartParser : PartParser
{
    private List<TaggedValue> taggedValues = new List<TaggedValue>();

    public TaggedValuePartParser(ElementParser parser)
        : base(parser)
    { }

    internal override PartParser? Parse(string text, bool isLastLine)
    {
        if (text.StartsWith("{") && text.EndsWith("}"))
        {
            // Splits at the first "=". "{a=b=c}" gives name "a" and value "b=c", and "{flag}"
            // gives name "flag" with an empty value. The two parts are not trimmed separately.
            string tv = text.Substring(1, text.Length - 2).Trim();
            int index = tv.IndexOf("=");

            if (index < 0)
                index = tv.Length;

            string name = tv.Substring(0, index);
            string value = index < tv.Length ? tv.Substring(index + 1) : "";

            taggedValues.Add(new TaggedValue(name, value));

            if (isLastLine)
            {
                Parser.ProcessParsedTaggedValues(taggedValues);
            }

            Counter++;

            return this;
        }
        else
        {
            Parser.ProcessParsedTaggedValues(taggedValues);

            return new AfterNamePartParser(Parser).Parse(text, isLastLine);
        }
    }
}
