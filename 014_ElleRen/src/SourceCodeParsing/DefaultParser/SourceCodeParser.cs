/*
 * Turns source text into parsed units, driven by a ParserDefinition that a subclass supplies
 * through InitializeDefinition. Construction compiles the definition into a lexical tree of
 * separator and comment symbols and one syntactic tree per block name, where units with equal
 * leading parts share nodes. GetTerms splits text into terms at separators, consulting the
 * subclass's comment and quotation hooks. Parse walks those terms through the current block's
 * syntactic tree, emitting a unit when a definition completes and gathering unmatched text into
 * Unknown units.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using ElleRen.SourceCodeParsing.DefaultParser.DefinitionParts;

namespace ElleRen.SourceCodeParsing.DefaultParser
{
	public abstract class SourceCodeParser
	{
		private string name;
		public string Name
		{
			get { return name; }
			set { name = value; }
		}

		private string languageName;

		public string LanguageName
		{
			get { return languageName; }
			set { languageName = value; }
		}
		
		private ParserDefinition definition;

		public ParserDefinition Definition
		{
			get { return definition; }
			set { definition = value; }
		}

		protected LexicalTree lexicalTree;

		private StringBuilder inputBuffer=new StringBuilder();

		public StringBuilder InputBuffer
		{
			get { return inputBuffer; }
			set { inputBuffer = value; }
		}

		/// <summary>
		/// Number of recent characters kept by AddCharToBuffer; GetLastChars cannot see further
		/// back than this.
		/// </summary>
		private int bufferSize = 2;

		protected int BufferSize
		{
			get { return bufferSize; }
			set { bufferSize = value; }
		}

		/// <summary>
		/// Lookahead for the character after the one GetTerms is processing; null at the end of the
		/// text.
		/// </summary>
		private char? nextChar;

		protected char? NextChar
		{
			get { return nextChar; }
		}

		public SourceCodeParser(string languageName)
		{
			this.languageName = languageName;
			// Runs before any derived constructor body, since it is a virtual call from the base
			// constructor; it must set Definition, which every step below reads.
			InitializeDefinition();

			this.lexicalTree = CreateLexicalTree();

			// One syntactic tree per block name: each distinct FollowedWithBlock value plus the
			// empty block that Parse starts in. A null value is skipped and gets no tree.
			List<string> blocks = definition.Units.Select(x => x.FollowedWithBlock).Distinct().ToList();
			if (!blocks.Contains(""))
				blocks.Add("");

			foreach (string block in blocks)
			{
				if (block == null)
					continue;

				SyntacticTree tree = CreateSyntacticTree(block);
				syntacticTrees.Add(block, tree);
			}
		}

		/// <summary>
		/// Builds the tree GetTerms walks character by character, so each separator and the three
		/// comment symbols are recognised as terms of their own.
		/// </summary>
		private LexicalTree CreateLexicalTree()
		{
			LexicalTree tree = new LexicalTree();
			
			foreach (string separatorTerm in definition.Separators)
				tree.AddNewTerm(separatorTerm);
			
			tree.AddNewTerm(definition.OneLineCommentSymbol);
			tree.AddNewTerm(definition.StartCommentSymbol);
			tree.AddNewTerm(definition.EndCommentSymbol);
			
			return tree;
		}

		/// <summary>
		/// Merges into one tree every unit allowed in the given block; a unit with no AllowedBlocks
		/// counts as allowed in every block.
		/// </summary>
		private SyntacticTree CreateSyntacticTree(string block)
		{
			SyntacticTree result = new SyntacticTree();
			
			foreach (CodeUnitDefinition unit in definition.Units)
			{
				if (unit.AllowedBlocks.Contains(block) || unit.AllowedBlocks.Count == 0)
				{
					CreateSyntacticSubTree(unit, result, unit.Parts, 0, new Stack<GroupPart>(), new Stack<int>());
				}
			}
			
			return result;
		}

		/// <summary>
		/// Recursively adds the parts of a group from position level onward below result, each part
		/// becoming a child of the previous one. An optional part with a later sibling is also
		/// bypassed by a second recursion from the same node, so both paths exist. Entering a
		/// nested group pushes a return point (the enclosing group and level + 1) on copied stacks,
		/// and when a group runs out of parts a return point is popped and building resumes there.
		/// </summary>
		private void CreateSyntacticSubTree(CodeUnitDefinition definition, SyntacticTree result, GroupPart unit, int level, Stack<GroupPart> continueWithUnit, Stack<int> continueWithLevel)
		{
			if (unit.PartsCount > level)
			{
				DefinitionPart part = unit.Parts[level];
				
				if (part.IsOptional && unit.Parts.Count > level + 1)
					CreateSyntacticSubTree(definition, result, unit, level + 1, continueWithUnit, continueWithLevel);
				
				if (part is AlternativePart)
				{
					// Each alternative starts its own branch from result: a group alternative is
					// entered with the next level of this group as its return point, while a
					// single part becomes a node followed by the rest of the group.
					foreach (DefinitionPart innerPart in ((AlternativePart)part).Parts)
					{
						if (innerPart is GroupPart)
						{
							continueWithUnit = new Stack<GroupPart>(continueWithUnit);
							continueWithUnit.Push(unit);
							continueWithLevel = new Stack<int>(continueWithLevel);
							continueWithLevel.Push(level + 1);
							CreateSyntacticSubTree(definition, result, ((GroupPart)innerPart), 0, continueWithUnit, continueWithLevel);
						}
						else
						{
							SyntacticTree subresult = CreateSyntacticTreeNode(definition, result, unit, innerPart, level);
							CreateSyntacticSubTree(definition, subresult, unit, level + 1, continueWithUnit, continueWithLevel);
						}

					}
				}
				else if (part is GroupPart)
				{
					continueWithUnit = new Stack<GroupPart>(continueWithUnit);
					continueWithUnit.Push(unit);
					continueWithLevel = new Stack<int>(continueWithLevel);
					continueWithLevel.Push(level + 1);
					CreateSyntacticSubTree(definition, result, ((GroupPart)part), 0, continueWithUnit, continueWithLevel);
				}
				else
				{
					SyntacticTree subresult = CreateSyntacticTreeNode(definition, result, unit, part, level);
					CreateSyntacticSubTree(definition, subresult, unit, level + 1, continueWithUnit, continueWithLevel);
				}
				
			}
			else if (continueWithUnit != null && continueWithUnit.Count > 0)
			{
				// The group is exhausted, so building continues with the parts that follow a group
				// entered earlier.
				Stack<GroupPart> oldstack = new Stack<GroupPart>(continueWithUnit);
				Stack<int> oldlevelstack = new Stack<int>(continueWithLevel);
				GroupPart newunit = oldstack.Pop();
				int newlevel = oldlevelstack.Pop();
				CreateSyntacticSubTree(definition, result, newunit, newlevel, oldstack, oldlevelstack);
			}
		}
		
		/// <summary>
		/// Reuses an existing child for the part so definitions sharing a prefix share nodes,
		/// otherwise creates one. A new node gets FinalDefinition when every later part in its
		/// group is optional, e.g. with parts [A, B?, C?] the node for A is final; a reused node
		/// keeps the FinalDefinition set at creation.
		/// </summary>
		private SyntacticTree CreateSyntacticTreeNode(CodeUnitDefinition definition, SyntacticTree parentNode, GroupPart unit, DefinitionPart part, int level)
		{
			SyntacticTree subresult = parentNode.GetNodeForPart(part);
			if (subresult == null)
			{
				subresult = new SyntacticTree();
				subresult.Part = part;
				
				if (unit.Parts.Count - 1 == level || !unit.Parts.Skip(level + 1).Any(x => !x.IsOptional))
				{
					subresult.FinalDefinition = definition;
				}
				
				// Clone ValuePart to make sure roles for separate definition are part of definition.
				if (part is ValuePart)
				{
					subresult.Part = new ValuePart((ValuePart)part);
					((ValuePart)subresult.Part).AddRole(definition, part.Role);
				}
				
				parentNode.AddNode(subresult);
			}
			else if (part is ValuePart)
			{
				((ValuePart)subresult.Part).AddRole(definition, part.Role);
			}
			
			return subresult;
			
		}

		protected virtual void InitializeDefinition()
		{
		}

		public virtual ParsedResult Parse(string text)
		{
			ParsedResult result = new ParsedResult(this);
			List<string> terms = GetTerms(text);
			Stack<SyntacticTree> subPartStack = new Stack<SyntacticTree>();
			// ALL is the syntactic tree of the current block and is replaced as blocks open and
			// close.
			SyntacticTree ALL = syntacticTrees[""];
			SyntacticTree rootNode = ALL.Nodes.FirstOrDefault();
			SyntacticTree node = rootNode;
			ParsedUnit unit = null;
			string currentBlock = "";
			Stack<string> blocks = new Stack<string>();
			// Text that matched nothing; it is flushed as an Unknown unit just before the next
			// completed unit, so output order follows the source.
			StringBuilder unknownParsedFrom = new StringBuilder();
			// Text of terms matched into the unfinished unit plus skipped whitespace; if the unit
			// fails it moves into unknownParsedFrom.
			StringBuilder keepWhitespaces = new StringBuilder();
			
			for (int i = 0; i < terms.Count; i++)
			{
				string term = terms[i];
				
				// A failed match on the previous term leaves node null: restart from the current
				// block's root and drop the partial unit.
				if (node == null)
				{
					rootNode = ALL.Nodes.FirstOrDefault();
					node = rootNode;
					unit = null;
				}
				
				SyntacticTree lastNode = node;
				// Leaves node on the sibling that matched, or null if none did.
				ParsedPart part = TryMatchAllNodesRef(ref node, definition, term);
				
				// check if the part spans multiple terms
				if (node != null && part.ParsedBy.IsMultiTermPart)
				{
					// get the whole term
					term = GetJoinedMultiTerm(terms, ref i, node.Part.MultiTermStart, node.Part.MultiTermEnd, node.Part.MultiTermNesting);
					
					// GetJoinedMultiTerm moved i to the last joined term, so the loop resumes
					// after it.
					part.ParsedFrom = term;
					part.Value = term;
				}
				
				if (part != null)
				{
					// Remembers where a repetition begins: a Start node pushes itself, a StartNext
					// node pushes its first child, so a later Continue part can jump back.
					if (node.Part.RepeatType == PartRepeatType.Start)
						subPartStack.Push(node);
					else if (node.Part.RepeatType == PartRepeatType.StartNext)
						subPartStack.Push(node.Nodes.FirstOrDefault());
					
					if (unit == null)
						unit = new ParsedUnit();
					
					unit.AddParsedPart(part);
					
					CodeUnitDefinition finalDefinition = node.FinalDefinition;
					// A definition limited to other blocks cannot complete here; the unit is not
					// closed and node is not advanced for this term.
					if (finalDefinition != null && finalDefinition.AllowedBlocks.Count > 0 && !finalDefinition.AllowedBlocks.Contains(currentBlock))
					{
						finalDefinition = null;
					}
					else
					{
						// A Continue part jumps back to the saved repetition point. A Start node
						// is popped because matching it again pushes it again; a StartNext child
						// is put back since matching it pushes nothing.
						if (part.ParsedBy.RepeatType == PartRepeatType.Continue && subPartStack.Count > 0)
						{
							node = subPartStack.Pop();
							if (node.Part.RepeatType != PartRepeatType.Start) {
								subPartStack.Push(node);
							}
						}
						else
							node = node.Nodes.FirstOrDefault();
						
						// check if 'node' is last in structure
						if (node == null || (finalDefinition != null && (i + 1 >= terms.Count || CanContinueParsing(node, definition, terms, i + 1 - (part.ParsedBy.Consume ? 0 : 1)) == null)))
						{
							// Reached when there is no next node, or a final definition exists and
							// the following term (the same term again if this part does not
							// consume) cannot be matched even after skipping whitespace. Pending
							// unknown text is emitted first so it precedes this unit.
							if (unknownParsedFrom.Length > 0)
							{
								result.ParsedUnits.Add(new ParsedUnit() { ParsedBy = new CodeUnitDefinition("", CodeUnitType.Unknown), ParsedFrom = unknownParsedFrom.ToString() });
								unknownParsedFrom = new StringBuilder();
							}
							
							keepWhitespaces = new StringBuilder();
							
							// A unit that ended without a final definition is still added, but
							// with no ParsedBy.
							result.ParsedUnits.Add(unit);
							
							if (finalDefinition != null)
							{
								unit.ParsedBy = finalDefinition;
								unit.AssignSemantic();
								
								// A unit containing a block-closing part neither switches blocks
								// nor changes nesting.
								if (!unit.ParsedParts.Any(x => x.ParsedBy.CloseBlock))
								{
									if (finalDefinition.FollowedWithBlock != null)
									{
										// Later terms are matched against the tree of the block
										// this definition opens.
										currentBlock = finalDefinition.FollowedWithBlock;
										ALL = syntacticTrees[currentBlock];
									}
									
									// blocks records open blocks; closing one returns to the
									// enclosing block, or to the empty block when none is open,
									// e.g. opening X then Y and closing once resumes X.
									if (finalDefinition.Nesting == NestingType.BeginNesting)
									{
										blocks.Push(currentBlock);
									}
									else if (finalDefinition.Nesting == NestingType.EndNesting)
									{
										if (blocks.Count > 0)
										{
											blocks.Pop();
											if (blocks.Count > 0)
												currentBlock = blocks.Peek();
											else
												currentBlock = "";
										}
										else
										{
											currentBlock = "";
										}
										ALL = syntacticTrees[currentBlock];
									}
								}
								
								finalDefinition = null;
							}
							
							rootNode = ALL.Nodes.FirstOrDefault();
							node = rootNode;
							unit = null;
						}
						else
						{
							// The unit is still open; its matched text is kept so it can become
							// unknown text if the unit fails.
							keepWhitespaces.Append(term);
						}
						
						// A non-consuming part leaves its term to be matched again against the new
						// node; i-- with continue retries it and skips the reset check below.
						if (!part.ParsedBy.Consume)
						{
							i--;
							continue;
						}
					}
				}
				
				// No sibling matched. Whitespace does not break the unit: node returns to where it
				// was and the whitespace is kept. Any other term turns the kept text and itself
				// into unknown text, and the next iteration restarts from the root.
				if (node == null)
				{
					if (definition.IsWhitespace(term))
					{
						node = lastNode;
						keepWhitespaces.Append(term);
					}
					else
					{
						if (keepWhitespaces.Length > 0)
						{
							unknownParsedFrom.Append(keepWhitespaces);
							keepWhitespaces = new StringBuilder();
						}
						
						unknownParsedFrom.Append(term);
					}
				}

				// reset nodes if current term is the reset term
				if (IsResetNeeded(term))
				{
					rootNode = ALL.Nodes.FirstOrDefault();
					node = rootNode;
					unit = null;
				}
			}
			
			return result;
		}

		/// <summary>
		/// Subclass hook: returning true for a term abandons the partial unit and restarts matching
		/// from the current block's root.
		/// </summary>
		protected abstract bool IsResetNeeded(string term);
		
		/// <summary>
		/// Called by GetTerms for every character with the shared ParserState, whose IsQuotation
		/// and IsComment flags stop separators from splitting terms.
		/// </summary>
		protected abstract ParserState EvaluateQuotationMark(char ch, ParserState state);

		protected abstract ParserState EvaluateComment(char ch, ParserState state);

		/// <summary>
		/// Joins terms from index into one term and moves index to the last term used. With
		/// nesting, start and end strings are counted, e.g. "(", "a", "(", "b", ")", ")" gives
		/// counts 1,1,2,2,1,0 and yields "(a(b))" with index on the last term. Without nesting it
		/// stops at the first end string and leaves it out. If no stop is reached, index is
		/// unchanged and all remaining terms are joined.
		/// </summary>
		private string GetJoinedMultiTerm(List<string> terms, ref int index, string startString, string endString, bool allowNesting)
		{
			StringBuilder joinedTerms = new StringBuilder();
			int nesting = 0;
			for (int j = index; j < terms.Count; j++)
			{
				string word = terms[j];
				
				if (word == startString)
					nesting++;
				
				if (word == endString)
				{
					nesting--;
					
					if (!allowNesting)
					{
						index = j;
						break;
					}
				}
				
				joinedTerms.Append(word);
				
				if (nesting == 0)
				{
					index = j;
					break;
				}
			}
			return joinedTerms.ToString();
		}
		
		/// <summary>
		/// Tries node and then each following sibling, returning the first match; node is left on
		/// the matching sibling or null, which Parse uses as its next position.
		/// </summary>
		private ParsedPart TryMatchAllNodesRef(ref SyntacticTree node, ParserDefinition definition, string term)
		{
			while (node != null)
			{
				ParsedPart part = node.Part.Matches(definition, term);
				if (part == null)
				{
					node = node.Next();
				}
				else
				{
					return part;
				}
			}
			
			return null;
		}
		
		/// <summary>
		/// Checks whether terms[index] could extend the unit from node without moving Parse's
		/// position. If no sibling matches and that term is whitespace, it retries from the same
		/// node with the next term; null means the unit should end.
		/// </summary>
		private ParsedPart CanContinueParsing(SyntacticTree node, ParserDefinition definition, List<string> terms, int index)
		{
			SyntacticTree subnode = node;
			while (node != null && index < terms.Count)
			{
				ParsedPart part = node.Part.Matches(definition, terms[index]);
				if (part == null)
				{
					node = node.Next();
				}
				else
				{
					return part;
				}
			}
	
			if (index < terms.Count && definition.IsWhitespace(terms[index]))
				return CanContinueParsing(subnode, definition, terms, index + 1);
				
	
			return null;
		}
		
		public abstract SourceCodeParser CreateNewInstance();
		
		/// <summary>
		/// Keyed by block name; the empty key holds the tree Parse starts with. Its initializer
		/// runs before the constructor body fills it.
		/// </summary>
		protected Dictionary<string, SyntacticTree> syntacticTrees = new Dictionary<string, SyntacticTree>();

		/// <summary>
		/// Splits text into terms. Characters go into builder while the lexical tree is walked;
		/// when the next character cannot extend the current node, its FinalString is the separator
		/// found. Outside quotation and comment, the separator's earlier characters already in
		/// builder are removed and the rest becomes a term, e.g. with separator "//", builder "x/"
		/// plus the final "/" gives "x" and then "//".
		/// </summary>
		private List<string> GetTerms(string text)
		{
			List<string> terms = new List<string>();

			LexicalTree lexicalTree = this.lexicalTree;
			
			StringBuilder builder = new StringBuilder();
			
			ParserState state = new ParserState();
			
			for (int i = 0; i < text.Length; i++)
			{
				char ch = text[i];
				AddCharToBuffer(ch);
				if (i + 1 < text.Length)
					nextChar = text[i + 1];
				else
					nextChar = null;

				EvaluateComment(ch, state);
				EvaluateQuotationMark(ch, state);

				string result = null;
				// If the current node has no child for ch, matching restarts from the root with
				// ch; if the root has none either, the walk resets and ch is ordinary text.
				lexicalTree = lexicalTree.GetNodeForChar(ch);
				if (lexicalTree == null)
				{
					lexicalTree = this.lexicalTree.GetNodeForChar(ch);
					if (lexicalTree == null)
					{
						lexicalTree = this.lexicalTree;
					}
				}
				else
				{
					// A term ends here only when the next character cannot extend it, so the
					// longest separator wins.
					if (nextChar == null || lexicalTree.GetNodeForChar(nextChar.Value) == null)
					{
						result = lexicalTree.FinalString;
					}
				}
				
				if (result != null && !state.IsQuotation && !state.IsComment)
				{
					if (builder.Length > 0 && builder.Length - (result.Length - 1) > 0)
					{
						string termResult = builder.Remove(builder.Length - (result.Length - 1), result.Length - 1).ToString().Trim(' ', '\t');
						if (termResult.Length != 0)
							terms.Add(termResult);
					}
					
					// Group multiple white spaces in one word
					if (result.Trim(' ').Length == 0)
					{
						// Consecutive space-only separators are merged, so with only a single
						// space as separator "a  b" gives "a", "  ", "b".
						if (terms.Count > 0)
						{
							if (terms[terms.Count - 1].Trim(' ').Length == 0)
							{
								terms[terms.Count - 1] += result;
							}
							else
								terms.Add(result);
						}
						else
							terms.Add(result);
					}
					else
						terms.Add(result);

					builder = new StringBuilder();
					lexicalTree = this.lexicalTree;
				}
				else
					builder.Append(ch);
			}

			// Text after the last separator becomes the final term, trimmed of all surrounding
			// whitespace.
			if (builder.Length > 0)
				terms.Add(builder.ToString().Trim());
			
			return terms;
		}

		/// <summary>
		/// Keeps a sliding window of the last BufferSize characters, e.g. with the default 2,
		/// adding 'a', 'b', 'c' leaves "bc".
		/// </summary>
		protected void AddCharToBuffer(char ch)
		{
			inputBuffer.Append(ch);
			if (inputBuffer.Length > bufferSize)
				inputBuffer.Remove(0, 1);
		}

		protected string GetLastChars(int count)
		{
			// Returns the whole window when count is at least its length.
			if (count >= inputBuffer.Length)
				return inputBuffer.ToString();
			return inputBuffer.ToString(inputBuffer.Length - count, count);
		}

		/// <summary>
		/// During GetTerms the last buffered character is the one being processed, since the buffer
		/// and nextChar are updated before the comment and quotation hooks run; the result is that
		/// character plus the lookahead, or it alone at the end of the text.
		/// </summary>
		protected string GetNextTwoChars()
		{
			if (nextChar.HasValue)
				return inputBuffer[inputBuffer.Length - 1].ToString() + nextChar;
			else
				return inputBuffer[inputBuffer.Length - 1].ToString();
		}
	}
}
