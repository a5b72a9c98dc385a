using System.Collections.Generic;
using System.Drawing;
using GarreTix.Controls.CodeEditorControl;

namespace ElleRen.SyntaxHighlighting
{
	public class ProtocolBufferSyntaxHighlight : CodeEditorSyntaxHighlight
	{
		public override Dictionary<string, TextFormat> GetKeywords()
		{
			// Dictionary.Add throws ArgumentException on a repeated key, so every pattern must
			// appear once.
			Dictionary<string, TextFormat> ret = new Dictionary<string, TextFormat>();

			TextFormat keywordFormat = new TextFormat(0, 0, FontStyle.Regular, Color.Blue);
			TextFormat commentFormat = new TextFormat(0, 0, FontStyle.Regular, Color.Green);
			TextFormat numberFormat = new TextFormat(0, 0, FontStyle.Regular, Color.DarkBlue);
			TextFormat stringFormat = new TextFormat(0, 0, FontStyle.Regular, Color.DarkRed);

			ret.Add("\\b(message)\\b", keywordFormat);
			ret.Add("\\b(enum)\\b", keywordFormat);
			ret.Add("\\b(oneof)\\b", keywordFormat);
			ret.Add("\\b(package)\\b", keywordFormat);
			ret.Add("\\b(optional)\\b", keywordFormat);
			ret.Add("\\b(required)\\b", keywordFormat);
			ret.Add("\\b(bool)\\b", keywordFormat);
			ret.Add("\\b(reserved)\\b", keywordFormat);
			ret.Add("\\b(repeated)\\b", keywordFormat);
			ret.Add("\\b(option)\\b", keywordFormat);
			ret.Add("\\b(import)\\b", keywordFormat);
            //Scalar Value Types
            ret.Add("\\b(float)\\b", keywordFormat);
            ret.Add("\\b(double)\\b", keywordFormat);
            ret.Add("\\b(Any)\\b", keywordFormat);
            // Digits and letters are both word characters, so \b(int32)\b does not match inside
            // "uint32" or "sint32", and fixed32 does not match inside "sfixed32". Each of those
            // words is colored only by its own entry.
            ret.Add("\\b(int32)\\b", keywordFormat);
            ret.Add("\\b(int64)\\b", keywordFormat);
            ret.Add("\\b(uint32)\\b", keywordFormat);
            ret.Add("\\b(uint64)\\b", keywordFormat);
            ret.Add("\\b(sint32)\\b", keywordFormat);
            ret.Add("\\b(sint64)\\b", keywordFormat);
            ret.Add("\\b(fixed32)\\b", keywordFormat);
            ret.Add("\\b(fixed64)\\b", keywordFormat);
            ret.Add("\\b(sfixed32)\\b", keywordFormat);
            ret.Add("\\b(sfixed64)\\b", keywordFormat);
            ret.Add("\\b(string)\\b", keywordFormat);
            ret.Add("\\b(bytes)\\b", keywordFormat);
            //Google protocol buffers v3 stuff
            ret.Add("\\b(service)\\b", keywordFormat);
			ret.Add("\\b(rpc)\\b", keywordFormat);
			ret.Add("\\b(returns)\\b", keywordFormat);
			ret.Add("\\b(deprecated)\\b", keywordFormat);
			ret.Add("\\b(true)\\b", keywordFormat);
			ret.Add("\\b(false)\\b", keywordFormat);

            ret.Add(@"(//(.*?)$)", commentFormat);
			// Because of the ^ and $ anchors, the 1 in "int32 id = 1;" is not colored: the text
			// around it breaks the anchors, and only text that is a number from end to end
			// matches.
			ret.Add(@"(^[-+]?[0-9]*\.?[0-9]+$)", numberFormat);
			ret.Add(@"(/\*(.*?)\*/)", commentFormat);
			ret.Add("\"((\\\\[^\\n]|[^\"\\n])*)\"", stringFormat);

			return ret;
		}
	}
}
