/*
 * Succeeds only when everything from the current position to the end of the text is whitespace,
 * and an empty remainder counts. Otherwise it restores the position.
 */
namespace ElleRen.Core.SourceCodeParsing.EnhancedParser.DefinitionUnits
{
	public class WhiteSpaceToEnd : Unit
	{
		public override bool Parse(ParserContext context)
		{
			context.Begin();
			int whiteSpacesCount = 0;
			while (context.Position < context.Text.Length)
			{
				char we;
				try
				{
					we = context.CurrentChar;
				}
				catch
				{
					context.Commit();
					return true;
				}

				if (char.IsWhiteSpace(we))
				{
					context.Position++;
					whiteSpacesCount++;
				}
				else
				{
					// For "  x" the two spaces are consumed and then undone. The result is then
					// IsOptional.
					context.Rollback();
					return IsOptional;
				}
			}

			context.Commit();
			return true;
		}

		public override string ToString()
		{
			return " ";
		}
	}
}
