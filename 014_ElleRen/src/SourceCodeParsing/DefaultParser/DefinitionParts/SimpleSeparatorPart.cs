namespace ElleRen.SourceCodeParsing.DefaultParser.DefinitionParts {
	/// <summary>
	/// A Separator.  ex: " "
	/// </summary>
	public class SimpleSeparatorPart : DefinitionPart {
		private string text;

		/// <summary>
		/// Property definition: Text
		/// </summary>
		public string Text {
			get { return text; }
			set { text = value; }
		}

		/// <summary>
		/// Creates a new Whitespace Part.
		/// </summary>
		/// <param name="text">Text</param>
		public SimpleSeparatorPart(string text) {
			this.text = text;
		}

		/// <summary>
		/// Determines if a part has the same syntax
		/// </summary>
		/// <param name="part">Part to compare with</param>
		public override bool SyntacticEquals(DefinitionPart part) {
			// A null part fails the is test, so it yields false.
			if (!(part is SimpleSeparatorPart))
				return false;
			if (((SimpleSeparatorPart)part).text != text)
				return false;
			return true;
		}

		/// <summary>
		/// Provides the part name.
		/// </summary>
		/// <returns>Text</returns>
		public override string ToString() {
			return text;
		}

		/// <summary>
		/// Checks to see if the text in this definition matches the supplied definition level.
		/// </summary>
		public override ParsedPart Matches(ParserDefinition definition, string text) {
			// The whole input must equal the text exactly, ordinal and case-sensitive, with no
			// trimming; null means no match.
			if (this.text == text)
				return new ParsedPart(this, text);
			return null;
		}

		/// <summary>
		/// Shared by all callers; since Text is settable, assigning it changes this separator
		/// everywhere.
		/// </summary>
		public static readonly SimpleSeparatorPart SemicolonSeparator = new SimpleSeparatorPart(";");
	}
}
