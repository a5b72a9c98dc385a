/*
 * Turns diagram source text into boxes and relationships in four passes run by Parse. First the
 * text is split into terms, then the terms are grouped into lines and brace-delimited blocks.
 * Next, each top-level line is matched on its first term to declare a box, a note, a field or a
 * relationship, and finally relationships touching a note are marked as note connectors. Boxes are
 * kept in a dictionary keyed by alias and relationships in a list. lastAddedBox links the passes:
 * a block after a declaration fills that box with fields, and a directional note without 'of'
 * attaches to it.
 */
using GarreTix.Common.Utils;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace ElleRen.Dialogs.DiagramGeneration.UML.Parsing {
	public class UmlSemanticCodeParser {
		/// <summary>
		/// Terms from ParseTerms in source order; runs of line breaks appear as their own terms and
		/// other whitespace is dropped.
		/// </summary>
		private List<String> terms = new List<string>();
		/// <summary>
		/// Root of the line/block tree built by CreateBlocks; ParseDiagram walks only its direct
		/// items.
		/// </summary>
		protected ParsedBlock parsedHierarchy = new ParsedBlock();
		/// <summary>
		/// Keyed by alias; the first box registered under an alias keeps the key, see
		/// AddBox(String, ParsedBox).
		/// </summary>
		private Dictionary<String, ParsedBox> parsedBoxes = new Dictionary<string, ParsedBox>();
		public Dictionary<String, ParsedBox> ParsedBoxes {
			get { return parsedBoxes; }
			protected set {
				parsedBoxes = value;
			}
		}
		private List<ParsedRelationship> parsedRelationships = new List<ParsedRelationship>();
		public List<ParsedRelationship> ParsedRelationships {
			get { return parsedRelationships; }
			protected set {
				parsedRelationships = value;
			}
		}
		/// <summary>
		/// Most recent box passed to AddBox(String, ParsedBox), including notes and boxes created
		/// implicitly by relationships; following blocks, directional notes without 'of' and 'Name
		/// : text' lines read it.
		/// </summary>
		private ParsedBox lastAddedBox;
		private String text;
		public String Text {
			get { return text; }
			set {
				text = value;
			}
		}

		/// <summary>
		/// Character class of the term being built in ParseTerms; it is not reset at the start of a
		/// run.
		/// </summary>
		private ParserState state;
		/// <summary>
		/// True between an opening and a closing double quote, so everything in between stays in
		/// one term.
		/// </summary>
		private bool isQuote;
		/// <summary>
		/// Note whose body is still being read line by line; null when not in multi-line mode.
		/// </summary>
		private ParsedBox multiLineBox;
		/// <summary>
		/// Line text, with repeated spaces collapsed, that ends multi-line mode.
		/// </summary>
		private string multiLineEndsOn = "";

		public UmlSemanticCodeParser(String text) {
			this.text = text;
		}

		/// <summary>
		/// The four steps must run in this order, since each consumes what the previous one built.
		/// ParseTerms clears only the term list, so boxes and relationships from an earlier Parse
		/// remain and new ones are added to them.
		/// </summary>
		public void Parse() {
			ParseTerms();
			this.parsedHierarchy = CreateBlocks();
			ParseDiagram();
			PostProcessItems();
		}

		/// <summary>
		/// Runs after all lines, so a relationship declared before its note still becomes a note
		/// connector; relationships with a missing end are left unchanged.
		/// </summary>
		private void PostProcessItems() {
			foreach (ParsedRelationship relationship in parsedRelationships) {
				if (relationship.From != null && relationship.To != null) {
					if (relationship.From.Type == ParsedType.Note || relationship.To.Type == ParsedType.Note) {
						relationship.Type = RelationshipType.NoteConnector;
					}
				}
			}
		}

		#region Terms parsing

		/// <summary>
		/// Splits text into terms by character class: letters and digits, symbol/punctuation runs,
		/// and whitespace. '-', '_' and '\' continue the current term, and after whitespace they
		/// take the class of the next character, so 'A --&gt; B' yields 'A', '--&gt;', 'B' and
		/// 'my_name' stays whole.
		/// </summary>
		private void ParseTerms() {
			terms.Clear();
			parsedHierarchy = null;
			isQuote = false;

			StringBuilder term = new StringBuilder();
			for (int i = 0; i < text.Length; i++) {
				Char c = text[i];
				ParserState newState = ParserState.None;
				// Both quote characters count as alphanumeric, so the quotes stay in the term: "My
				// Class" becomes one term including its quotes and inner space.
				if (c == '"' && isQuote) {
					newState = ParserState.AlphaNumeric;
					isQuote = false;
				} else if (c == '"') {
					newState = ParserState.AlphaNumeric;
					isQuote = true;
				}

				if ((isQuote == false) && (newState == ParserState.None)) {
					if (Char.IsWhiteSpace(c)) {
						newState = ParserState.WhiteSpace;
					} else if ((c == '-') || (c == '_') || (c == '\\')) {
						if (state != ParserState.WhiteSpace) {
							newState = state;
						} else {
							newState = ParserState.SymbolAlphaNumeric;
						}
					} else if (Char.IsSymbol(c) || Char.IsPunctuation(c)) {
						newState = ParserState.Symbol;
						// A symbol after a leading '-', '_' or '\' relabels the term instead of
						// splitting it, which keeps '-->' together.
						if (state == ParserState.SymbolAlphaNumeric) {
							state = newState;
						}
					} else {
						newState = ParserState.AlphaNumeric;
						if (state == ParserState.SymbolAlphaNumeric) {
							state = newState;
						}
					}
				} else {
					newState = ParserState.AlphaNumeric;
				}

				// A class change closes the current term; empty terms are never added.
				if (newState != state) {
					state = newState;
					if (term.Length > 0) {
						terms.Add(term.ToString());
						term.Clear();
					}
				}

				// Whitespace is dropped except '\r' and '\n', so each whitespace run containing
				// line breaks yields a term of only those breaks.
				if ((state == ParserState.SymbolAlphaNumeric) ||
				(state == ParserState.Symbol) ||
				(state == ParserState.AlphaNumeric) ||
				(c == '\n') ||
				(c == '\r')) {
					term.Append(c);
				}
			}

			// Flushes the last term, which no class change has closed.
			if (term.Length > 0) {
				terms.Add(term.ToString());
				term.Clear();
			}
		}


		/// <summary>
		/// Groups terms into lines and nested blocks. A term made only of '\r' and '\n' ends the
		/// current line even when it is empty, so blank lines become empty ParsedLines. A '{' term
		/// flushes any pending line and opens a child block; a '}' term returns to the enclosing
		/// block through ParentBlock without flushing the pending line. A brace acts only as a term
		/// by itself, so '{}' written together opens nothing.
		/// </summary>
		private ParsedBlock CreateBlocks() {
			ParsedBlock resultBlock = new ParsedBlock();
			ParsedLine lineBuffer = new ParsedLine();
			ParsedBlock currentBlock = resultBlock;
			foreach (String term in terms) {
				if ((term == Environment.NewLine) ||
				(term.Length > 0 && term.Replace("\n", "").Replace("\r", "").Length == 0)) {
					currentBlock.AddItem(lineBuffer);
					lineBuffer = new ParsedLine();
				} else if (term == ("{")) {
					if (lineBuffer.Terms.Count > 0) {
						currentBlock.AddItem(lineBuffer);
						lineBuffer = new ParsedLine();
					}
					ParsedBlock newBlock = new ParsedBlock();
					currentBlock.AddItem(newBlock);
					currentBlock = newBlock;
				} else if (term == ("}")) {
					currentBlock = currentBlock.ParentBlock;
				} else {
					lineBuffer.Terms.Add(term);
				}
			}
			// Text after the last line break still becomes a line.
			if (lineBuffer.Terms.Count > 0) {
				currentBlock.AddItem(lineBuffer);
				lineBuffer = new ParsedLine();
			}
			return resultBlock;
		}

		#endregion

		#region Parsed diagram processing

		/// <summary>
		/// Only top-level items are visited; lines inside a block are handled by ProcessBlock, and
		/// blocks nested inside a block are not visited.
		/// </summary>
		private void ParseDiagram() {
			foreach (var item in this.parsedHierarchy.ParsedItems) {
				ProcessParsedItem(item);
			}
		}

		private void ProcessParsedItem(ParsedItem item) {
			if (item is ParsedBlock) {
				ProcessBlock((ParsedBlock)item);
				return;
			} else if (item is ParsedLine) {
				ParsedLine line = (ParsedLine)item;
				// In multi-line mode each line is appended to the open note's name until the
				// closing line; the same line then still goes through the keyword matching below.
				if (multiLineBox != null) {
					var lineText = line.ToString().Trim();
					if (lineText.RemoveMultipleSpaces() == multiLineEndsOn) {
						multiLineBox = null;
					} else {
						multiLineBox.Name += Environment.NewLine + lineText;
					}
				}
				if (line.Terms.Count > 0) {
					var lineText = line.ToString().Trim();
					if (lineText == "left to right direction") {
						return;
					}

					// Layout, styling, sequence and grouping keywords fall through to the
					// namespace case and are ignored as whole lines.
					switch (line.Terms[0]) {
						case "scale":
						case "skinparam":
						case "show":
						case "hide":
						case "title":
						case "page":
						case "newpage":
						case "autonumber":

						case "boundary":
						case "control":
						case "entity":
						case "database":
						case "legend":
						case "rectangle":
						case "partition":
						case "alt":
						case "opt":
						case "loop":
						case "par":
						case "break":
						case "critical":
						case "group":
						case "ref":
						case "activate":
						case "destroy":
						case "deactivate":
						case "create":
						case "hnote":
						case "box":

						case "namespace":
							return;
						// 'abstract class X' and 'abstract X' both declare a class whose name
						// starts after the keywords; the box gets an 'abstract' parameter and
						// typeString 'abstract'.
						case "abstract":
							if (line.Terms[1] == "class") {
								AddBox(ParsedType.Class, line.Terms[0], line, 2).Parameters.Add("abstract");
							} else {
								AddBox(ParsedType.Class, line.Terms[0], line, 1).Parameters.Add("abstract");
							}
							return;
						case "annotation":
							AddBox(ParsedType.Annotation, line.Terms[0], line, 1); return;
						case "class":
							AddBox(ParsedType.Class, line.Terms[0], line, 1); return;
						case "interface":
							AddBox(ParsedType.Interface, line.Terms[0], line, 1); return;
						case "enum":
							AddBox(ParsedType.Enum, line.Terms[0], line, 1); return;
						case "package":
							AddBox(ParsedType.Package, line.Terms[0], line, 1); return;
						case "node":
							AddBox(ParsedType.Node, line.Terms[0], line, 1); return;
						case "frame":
							AddBox(ParsedType.Frame, line.Terms[0], line, 1); return;
						case "usecase":
							AddBox(ParsedType.UseCase, line.Terms[0], line, 1); return;
						case "actor":
							AddBox(ParsedType.Actor, line.Terms[0], line, 1); return;
						case "component":
							AddBox(ParsedType.Component, line.Terms[0], line, 1); return;
						case "object":
							AddBox(ParsedType.Object, line.Terms[0], line, 1); return;
						// Participants are stored as actors.
						case "participant":
							AddBox(ParsedType.Actor, line.Terms[0], line, 1); return;
						case "note":
							AddNote(line); return;
					}
					// Lines without a keyword: relationships, 'Name : text' fields, or decorated
					// or quoted box names.
					ProcessObject(line.Terms[0], line);
				}
			}
		}

		/// <summary>
		/// Handles three note forms: 'note as N' gives an alias, and 'note left|right|top|bottom
		/// [of X]' attaches to X or else to lastAddedBox. Any other form, and a directional note
		/// with no box to attach to and an inline body, is parsed as an ordinary box declaration
		/// after 'note'. When no ':' follows the header, the body is read from later lines.
		/// </summary>
		private void AddNote(ParsedLine line) {
			int index = 1;
			string direction = line.TryGetTerm(index);
			bool hasMultiLineBody = false;
			ParsedBox parentBox = null;
			string noteAlias = null;
			if (direction == "as") {
				index++;
				noteAlias = ParseName(line, ref index).Name;
				// Without ':' after the alias, the body comes from the following lines.
				if (line.TryGetTerm(index) != ":") {
					hasMultiLineBody = true;
				}
			} else if (GetDirection(direction) != Direction.None) {
				index++;
				if (line.TryGetTerm(index) == "of") {
					index++;
					var parentName = ParseName(line, ref index);
					// Attaches to the box matching this alias or name, creating one if none
					// matches.
					parentBox = GetParsedBoxOrCreate(parentName);
				} else {
					parentBox = this.lastAddedBox;
				}
				if (line.TryGetTerm(index) != ":") {
					hasMultiLineBody = true;
				} else {
					// Skips the ':' so the note text starts at the body.
					index++;
				}
			}
			if (parentBox == null && !hasMultiLineBody) {
				this.AddBox(ParsedType.Note, "note", line, index);
				return;
			}

			var noteBox = new ParsedBox();
			// The note text is the rest of the line from index, with the two-character backslash-n
			// escape turned into a line break.
			noteBox.Name = this.AdjustName(line.GetSubLine(index).ToString());
			noteBox.Type = ParsedType.Note;
			// Without an alias the note is registered under its own text.
			noteBox.Alias = noteAlias ?? noteBox.Name;
			this.AddBox(noteBox.Alias, noteBox);

			if (hasMultiLineBody) {
				this.multiLineBox = noteBox;
				// From here ProcessParsedItem appends lines to this note until one reads 'end
				// note'.
				this.multiLineEndsOn = "end note";
			}

			if (parentBox != null) {
				var relationship = new ParsedRelationship();
				// The dashed connector runs from the note to its parent.
				relationship.ConnectorKind = ConnectorKind.Dashed;
				relationship.Type = RelationshipType.NoteConnector;
				relationship.From = noteBox;
				relationship.To = parentBox;
				this.parsedRelationships.Add(relationship);
			}
		}

		/// <summary>
		/// Maps the exact words left, right, top and bottom; anything else, including null, is
		/// Direction.None.
		/// </summary>
		private Direction GetDirection(string directionText) {
			if (directionText == "left") {
				return Direction.Left;
			}
			if (directionText == "right") {
				return Direction.Right;
			}
			if (directionText == "top") {
				return Direction.Top;
			}
			if (directionText == "bottom") {
				return Direction.Bottom;
			}
			return Direction.None;
		}

		/// <summary>
		/// Every non-empty line of the block becomes a field of lastAddedBox; lines are skipped
		/// while no box exists. Lines with ':' or belonging to an object are kept as written,
		/// others are read as 'Type name' and rewritten by ConvertFieldToString. Blocks nested
		/// inside are ignored.
		/// </summary>
		private void ProcessBlock(ParsedBlock parsedBlock) {
			foreach (var item in parsedBlock.ParsedItems) {
				if (item is ParsedLine) {
					ParsedLine line = (ParsedLine)item;
					if ((lastAddedBox != null) && (line.Terms.Count > 0)) {
						if (line.ContainsInSymbols(":") || this.lastAddedBox.Type == ParsedType.Object) {
							AddField(lastAddedBox, line, false);
						} else {
							AddField(lastAddedBox, line, true);
						}
					}
				}
			}
		}

		/// <summary>
		/// Reads 'Name [as Alias]' from startIndex. If the alias is quoted the two swap roles, so
		/// 'class C as "Long Name"' gets alias C and its name from the quoted text. Without 'as',
		/// name and alias are the same term, quotes included. For Default type the name's or
		/// alias's decoration picks actor, use case or component.
		/// </summary>
		private ParsedBox AddBox(ParsedType type, string typeString, ParsedLine line, int startIndex) {
			int index = startIndex;
			string alias = null;
			string name = null;
			var nameParsed = ParseName(line, ref index);
			string parsedName = nameParsed.Name;
			// The term after the name is taken as the keyword, and index moves past it whether or
			// not it is 'as'.
			var asTerm = line.TryGetTerm(index);
			index++;
			var aliasParsed = ParseName(line, ref index);
			string parsedAlias = aliasParsed.Name;
			if ((asTerm == "as") && (parsedAlias != null)) {
				if (IsQuoted(parsedAlias)) {
					alias = parsedName;
					name = parsedAlias.RemoveStarEndQuotes();
				} else {
					name = parsedName.RemoveStarEndQuotes();
					alias = parsedAlias;
				}
			} else {
				name = parsedName;
				alias = parsedName;
			}
			if (type == ParsedType.Default) {
				// The name's decoration wins; the alias's is used only when the name is plain.
				var nameType = nameParsed.Type != NameType.Normal ? nameParsed.Type : aliasParsed.Type;
				if (nameType == NameType.BetweenColons) {
					type = ParsedType.Actor;
				} else if (nameType == NameType.InParentheses) {
					type = ParsedType.UseCase;
				} else if (nameType == NameType.InBrackets) {
					type = ParsedType.Component;
				}
			}

			var box = new ParsedBox();
			box.Type = type;
			box.TypeString = typeString;
			box.Alias = alias;
			box.Name = this.AdjustName(name);
			this.AddBox(alias, box);
			return box;
		}

		/// <summary>
		/// Reads one name at termIndex and advances termIndex past it. A first term starting with
		/// ':', '(' or '[' begins a decorated name that may span several terms up to the matching
		/// closer; otherwise the name is that single term. Past the end of the line it returns a
		/// null name and leaves the index unchanged.
		/// </summary>
		private ParsedName ParseName(ParsedLine line, ref int termIndex) {
			var resultType = NameType.Normal;
			string resultName = "";
			var firstTerm = line.TryGetTerm(termIndex);
			if (firstTerm == null) {
				return new ParsedName(null, NameType.Normal);
			}
			if (firstTerm.StartsWith(":")) {
				resultName = ParseNameInParentheses(line, ':', ref termIndex);
				resultType = NameType.BetweenColons;
			} else if (firstTerm.StartsWith("(")) {
				resultName = ParseNameInParentheses(line, ')', ref termIndex);
				resultType = NameType.InParentheses;
			} else if (firstTerm.StartsWith("[")) {
				resultName = ParseNameInParentheses(line, ']', ref termIndex);
				resultType = NameType.InBrackets;
			} else {
				resultName = firstTerm;
				termIndex++;
			}
			return new ParsedName(resultName, resultType);
		}

		private string AdjustName(string name) {
			return name.Replace(@"\n", Environment.NewLine);
		}

		/// <summary>
		/// Drops the opener from the first term; if that term also ends with the closer, the rest
		/// is the name. Otherwise following terms are appended, each after a space, until one ends
		/// with the closer, which is removed, or the line ends. termIndex ends just past the last
		/// term used.
		/// </summary>
		private string ParseNameInParentheses(ParsedLine line, Char closingParenthesisSymbol, ref int termIndex) {
			StringBuilder name = new StringBuilder();
			name.Append(line.Terms[termIndex]);
			name.Remove(0, 1);
			termIndex++;
			if (name.Length > 0 && name[name.Length - 1] == closingParenthesisSymbol) {
				name.Remove(name.Length - 1, 1);
				return name.ToString();
			}
			var lineTerm = line.TryGetTerm(termIndex);
			while (true) {
				if (lineTerm == null) {
					break;
				}
				termIndex++;
				name.Append(" ");
				name.Append(lineTerm);
				if (lineTerm.EndsWith(closingParenthesisSymbol.ToString())) {
					name.Remove(name.Length - 1, 1);
					break;
				}
				lineTerm = line.TryGetTerm(termIndex);
			}
			return name.ToString();
		}

		/// <summary>
		/// Always makes box the last added box, but a repeated alias keeps its first box in the
		/// dictionary; the later box then still receives following fields without being stored.
		/// </summary>
		private void AddBox(String alias, ParsedBox box) {
			lastAddedBox = box;
			if (parsedBoxes.ContainsKey(alias) == false) {
				parsedBoxes.Add(alias, box);
			}
		}

		/// <summary>
		/// A line with '.' or '-' among its symbols is a relationship. Otherwise 'Name : text' adds
		/// a field to the named box, and a first term starting with ':', '(', '[' or a quote
		/// declares a box of the matching kind; other lines are ignored. '()' declares an interface
		/// named by the next term.
		/// </summary>
		private void ProcessObject(String firstTerm, ParsedLine line) {
			if (line.ContainsInSymbols(".") || line.ContainsInSymbols("-")) {
				ProcessRelationship(line);
				return;
			}
			if (line.TryGetTerm(1) == ":") {
				// The object check reads lastAddedBox, not the box named on the line.
				if (this.lastAddedBox.Type == ParsedType.Object) {
					ProcessFieldAdding(line, false);
				} else {
					ProcessFieldAdding(line, true);
				}
				return;
			}
			if (firstTerm.StartsWith(":")) {
				AddBox(ParsedType.Actor, firstTerm, line, 0);
			} else if (firstTerm.StartsWith("(")) {
				if (firstTerm == "()") {
					AddBox(ParsedType.Interface, firstTerm, line, 1);
				} else {
					AddBox(ParsedType.UseCase, firstTerm, line, 0);
				}
			} else if (firstTerm.StartsWith("[")) {
				AddBox(ParsedType.Component, firstTerm, line, 0);
			} else if (firstTerm.StartsWith("\"")) {
				AddBox(ParsedType.Default, firstTerm, line, 0);
			}
		}

		private void ProcessFieldAdding(ParsedLine line, bool typeFirst) {
			var name = line.Terms[0];
			var box = GetParsedBoxOrCreate(name, ParsedType.Default);
			// The field text starts after the name and the ':' term.
			AddField(box, line.GetSubLine(2), typeFirst);
		}

		/// <summary>
		/// A Default box becomes a Class once it gets a field. Text with both '(' and ')' is a
		/// method and goes to the second compartment, with empty compartments added until there are
		/// two; anything else goes to the first compartment, added when missing.
		/// </summary>
		private void AddField(ParsedBox box, ParsedLine parsedLine, bool typeFirst) {
			string name = parsedLine.ToString();
			if (box.Type == ParsedType.Default) {
				box.Type = ParsedType.Class;
			}
			if (name.Contains("(") && name.Contains(")")) {
				while (box.Compartments.Count < 2) {
					box.Compartments.Add(new ParsedCompartment());
				}
				string fieldString;
				if (typeFirst) {
					fieldString = ConvertFieldToString(parsedLine);
				} else {
					fieldString = parsedLine.ToString();
				}
				box.Compartments[1].Fields.Add(new ParsedField(fieldString));
				return;
			}
			while (true) {
				if (box.Compartments.Count >= 1) {
					string fieldString;
					if (typeFirst) {
						fieldString = ConvertFieldToString(parsedLine);
					} else {
						fieldString = parsedLine.ToString();
					}
					box.Compartments[0].Fields.Add(new ParsedField(fieldString));
					break;
				}
				box.Compartments.Add(new ParsedCompartment());
			}
		}

		/// <summary>
		/// Rewrites 'Type name' as 'name : Type' and keeps a leading visibility mark: terms '+',
		/// 'int', 'count' give '+ count : int'. With only one joined word the line text is kept,
		/// followed by a line break.
		/// </summary>
		private string ConvertFieldToString(ParsedLine parsedLine) {
			StringBuilder stringBuilder = new StringBuilder();
			var firstTerm = parsedLine.TryGetTerm(0);
			if (firstTerm == "+" || firstTerm == "-" ||
				firstTerm == "~" || firstTerm == "#") {
				stringBuilder.Append(firstTerm);
				stringBuilder.Append(" ");
				parsedLine = parsedLine.GetSubLine(1);
			}
			var terms = this.JoinParenthesesToWords(parsedLine);
			if (terms.Count > 1) {
				var type = terms[0];
				var name = string.Join(" ", terms.GetRange(1, terms.Count - 1));
				stringBuilder.Append(name);
				stringBuilder.Append(" : ");
				stringBuilder.Append(type);
			} else {
				stringBuilder.AppendLine(parsedLine.ToString());
			}
			return stringBuilder.ToString();
		}

		/// <summary>
		/// Splits terms into words, gluing terms that start with '(' or '[' to the word before them
		/// and keeping together everything after a lone '(' or '[' term until it closes. Example:
		/// 'int', '[]', 'values' give 'int[]' and 'values'; '[]' is one term and leaves the counts
		/// at zero.
		/// </summary>
		private List<string> JoinParenthesesToWords(ParsedLine parsedLine) {
			List<string> result = new List<string>();
			StringBuilder sb = new StringBuilder();
			int normalParenthesisCount = 0;
			int squareParenthesisCount = 0;
			var prevState = JoiningState.None;
			foreach(var term in parsedLine.Terms) {
				var currentState = JoiningState.None;
				if (term == "(") {
					normalParenthesisCount++;
				} else if (term == "[") {
					squareParenthesisCount++;
				} else if (term == ")") {
					normalParenthesisCount--;
				} else if (term == "]") {
					squareParenthesisCount--;
				}

				if (term.StartsWith("(") || term.StartsWith("[")) {
					currentState = JoiningState.Special;
				} else {
					currentState = JoiningState.Word;
				}
				// A new word starts after a word or bracket part, and only when no lone '(' or '['
				// is still open.
				if (currentState == JoiningState.Word && prevState == JoiningState.Word ||
					currentState == JoiningState.Word && prevState == JoiningState.Special) {
					if(normalParenthesisCount == 0 && squareParenthesisCount == 0 && sb.Length > 0) {
						result.Add(sb.ToString());
						sb.Clear();
					}
				}
				sb.Append(term);
				prevState = currentState;
			}
			if(sb.Length > 0) {
				result.Add(sb.ToString());
			}
			return result;
		}

		/// <summary>
		/// Reads 'Left ["m"] connector ["n"] Right [: label]' with a state machine. Example: 'Car
		/// "1" *-- "4" Wheel : has' gives From Car, To Wheel, multiplicities 1 and 4, start kind
		/// Composition and text ' has'. Names opened by a lone ':', '(' or '[' term continue,
		/// joined by spaces, to the matching closing term.
		/// </summary>
		private void ProcessRelationship(ParsedLine line) {
			NameType leftNameType = NameType.Normal;
			String leftNameString = null;
			String leftCardinalityString = null;

			NameType rightNameType = NameType.Normal;
			String rightNameString = null;
			String rightCardinalityString = null;
			String connectorString = null;

			String name = "";

			RelationshipProcessingState state = RelationshipProcessingState.LeftName;

			String term = null;
			int termIndex = 0;
			// Stops at the end of the line or once the term after the right name is not ':'.
			while (((term = line.TryGetTerm(termIndex)) != null) && (state != RelationshipProcessingState.Complete)) {
				switch (state) {
					case RelationshipProcessingState.LeftName:
						leftNameString = term;
						state = RelationshipProcessingState.LeftNameContinuation;
						if (term == ":") {
							leftNameType = NameType.BetweenColons;
						} else if (term == "(") {
							leftNameType = NameType.InParentheses;
						} else if (term == "[") {
							leftNameType = NameType.InBrackets;
						} else {
							state = RelationshipProcessingState.LeftCardinality;
						}
						termIndex++;
						break;
					case RelationshipProcessingState.LeftNameContinuation:
						if ((term == ":") && (leftNameType == NameType.BetweenColons)) {
							state = RelationshipProcessingState.LeftCardinality;
						} else if ((term == ")") && (leftNameType == NameType.InParentheses)) {
							state = RelationshipProcessingState.LeftCardinality;
						} else if ((term == "]") && (leftNameType == NameType.InBrackets)) {
							state = RelationshipProcessingState.LeftCardinality;
						}
						leftNameString += (" " + term);
						termIndex++;
						break;
					case RelationshipProcessingState.LeftCardinality:
						// A quoted term after the left name is a multiplicity; otherwise the same
						// term is read again as the connector.
						if (IsQuoted(term)) {
							leftCardinalityString = term;
							termIndex++;
						}
						state = RelationshipProcessingState.ConnectorType;
						break;
					case RelationshipProcessingState.ConnectorType:
						connectorString = term;
						state = RelationshipProcessingState.RightCardinality;
						termIndex++;
						break;
					case RelationshipProcessingState.RightCardinality:
						// A quoted term followed by ':' is the right name with a label, not a
						// multiplicity.
						if (IsQuoted(term) && line.TryGetTerm(termIndex + 1) != ":") {
							rightCardinalityString = term;
							termIndex++;
						}
						state = RelationshipProcessingState.RightName;
						break;
					case RelationshipProcessingState.RightName:
						rightNameString = term;
						state = RelationshipProcessingState.RightNameContinuation;
						if (term == ":") {
							rightNameType = NameType.BetweenColons;
						} else if (term == "(") {
							rightNameType = NameType.InParentheses;
						} else if (term == "[") {
							rightNameType = NameType.InBrackets;
						} else {
							state = RelationshipProcessingState.Colon;
						}
						termIndex++;
						break;
					case RelationshipProcessingState.RightNameContinuation:
						if ((term == ":") && (rightNameType == NameType.BetweenColons)) {
							state = RelationshipProcessingState.Colon;
						} else if ((term == ")") && (rightNameType == NameType.InParentheses)) {
							state = RelationshipProcessingState.Colon;
						} else if ((term == "]") && (rightNameType == NameType.InBrackets)) {
							state = RelationshipProcessingState.Colon;
						}
						rightNameString += (" " + term);
						termIndex++;
						break;
					case RelationshipProcessingState.Colon:
						if (term == ":") {
							state = RelationshipProcessingState.ConnectorName;
						} else {
							state = RelationshipProcessingState.Complete;
						}
						termIndex++;
						break;
					case RelationshipProcessingState.ConnectorName:
						// Each label term gets a leading space, so the text begins with one.
						name += " " + term;
						state = RelationshipProcessingState.ConnectorName;
						termIndex++;
						break;
					default:
						termIndex++;
						break;
				}
			}

			// When the line ends after a quoted term, that term is the right name: 'A --> "B"'
			// connects A to B.
			if ((rightCardinalityString != null) && (rightNameString == null)) {
				rightNameString = rightCardinalityString;
				rightCardinalityString = null;
			}

			ParsedRelationship relationship = new ParsedRelationship();
			relationship.StartKind = GetStartKind(connectorString);
			relationship.EndKind = GetEndKind(connectorString);
			leftNameString = this.AdjustSpecialNameByNavigation(leftNameString, relationship.StartKind);
			rightNameString = this.AdjustSpecialNameByNavigation(rightNameString, relationship.EndKind);
			relationship.From = GetParsedBoxOrCreate(leftNameString);
			relationship.StartMultiplicity = RemoveFirstAndLastChar(leftCardinalityString);
			relationship.To = GetParsedBoxOrCreate(rightNameString);
			relationship.EndMultiplicity = RemoveFirstAndLastChar(rightCardinalityString);
			relationship.Text = AdjustName(name);
			relationship.TypeString = connectorString;
			relationship.ConnectorKind = GetConnectorKind(connectorString);
			parsedRelationships.Add(relationship);
		}

		/// <summary>
		/// '(*)' becomes the final node at an end the arrow points to and the initial node
		/// otherwise: '(*) --&gt; A' starts at an initial node, 'A --&gt; (*)' ends at a final one.
		/// </summary>
		private string AdjustSpecialNameByNavigation(string name, RelationshipKind relationshipKind) {
			if (name == "(*)") {
				if (relationshipKind == RelationshipKind.Navigation) {
					name = "(*F)";
				} else {
					name = "(*I)";
				}
			}
			return name;
		}

		/// <summary>
		/// A '-' anywhere means solid even if '.' also appears; only dotted connectors without '-'
		/// are dashed.
		/// </summary>
		private ConnectorKind GetConnectorKind(string connector) {
			if (connector.Contains("-")) {
				return ConnectorKind.Default;
			} else if (connector.Contains(".")) {
				return ConnectorKind.Dashed;
			}
			return ConnectorKind.Default;
		}

		/// <summary>
		/// Dotted and dashed lines are first normalized to single dashes, so '&lt;|..' becomes
		/// '&lt;|-' and one set of prefixes covers both.
		/// </summary>
		private RelationshipKind GetStartKind(string connector) {
			connector = connector.Replace("..", "--").Replace("--", "-");
			if (connector.StartsWith("<|-")) {
				return RelationshipKind.Generalization;
			}
			if (connector.StartsWith("*-")) {
				return RelationshipKind.Composition;
			}
			if (connector.StartsWith("o-")) {
				return RelationshipKind.Aggregation;
			}
			if (connector.StartsWith("<")) {
				return RelationshipKind.Navigation;
			}
			return RelationshipKind.Default;
		}

		/// <summary>
		/// Same normalization as GetStartKind, matched at the end: '--&gt;' becomes '-&gt;', which
		/// ends with '&gt;' and so is Navigation.
		/// </summary>
		private RelationshipKind GetEndKind(string connector) {
			connector = connector.Replace("..", "--").Replace("--", "-");
			if (connector.EndsWith("-|>")) {
				return RelationshipKind.Generalization;
			}
			if (connector.EndsWith("-*")) {
				return RelationshipKind.Composition;
			}
			if (connector.EndsWith("-o")) {
				return RelationshipKind.Aggregation;
			}
			if (connector.EndsWith(">")) {
				return RelationshipKind.Navigation;
			}
			return RelationshipKind.Default;
		}

		/// <summary>
		/// Picks the type a new box would get from the name's decoration; bracketed names fall back
		/// to Default here.
		/// </summary>
		private ParsedBox GetParsedBoxOrCreate(ParsedName name) {
			var type = ParsedType.Default;
			if (name.Type == NameType.InParentheses) {
				type = ParsedType.UseCase;
			} else if (name.Type == NameType.BetweenColons) {
				type = ParsedType.Actor;
			}
			return GetParsedBoxOrCreate(name.Name, type);
		}

		/// <summary>
		/// Strips one layer of quotes, parentheses, colons or brackets and picks the type to create
		/// from it; '(*I)' and '(*F)' become initial and final activity nodes. The stripped text is
		/// looked up first as an alias key, then as a box name, and a new box is created only if
		/// neither matches, so an existing box keeps its type.
		/// </summary>
		private ParsedBox GetParsedBoxOrCreate(String nameOrAlias, ParsedType type = ParsedType.Default) {
			ParsedType createType = type;
			if (IsQuoted(nameOrAlias)) {
				nameOrAlias = RemoveFirstAndLastChar(nameOrAlias);
			} else if (IsInParentheses(nameOrAlias)) {
				nameOrAlias = RemoveFirstAndLastChar(nameOrAlias);
				if (nameOrAlias == "*I") {
					createType = ParsedType.InitialActivityNode;
				} else if (nameOrAlias == "*F") {
					createType = ParsedType.FinalActivityNode;
				} else {
					createType = ParsedType.UseCase;
				}
			} else if (IsBetweenColons(nameOrAlias)) {
				nameOrAlias = RemoveFirstAndLastChar(nameOrAlias);
				createType = ParsedType.Actor;
			} else if (IsInBrackets(nameOrAlias)) {
				nameOrAlias = RemoveFirstAndLastChar(nameOrAlias);
				createType = ParsedType.Component;
			}
			if (parsedBoxes.ContainsKey(nameOrAlias)) {
				return parsedBoxes[nameOrAlias];
			}
			var parsedBox = ParsedBoxes.Values.FirstOrDefault(x => x.Name == nameOrAlias);
			if (parsedBox == null) {
				return CreateBox(nameOrAlias, createType);
			}
			return parsedBox;
		}

		/// <summary>
		/// Registers the box under its name, which also serves as its alias, and makes it
		/// lastAddedBox.
		/// </summary>
		private ParsedBox CreateBox(String name, ParsedType type = ParsedType.Class) {
			ParsedBox box = new ParsedBox();
			box.BoxType = BoxType.Box;
			box.Type = type;
			box.Name = name;
			box.Alias = name;
			AddBox(name, box);
			return box;
		}

		#endregion

		/// <summary>
		/// Length above 2 is required, so '""' is not quoted; the checks below work the same way,
		/// e.g. '()' does not count as in parentheses.
		/// </summary>
		private bool IsQuoted(String text) {
			return ((text.Length > 2) && (text.StartsWith("\"")) && (text.EndsWith("\"")));
		}

		private bool IsInParentheses(String text) {
			return ((text.Length > 2) && (text.StartsWith("(")) && (text.EndsWith(")")));
		}

		private bool IsInBrackets(String text) {
			return ((text.Length > 2) && (text.StartsWith("[")) && (text.EndsWith("]")));
		}

		private bool IsInBraces(String text) {
			return ((text.Length > 2) && (text.StartsWith("{")) && (text.EndsWith("}")));
		}

		private bool IsBetweenColons(String text) {
			return ((text.Length > 2) && (text.StartsWith(":")) && (text.EndsWith(":")));
		}

		/// <summary>
		/// Null, empty or whitespace text is returned unchanged, so a missing multiplicity stays
		/// null.
		/// </summary>
		private string RemoveFirstAndLastChar(string text) {
			if (String.IsNullOrWhiteSpace(text)) {
				return text;
			}
			return text.Substring(1, text.Length - 2);
		}
	}
}
