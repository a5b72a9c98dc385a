/*
 * Base of a chain of line parsers: each Parse call takes one line and returns the parser for the
 * next line. All parsers in the chain share the owning element parser.
 */
using System;
using ElleRen.Core.Projecting;
using ElleRen.Core.DiagramItems.Uml;
using ElleRen.Core.DiagramItems.Uml.Interfaces;
using ElleRen.Core.DiagramItems.Concrete;

namespace ElleRen.FastEditor.ElementParsers {
	public abstract class PartParser {
		internal abstract PartParser Parse(string text, bool isLastLine);

		private int counter = 0;

		public int Counter {
			get {
				return this.counter;
			}
			protected set {
				this.counter = value;
			}
		}

		private ElementParser parser;
		internal ElementParser Parser {
			get { return this.parser; }
			private set { this.parser = value; }
		}

		internal PartParser(ElementParser parser) {
			this.parser = parser;
		}

		/// <summary>
		/// Blank lines and lines made only of dashes or only of underscores are separators, e.g.
		/// "---" or " __ ". A mix such as "-_" is not.
		/// </summary>
		protected bool IsSeparator(string text) {
			if (String.IsNullOrEmpty(text) || text.Trim() == "")
				return true;

			text = text.Trim();
			if (text[0] == '-') {
				for (int i = 1; i < text.Length; i++)
					if (text[i] != '-')
						return false;
				return true;
			} else if (text[0] == '_') {
				for (int i = 1; i < text.Length; i++)
					if (text[i] != '_')
						return false;
				return true;
			}
			return false;
		}
	}
}
