using GarreTix.Common.Commands;
using ElleRen.Core.ChangeTracking;
using ElleRen.Core.DiagramItems.Fields;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Types; // Added for UmlType
using ElleRen.Core.Commands;
using ElleRen.Core.Commands.Renaming;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
// Required SysML2 Core Namespaces
using ElleRen.Core.DiagramItems.SysML2;
using ElleRen.Core.DiagramItems.SysML2.Fields;
using ElleRen.Core.DiagramItems.SysML2.Interfaces;
using ElleRen.Core.Commands.SysML2; // For SetVariationModifierCommand

namespace ElleRen.FastEditor.ElementParsers
{
	/// <summary>
	/// Parser for SysML v2 textual notation (KerML part).
	/// </summary>
	public class SysML2Parser : ElementParser
	{
		// Regex breakdown (ignoring whitespace should be used for matching):
		private static readonly Regex BraceDefinitionRegex = new Regex(@"^\s*
            (?:(?<mod1>variation)\s+)? # Optional modifier 1
            (?<keyword>part\s+def|part|package|state\s+def|state|attribute\s+def|attribute|item\s+def|item|port\s+def|port|interface\s+def|action\s+def|action|enumeration\s+def|enum\s+def|constraint\s+def|constraint|requirement\s+def|requirement|view\s+def|view|use\s+case\s+def|use\s+case|analysis\s+def|analysis|occurrence\s+def|occurrence|verification\s+def|verification)\s+
            (?<name>\w+)\s*
            (:\s*(?<type>[\w:]+)\s*)?
            \s*", RegexOptions.IgnoreCase | RegexOptions.Compiled | RegexOptions.Singleline | RegexOptions.IgnorePatternWhitespace);
		/// <summary>
		/// Matches a header such as `doc Intro` or `language Snippet "x"`; the name and the quoted
		/// language spec are both optional, and nothing else may follow on the line.
		/// </summary>
		private static readonly Regex CommentBodyDefinitionRegex = new Regex(@"^\s*(?<keyword>doc|comment|language)\s+(?<name>\w+)?\s*(?<langspec>""[^""]*"")?\s*\s*$",
			 RegexOptions.IgnoreCase | RegexOptions.Compiled);
		/// <summary>
		/// Up to three modifiers may appear, two before the kind and one after it. For `in
		/// attribute speed : Real [1] default := 0;` this gives mod1 in, kind attribute, name
		/// speed, type `: Real`, multiplicity `[1]`, is_default, operator `:=` and value_expr `0`;
		/// the lazy value capture stops before the optional semicolon.
		/// </summary>
		private static readonly Regex MemberRegex = new Regex(@"^\s*
            (?:(?<mod1>variation|ref|readonly|in|out|inout)\s+)? # Optional modifier 1
            (?:(?<mod2>variation|ref|readonly|in|out|inout)\s+)? # Optional modifier 2
            (?<perform>perform\s+)?                             # Optional 'perform' for actions
            (?<kind>attribute|item|part|port|interface|calc|allocation|occurrence|action|enum|constraint|state) # Member kind
            \s+
            (?:(?<mod3>variation|ref|readonly|in|out|inout)\s+)? # Optional modifier 3 (e.g., attribute readonly Name)
            (?<name>[\w:]+)                                      # Member name (allow basic qualification)
            \s*
            (?<type>:\s*[\w:]+)?                                # Optional type (allow basic qualification)
            \s*
            (?<multiplicity>\[.*?\])?                           # Optional multiplicity [..]
            \s*
            (?<assignment>                                     # Optional Assignment Group Start
                (?:(?<is_default>default)\s+)?                 # Optional 'default' keyword capture
                (?<operator>:=|=)                              # Assignment operator (:= or =) capture
                \s*
                (?<value_expr>.*?)                             # Value expression capture (non-greedy)
            )?                                                 # Optional Assignment Group End
            \s*;?\s*$                                           # Optional semicolon, optional trailing space", RegexOptions.IgnoreCase | RegexOptions.Compiled | RegexOptions.Singleline | RegexOptions.IgnorePatternWhitespace); // Singleline needed for .*? value capture

		/// <summary>
		/// Parse returns early, with an empty command list, when this cast yields null.
		/// </summary>
		private ISysMLElement SysMLElement =>
			Element as ISysMLElement; // Cast to the specific interface

		public SysML2Parser(Project project, ISysMLElement element) : base(project, element)
		{
			IsMultiPartition = false;
		}

		/// <summary>
		/// Parses the SysML textual notation into the underlying model element.
		/// </summary>
		/// <param name="text"></param>
		public override void Parse(string text)
		{
			// Commands are rebuilt on every call, so a second Parse replaces the earlier queue
			// instead of adding to it.
			Commands.Clear();
			// Splits on Environment.NewLine only; null text becomes an empty array, and Parse then
			// returns with nothing queued.
			lines = text?.Split(new[] { Environment.NewLine }, StringSplitOptions.None) ?? new string[0];

			if (SysMLElement == null)
			{
				return;
			}

			string firstNonEmptyLine = lines.FirstOrDefault(l => !string.IsNullOrWhiteSpace(l))?.Trim();
			if (firstNonEmptyLine == null) return;

			// A doc/comment/language header takes the whole text, and the brace-based definition
			// parse below is skipped.
			if (TryParseCommentBodyDefinition(firstNonEmptyLine, lines))
			{
				return;
			}

			// --- Parsing State ---
			bool inBlock = false;
			// definitionLineParsed keeps later top-level lines from being read as a second
			// definition, while inBlock switches lines over to member parsing.
			bool definitionLineParsed = false;
			List<SysMLField> parsedFields = new List<SysMLField>();

			// --- Process Lines ---
			for (int i = 0; i < lines.Length; i++)
			{
				string line = lines[i];
				string trimmedLine = line.Trim();

				if (string.IsNullOrWhiteSpace(trimmedLine)) continue;

				if (!inBlock)
				{
					Match defMatch = BraceDefinitionRegex.Match(trimmedLine);
					// Only the first matching top-level line is the definition; `variation part
					// def Vehicle : Base {` gives name Vehicle, type Base and mod1 variation, and
					// its trailing brace opens the block.
					if (!definitionLineParsed && defMatch.Success)
					{
						definitionLineParsed = true;
						string name = defMatch.Groups["name"].Value;
						string typeName = defMatch.Groups["type"].Success ? defMatch.Groups["type"].Value : null;
						string mod1 = defMatch.Groups["mod1"].Value; // Variation modifier

						// --- Apply Variation Modifier ---
						if (SysMLElement is ISysMLUsage usageToModify) // Check if it's a usage first
						{
							// The variation flag is queued only when it differs from the current
							// state, in either direction, so a definition without the modifier
							// clears an existing variation.
							if (mod1 == "variation" && !usageToModify.IsVariation)
							{
								Commands.Add(new SetVariationModifierCommand(usageToModify, true));
							}
							else if (mod1 != "variation" && usageToModify.IsVariation) // Ensure non-variation is set if modifier missing
							{
								Commands.Add(new SetVariationModifierCommand(usageToModify, false));
							}
						}

						// Queue rename if needed
						if (Element.Name != name)
						{
							Commands.Add(new RenameCommand(Element, name));
						}
						// Handle type for usages
						if (!string.IsNullOrWhiteSpace(typeName))
						{
							// The type is looked up by simple name and the first match wins; if
							// none is found, or the element is not a usage, the type is left
							// unchanged.
							var typeElement = Project.FindModelElements(x => x.Name == typeName).FirstOrDefault();
							if (typeElement != null && Element is ISysMLUsage usageElement) // Set type for usages
							{
								var umlType = Project.TypeManager?.GetTypeForElement(typeElement, true); // Pass boolean flag
								// Unlike rename and variation, the type is set on the usage at
								// once rather than queued as a command.
								if (umlType != null)
								{
									// Pass enumerable to SetTypes
									usageElement.SetTypes(new List<UmlType> { umlType });
								}
							}
						}

						// Determine if block starts on same line
						if (trimmedLine.EndsWith("{")) { inBlock = true; if (trimmedLine == "{") definitionLineParsed = false; }
						else { int nextLineIdx = FindNextNonEmptyLineIndex(i + 1); if (nextLineIdx != -1 && lines[nextLineIdx].Trim() == "{") { inBlock = true; i = nextLineIdx; } else { /* No block */ } }

					}
					else if (trimmedLine == "{") // Opening brace on its own line
					{
						// A lone brace opens the block only after the definition. When the
						// definition line had no '{', the look-ahead above has already moved the
						// index past a following '{' line.
						if (definitionLineParsed) { inBlock = true; }
						else { /* Ignore brace */ }
					}
					else if (!definitionLineParsed) // Definition not found at top level
					{
						// Lines before the definition are reported on standard error and otherwise
						// ignored; after the definition, stray top-level lines are skipped without
						// a message.
						Console.Error.WriteLine($"Warning: Expected SysML definition but found '{trimmedLine}' on line {i + 1}.");
					}
				}
				else // --- Inside Block ---
				{
					// After a closing brace, lines fall back to top-level handling, where a second
					// definition is ignored and a later lone '{' reopens the block.
					if (trimmedLine == "}") { inBlock = false; continue; } // Closing brace

					// Line numbers are passed 1-based; lines that match no member form come back
					// null and are dropped.
					SysMLField field = ParseMemberLine(trimmedLine, i + 1);
					if (field != null) { parsedFields.Add(field); }
				}
			} // End for loop

			// Runs even when no definition or block was found, so an empty field list is still
			// compared with the element's existing fields.
			GenerateChangeFieldsCommand(parsedFields);
		}

		/// <summary>
		/// Returns -1 when only blank lines remain from startIndex on.
		/// </summary>
		private int FindNextNonEmptyLineIndex(int startIndex) { for (int j = startIndex; j < lines.Length; ++j) { if (!string.IsNullOrWhiteSpace(lines[j])) return j; } return -1; }

		/// <summary>
		/// Returns false and queues nothing when the first non-empty line is not a header;
		/// otherwise it queues rename, language and body commands and returns true.
		/// </summary>
		private bool TryParseCommentBodyDefinition(string firstLine, string[] allLines)
		{
			Match defMatch = CommentBodyDefinitionRegex.Match(firstLine);
			if (!defMatch.Success)
			{
				return false;
			}

			string keyword = defMatch.Groups["keyword"].Value;
			string name = defMatch.Groups["name"].Value;

			if (Element.Name != name)
			{
				Commands.Add(new RenameCommand(Element, name));
			}

			// Handle specific 'language' property for textual representation
			if (Element is SysMLTextualRepresentation textRep && keyword.Equals("language", StringComparison.OrdinalIgnoreCase) && defMatch.Groups["langspec"].Success)
			{
				// Surrounding quotes are stripped, so `"x"` becomes x; the language is set only on
				// SysMLTextualRepresentation elements.
				string langValue = defMatch.Groups["langspec"].Value.Trim('"');
				Commands.Add(new SetLanguageCommand(textRep, langValue));
			}

			// --- Extract Body Text ---
			StringBuilder bodyBuilder = new StringBuilder();
			bool inCommentBlock = false;
			bool foundBodyStart = false;
			// The first line whose trimmed text equals the header is the same line Parse picked,
			// since every line before it is blank.
			int definitionLineIndex = Array.FindIndex(allLines, l => l.Trim() == firstLine);

			// Scan subsequent lines for /* ... */ block
			for (int i = definitionLineIndex + 1; i < allLines.Length; i++)
			{
				string currentLine = allLines[i];
				string trimmedLine = currentLine.Trim();

				if (!foundBodyStart)
				{
					if (trimmedLine.StartsWith("/*"))
					{
						inCommentBlock = true;
						foundBodyStart = true;
						currentLine = currentLine.Substring(currentLine.IndexOf("/*") + 2);
						trimmedLine = currentLine.Trim(); // Work with remainder after /*
					}
					else if (!string.IsNullOrWhiteSpace(trimmedLine))
					{
						break; // Non-empty line after definition must be the comment start
					}
					else
					{
						continue; // Skip leading empty lines
					}
				}

				// If we are inside the block
				if (inCommentBlock)
				{
					int endCommentIndex = currentLine.IndexOf("*/");
					if (endCommentIndex != -1)
					{
						bodyBuilder.Append(currentLine.Substring(0, endCommentIndex));
						inCommentBlock = false;
						break; // Found the end
					}
					else
					{
						// Inner lines keep their own indentation; only the whole body is trimmed
						// once at the end.
						bodyBuilder.AppendLine(currentLine);
					}
				}
			}

			// Queue SetAnnotationBodyCommand
			if (Element is ISysMLAnnotationNode annNode)
			{
				string bodyText = bodyBuilder.ToString().Trim(); // Trim whitespace from extracted body
				Commands.Add(new SetAnnotationBodyCommand(annNode, bodyText));
			}

			return true;
		}


		/// <summary>
		/// Parses a typical SysML member or usage line.
		/// </summary>
		private SysMLField ParseMemberLine(string line, int lineNumber)
		{
			// The kind decides which usage class is looked up or created; `state` passes the regex
			// but reaches the default case and yields no field.
			Match memberMatch = MemberRegex.Match(line);
			if (!memberMatch.Success)
			{
				// Allow lines that don't match (comments, etc.)
				return null; // Signal no standard field found
			}

			// --- Extract Core Components ---
			string kind = memberMatch.Groups["kind"].Value.ToLowerInvariant();
			string name = memberMatch.Groups["name"].Value;
			bool isPerform = memberMatch.Groups["perform"].Success;

			// --- Create/Retrieve Model ELEMENT ---
			ISysMLUsage createdOrFoundUsage = null;
			SysMLField newField = null;

			switch (kind)
			{
				case "attribute": createdOrFoundUsage = GetOrCreateElement<SysMLAttributeUsage>(name, (p, n) => new SysMLAttributeUsage(p, n)); break;
				case "item": createdOrFoundUsage = GetOrCreateElement<SysMLItemUsage>(name, (p, n) => new SysMLItemUsage(p, n)); break;
				case "part": createdOrFoundUsage = GetOrCreateElement<SysMLPartUsage>(name, (p, n) => new SysMLPartUsage(p, n)); break;
				case "port": createdOrFoundUsage = GetOrCreateElement<SysMLPortUsage>(name, (p, n) => new SysMLPortUsage(p, n)); break;
				case "interface": createdOrFoundUsage = GetOrCreateElement<SysMLInterfaceUsage>(name, (p, n) => new SysMLInterfaceUsage(p, n)); break;
				case "calc": createdOrFoundUsage = GetOrCreateElement<SysMLCalculationUsage>(name, (p, n) => new SysMLCalculationUsage(p, n)); break;
				case "action":
					// `perform action x` selects SysMLPerformActionUsage and plain `action x`
					// selects SysMLAction, each looked up separately by its own type and name.
					createdOrFoundUsage = isPerform
						? GetOrCreateElement<SysMLPerformActionUsage>(name, (p, n) => new SysMLPerformActionUsage(p, n))
						: GetOrCreateElement<SysMLAction>(name, (p, n) => new SysMLAction(p, n));
					break;
				case "occurrence": createdOrFoundUsage = GetOrCreateElement<SysMLOccurrenceUsage>(name, (p, n) => new SysMLOccurrenceUsage(p, n)); break;
				case "allocation": createdOrFoundUsage = GetOrCreateElement<SysMLAllocationUsage>(name, (p, n) => new SysMLAllocationUsage(p, n)); break;
				case "constraint": createdOrFoundUsage = GetOrCreateElement<SysMLConstraintUsage>(name, (p, n) => new SysMLConstraintUsage(p, n)); break;
				case "enum": createdOrFoundUsage = GetOrCreateElement<SysMLEnumerationUsage>(name, (p, n) => new SysMLEnumerationUsage(p, n)); break;
				default:
					return null; // Signal no standard field found
			}

			// --- Set Modifiers & Multiplicity & Type ---
			if (createdOrFoundUsage != null)
			{
				// The field wraps the same usage instance that the modifier, type and value steps
				// below change.
				newField = CreateField(createdOrFoundUsage, kind);

				var modifiers = new List<string>();
				if (memberMatch.Groups["mod1"].Success) modifiers.Add(memberMatch.Groups["mod1"].Value.ToLowerInvariant());
				if (memberMatch.Groups["mod2"].Success) modifiers.Add(memberMatch.Groups["mod2"].Value.ToLowerInvariant());
				if (memberMatch.Groups["mod3"].Success) modifiers.Add(memberMatch.Groups["mod3"].Value.ToLowerInvariant());

				// Distinct drops repeats such as `ref ref`; when more than one direction appears,
				// the later one in mod1, mod2, mod3 order wins.
				foreach (string mod in modifiers.Distinct())
				{
					switch (mod)
					{
						case "ref": createdOrFoundUsage.IsReference = true; break;
						case "variation": createdOrFoundUsage.IsVariation = true; break;
						case "readonly": createdOrFoundUsage.IsReadOnly = true; break;
						case "in": createdOrFoundUsage.FeatureDirection = SysMLFeatureDirection.Input; break;
						case "out": createdOrFoundUsage.FeatureDirection = SysMLFeatureDirection.Output; break;
						case "inout": createdOrFoundUsage.FeatureDirection = SysMLFeatureDirection.InputOutput; break;
					}
				}
				// Set type
				if (memberMatch.Groups["type"].Success)
				{
					// The type group still holds the colon, so `: Real` is reduced to Real before
					// the name lookup.
					string typeName = memberMatch.Groups["type"].Value.TrimStart(':').Trim();
					var typeElement = Project.FindModelElements(x => x.Name == typeName).FirstOrDefault();
					if (typeElement != null)
					{
						var umlType = Project.TypeManager?.GetTypeForElement(typeElement, true); // Pass boolean flag
						if (umlType != null)
						{
							// Pass enumerable to SetTypes
							createdOrFoundUsage.SetTypes(new List<UmlType> { umlType });
						}
					}
				}

				// Parse multiplicity e.g. [1..*]
				if (memberMatch.Groups["multiplicity"].Success)
				{
					string multContent = memberMatch.Groups["multiplicity"].Value.Trim(new char[] { '[', ']' });
					// `[*]` gives bounds 0 and *, and a single value such as `[3]` gives 3 for
					// both bounds.
					if (multContent == "*") { createdOrFoundUsage.LowerBound = "0"; createdOrFoundUsage.UpperBound = "*"; }
					else if (multContent.Contains("..")) { }
					else { createdOrFoundUsage.LowerBound = multContent.Trim(); createdOrFoundUsage.UpperBound = multContent.Trim(); }
				}

				// Parse assignment / default
				if (memberMatch.Groups["assignment"].Success)
				{
					bool isDefault = memberMatch.Groups["is_default"].Success;
					string op = memberMatch.Groups["operator"].Value;
					string valueExpr = memberMatch.Groups["value_expr"].Value.Trim();
					// The value is stored as raw text without any evaluation.
					createdOrFoundUsage.Value = valueExpr; // Set raw value
					// The keyword and operator combine into four cases: `default :=` sets both
					// flags, `default =` only the default flag, `:=` only the initial flag, and
					// `=` neither.
					if (isDefault)
					{
						if (op == ":=")
						{
							// 'default :=' - Default and Initial
							createdOrFoundUsage.IsDefaultValue = true;
							createdOrFoundUsage.IsInitialValue = true;
						}
						else // op == "="
						{
							// 'default =' - Default only
							createdOrFoundUsage.IsDefaultValue = true;
							createdOrFoundUsage.IsInitialValue = false;
						}
					}
					else // No 'default' keyword
					{
						if (op == ":=")
						{
							// ':=' - Initial only
							createdOrFoundUsage.IsDefaultValue = false;
							createdOrFoundUsage.IsInitialValue = true;
						}
						else // op == "="
						{
							// '=' - Neither
							createdOrFoundUsage.IsDefaultValue = false;
							createdOrFoundUsage.IsInitialValue = false;
						}
					}
				}
				else // No assignment groups matched
				{
					// Reset flags if no assignment is present
					createdOrFoundUsage.Value = null;
					// Without an assignment the value and both flags are cleared, so a reused
					// usage loses any value given by earlier text.
					createdOrFoundUsage.IsDefaultValue = false;
					createdOrFoundUsage.IsInitialValue = false;
				}
			}

			return newField;
		}

		// Creates the appropriate SysMLField UI proxy based on kind
		private SysMLField CreateField(ISysMLUsage usage, string kind)
		{
			// All current usages map to the generic UsageField proxy
			return new SysMLUsageField(usage);
		}

		// Helper for get/create pattern
		private T GetOrCreateElement<T>(string name, Func<Project, string, T> factory)
									 where T : class, ISysMLElement
		{
			// Matches on both type and exact name, so an attribute and a part with the same name
			// stay separate elements; the search covers the whole project.
			var existingElement = Project.FindModelElements(x => x is T && x.Name == name).FirstOrDefault() as T;
			if (existingElement == null)
			{
				T newElement = factory(Project, name);
				// The new element is returned at once so the caller can configure it, while adding
				// it to the project is only queued.
				Commands.Add(new AddModelElementsCommand(Project, new List<IModelElement> { newElement }));
				return newElement;
			}
			return existingElement;
		}

		/// <summary>
		/// Generates a ChangeFieldsCommand based on the parsed fields.
		/// </summary>
		/// <param name="parsedFields">The list of newly parsed SysMLFields.</param>
		private void GenerateChangeFieldsCommand(List<SysMLField> parsedFields)
		{
			if (SysMLElement is IElementWithSysMLFields elementWithFields)
			{
				Dictionary<SysMLField, SysMLField> changes =
					new Dictionary<SysMLField, SysMLField>();

				var existingFields = elementWithFields.SysMLFields?.ToList() ?? new List<SysMLField>();
				HashSet<SysMLField> matchedExistingFields = new HashSet<SysMLField>();

				foreach (SysMLField newField in parsedFields)
				{
					// Fields match by name and exact runtime type; every parsed field is a
					// SysMLUsageField, so an existing field of another type never matches.
					SysMLField existingMatch = existingFields.FirstOrDefault(f =>
						f.Name == newField.Name && f.GetType() == newField.GetType());

					// Each key is a fresh object from CreateField, so Add never sees a duplicate
					// key even when two lines share a name.
					changes.Add(newField, existingMatch); // newField -> oldField (null if new)
					if (existingMatch != null)
					{
						matchedExistingFields.Add(existingMatch);
					}
				}

				// Only add command if there were actual changes (including deletions)
				if (changes.Any() || existingFields.Any(f => !matchedExistingFields.Contains(f)))
				{
					// Unmatched existing fields appear nowhere in the map; the command is queued
					// when anything was parsed or any existing field went unmatched, so text whose
					// members were all removed still queues it.
					Commands.Add(new ChangeFieldsCommand(elementWithFields, changes));
				}
			}
		}
	}
}
