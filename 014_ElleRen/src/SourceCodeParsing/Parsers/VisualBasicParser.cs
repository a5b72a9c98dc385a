/*
 * Teaches the shared SourceCodeParser engine the Visual Basic .NET grammar. InitializeDefinition
 * fills a ParserDefinition with case-insensitive keyword matching, token separators,
 * line-continuation whitespace, and code unit patterns for Imports, Namespace, Class, field
 * declarations and Sub/Function headers. Each opening unit is linked to its End unit through
 * NestingClosing. As characters arrive, EvaluateQuotationMark and EvaluateComment update a
 * ParserState that tracks double-quoted strings and comments started by an apostrophe or REM; both
 * read the most recent characters through GetLastChars. IsResetNeeded ties resets to line breaks,
 * in keeping with Visual Basic's line-based statements.
 */
using System;
using System.Linq;
using ElleRen.SourceCodeParsing.DefaultParser;
using ElleRen.SourceCodeParsing.DefaultParser.DefinitionParts;

namespace ElleRen.SourceCodeParsing.Parsers
{
    public class VisualBasicParser : SourceCodeParser
    {
        #region Constructor

        /// <summary>
        /// Default constructor
        /// </summary>
        public VisualBasicParser()
            : base("VbNet")
        {
            // The longest look-back in this class is GetLastChars(5), used for the five characters
            // " REM " in EvaluateComment, and it equals this buffer size.
            BufferSize = 5;
        }

        #endregion

        #region protected methods

        protected override void InitializeDefinition()
        {
            // The base call runs first, and Definition is then assigned a new ParserDefinition, so
            // the separators and units below go into that new object rather than into whatever
            // Definition held before.
            base.InitializeDefinition();

            Definition = new ParserDefinition();
            // Visual Basic ignores case, so keywords such as "Dim" or "Imports" are meant to match
            // in any capitalisation.
            Definition.IsCaseSensitive = false;

            #region Separators

            Definition.Separators.Add("\n");
            Definition.Separators.Add("\r");
            Definition.Separators.Add("\r\n");
            // Visual Basic's line continuation (space, underscore, line break) is registered as
            // its own separator here and again as whitespace below, apart from the bare line
            // endings above.
            Definition.Separators.Add(" _\r\n");
            Definition.Separators.Add(" ");
            Definition.Separators.Add("\t");
            Definition.Separators.Add("(");
            Definition.Separators.Add(")");
            Definition.Separators.Add("{");
            Definition.Separators.Add("}");
            Definition.Separators.Add("[");
            Definition.Separators.Add("]");
            Definition.Separators.Add(",");
            Definition.Separators.Add(":");
            Definition.Separators.Add("+");
            Definition.Separators.Add("-");
            Definition.Separators.Add("*");
            Definition.Separators.Add("/");
            Definition.Separators.Add("^");

            #endregion

            #region Whitespaces

            Definition.Whitespaces.Add(" _\r\n");
            Definition.Whitespaces.Add("\t");

            #endregion

            #region Part templates

            // This single instance is wrapped by the class, field, multi-field, Sub and Function
            // units below, so changing it changes visibility matching for all five. Each keyword
            // carries a second string: the lowercase spelling for three of them and "package" for
            // Friend.
            AlternativePart visibilityPart = new AlternativePart(new KeywordPart("Public", "public") { Role = "Visibility" },
                                                                   new KeywordPart("Friend", "package") { Role = "Visibility" },
                                                                   new KeywordPart("Protected", "protected") { Role = "Visibility" },
                                                                   new KeywordPart("Private", "private") { Role = "Visibility" });
            // The alternative is marked optional for declarations written without an access
            // modifier.
            visibilityPart.IsOptional = true;
            #endregion

            #region Namespace units

            //Import
            CodeUnitDefinition unit = new CodeUnitDefinition("Import", CodeUnitType.Import);
            // Matches a line such as "Imports System.Collections" and captures the imported name
            // as "Name".
            unit.AddPart(new KeywordPart("Imports"));
            unit.AddPart(new ValuePart("Name", true));
            unit.AddPart(AlternativeSeparatorsPart.EndOfLineSeparator);
            Definition.Units.Add(unit);

            //Namespace
            CodeUnitDefinition endNamespace = new CodeUnitDefinition("EndNamespace", CodeUnitType.NamespaceEnd);
            // EndNesting marks "End Namespace" as the unit that closes the level a namespace
            // header opens.
            endNamespace.Nesting = NestingType.EndNesting;
            endNamespace.AddPart(new KeywordPart("End"));
            endNamespace.AddPart(new KeywordPart("Namespace"));
            endNamespace.AddPart(AlternativeSeparatorsPart.EndOfLineSeparator);
            Definition.Units.Add(endNamespace);

            CodeUnitDefinition beginNamespace = new CodeUnitDefinition("BeginNamespace", CodeUnitType.NamespaceStart);
            beginNamespace.AllowedBlocks.Add("");
            beginNamespace.Nesting = NestingType.BeginNesting;
            beginNamespace.AddPart(new KeywordPart("Namespace"));
            beginNamespace.AddPart(new ValuePart("Name", true));
            beginNamespace.AddPart(AlternativeSeparatorsPart.EndOfLineSeparator);
            // Links this opening unit to the closing unit created above, which is why the end unit
            // has to be built first; the class, Sub and Function units follow the same pattern.
            beginNamespace.NestingClosing = endNamespace;
            Definition.Units.Add(beginNamespace);

            #endregion

            #region Class units

            //Class
            CodeUnitDefinition endClass = new CodeUnitDefinition("EndClass", CodeUnitType.ClassEnd);
            endClass.Nesting = NestingType.EndNesting;
            endClass.AddPart(new KeywordPart("End"));
            endClass.AddPart(new KeywordPart("Class"));
            endClass.AddPart(AlternativeSeparatorsPart.EndOfLineSeparator);
            Definition.Units.Add(endClass);

            CodeUnitDefinition beginClass = new CodeUnitDefinition("BeginClass", CodeUnitType.ClassStart);
            // Names the block that follows a class header, matching the "Class" entry in the
            // AllowedBlocks of the field, Sub and Function units below.
            beginClass.FollowedWithBlock = "Class";
            beginClass.AllowedBlocks.Add("");
            // Listing "Class" here permits a class header inside another class block, as with
            // nested classes.
            beginClass.AllowedBlocks.Add("Class");
            beginClass.AllowedBlocks.Add("Namespace");
            beginClass.Nesting = NestingType.BeginNesting;
            beginClass.AddPart(new AlternativePart("Visibility", visibilityPart));
            beginClass.AddPart(new KeywordPart("Class"));
            beginClass.AddPart(new ValuePart("Name", true));
            beginClass.AddPart(AlternativeSeparatorsPart.EndOfLineSeparator);
            beginClass.NestingClosing = endClass;
            Definition.Units.Add(beginClass);

            #endregion

            #region Field units

            // This optional "= value" tail is shared by both single-field units; for "Dim count As
            // Integer = 0" it captures "0" as DefaultValue.
            GroupPart defaultValuePart = new GroupPart();
            defaultValuePart.IsOptional = true;
            defaultValuePart.AddPart(new KeywordPart("="));
            defaultValuePart.AddPart(new ValuePart("DefaultValue", false));

            // field definition tiny
            CodeUnitDefinition field = new CodeUnitDefinition("Field", CodeUnitType.FieldDefinition);
            // Matches "Dim Name As TypeName", for example "Dim total As Decimal", followed by the
            // optional default value and an end of line.
            field.AddPart(new KeywordPart("Dim"));
            field.AddPart(new ValuePart("Name", true));
            field.AddPart(new KeywordPart("As"));
            field.AddPart(new ValuePart("TypeName", true));
            field.AddPart(defaultValuePart);
            field.AddPart(AlternativeSeparatorsPart.EndOfLineSeparator);
            field.AllowedBlocks.Add("Class");
            Definition.Units.Add(field);

            // field definition
            CodeUnitDefinition fieldDefinition = new CodeUnitDefinition("Field", CodeUnitType.FieldDefinition);
            // Has the same shape as the Dim form but begins with the visibility alternative
            // instead of "Dim", as in "Private total As Decimal = 0"; both units carry the name
            // "Field".
            fieldDefinition.AddPart(new AlternativePart("Visibility", visibilityPart));
            fieldDefinition.AddPart(new ValuePart("Name", true));
            fieldDefinition.AddPart(new KeywordPart("As"));
            fieldDefinition.AddPart(new ValuePart("TypeName", true));
            fieldDefinition.AddPart(defaultValuePart);

            fieldDefinition.AddPart(AlternativeSeparatorsPart.EndOfLineSeparator);
            fieldDefinition.AllowedBlocks.Add("Class");
            Definition.Units.Add(fieldDefinition);
            
            // multifield definition
            CodeUnitDefinition multiField = new CodeUnitDefinition("MultiField", CodeUnitType.FieldDefinition);
            multiField.AddPart(new KeywordPart("Dim"));
            multiField.AddPart(new ValuePart("Name", true));            
            // Trace for "Dim a, b, c As Integer": after Dim and Name = a, this comma (StartNext)
            // hands over to the group. The group takes OtherName = b and then a comma (Continue),
            // repeats for OtherName = c, and then meets "As" (End). Because Consume is false, that
            // "As" is left for the keyword part after the group, and TypeName becomes Integer.
            multiField.AddPart(new KeywordPart(",") { RepeatType = PartRepeatType.StartNext });
            // otherFieldNames is one GroupPart instance that multiFieldDefinition reuses below, so
            // an edit to it affects both multi-field units.
            GroupPart otherFieldNames = new GroupPart();
            otherFieldNames.AddPart(new ValuePart("OtherName", true));
            otherFieldNames.AddPart(new AlternativePart(new KeywordPart(",") { RepeatType = PartRepeatType.Continue },
                                                        new KeywordPart("As") { RepeatType = PartRepeatType.End, Consume = false }));
            multiField.AddPart(otherFieldNames);
            multiField.AddPart(new KeywordPart("As"));
            multiField.AddPart(new ValuePart("TypeName", true));            
            // Unlike the single-field units, neither multi-field unit adds the default value part
            // or an end-of-line separator.
            multiField.AllowedBlocks.Add("Class");
            Definition.Units.Add(multiField);          


            // Visibility-led counterpart of the Dim multi-field unit, for lines such as "Public x,
            // y As Double".
            CodeUnitDefinition multiFieldDefinition = new CodeUnitDefinition("MultiField", CodeUnitType.FieldDefinition);
            multiFieldDefinition.AddPart(new AlternativePart("Visibility", visibilityPart));
            multiFieldDefinition.AddPart(new ValuePart("Name", true));            
            multiFieldDefinition.AddPart(new KeywordPart(",") { RepeatType = PartRepeatType.StartNext });
            multiFieldDefinition.AddPart(otherFieldNames);
            multiFieldDefinition.AddPart(new KeywordPart("As"));
            multiFieldDefinition.AddPart(new ValuePart("TypeName", true));
            multiFieldDefinition.AllowedBlocks.Add("Class");
            Definition.Units.Add(multiFieldDefinition);

            #endregion

            #region Method units

            CodeUnitDefinition endSub = new CodeUnitDefinition("EndSub", CodeUnitType.MethodEnd);
            endSub.Nesting = NestingType.EndNesting;
            endSub.AddPart(new KeywordPart("End"));
            endSub.AddPart(new KeywordPart("Sub"));
            endSub.AddPart(AlternativeSeparatorsPart.EndOfLineSeparator);
            Definition.Units.Add(endSub);

            CodeUnitDefinition beginSub = new CodeUnitDefinition("BeginSub", CodeUnitType.MethodStart);
            beginSub.Nesting = NestingType.BeginNesting;
            beginSub.AddPart(new AlternativePart("Visibility", visibilityPart));
            beginSub.AddPart(new KeywordPart("Sub"));
            beginSub.AddPart(new ValuePart("Name", true));
            beginSub.AddPart(new KeywordPart("("));
            GroupPart beginPart = new GroupPart();
            // Being optional, the group lets an empty list such as "Sub Run()" go from "(" to ")".
            beginPart.IsOptional = true;
            // beginPart2 is the same object as beginPart, so the optional ByVal/ByRef alternative
            // becomes the group's first part, ahead of ParamName.
            GroupPart beginPart2  = beginPart;
            beginPart2.AddPart(new AlternativePart(
                    new KeywordPart("ByVal"), new KeywordPart("ByRef")) { IsOptional = true });
            beginPart.AddPart(new ValuePart("ParamName", true) { RepeatType = PartRepeatType.Start });
            beginPart.AddPart(new KeywordPart("As"));
            beginPart.AddPart(new ValuePart("ParamType", true));
            // Trace for "Sub Save(path As String, count As Integer)": after "(", the group reads
            // path As String, takes the comma as Continue and repeats for count As Integer, then
            // meets ")" as End. Consume is false, so that ")" is left for the KeywordPart(")")
            // after the group.
            beginPart.AddPart(new AlternativePart(new KeywordPart(",") { RepeatType = PartRepeatType.Continue },
                                                   new KeywordPart(")") { RepeatType = PartRepeatType.End, Consume = false }));
            beginSub.AddPart(beginPart);
            beginSub.AddPart(new KeywordPart(")"));
            beginSub.AddPart(AlternativeSeparatorsPart.EndOfLineSeparator);
            beginSub.NestingClosing = endSub;
            // Sub and Function headers list only "Class" in AllowedBlocks.
            beginSub.AllowedBlocks.Add("Class");
            Definition.Units.Add(beginSub);

            CodeUnitDefinition endFunction = new CodeUnitDefinition("EndFunction", CodeUnitType.MethodEnd);
            endFunction.Nesting = NestingType.EndNesting;
            endFunction.AddPart(new KeywordPart("End"));
            endFunction.AddPart(new KeywordPart("Function"));
            endFunction.AddPart(AlternativeSeparatorsPart.EndOfLineSeparator);
            Definition.Units.Add(endFunction);

            CodeUnitDefinition beginFunction = new CodeUnitDefinition("BeginFunction", CodeUnitType.MethodStart);
            beginFunction.Nesting = NestingType.BeginNesting;
            beginFunction.AddPart(new AlternativePart("Visibility", visibilityPart));
            beginFunction.AddPart(new KeywordPart("Function"));
            beginFunction.AddPart(new ValuePart("Name", true));
            beginFunction.AddPart(new KeywordPart("("));
            GroupPart groupPart = new GroupPart();
            groupPart.IsOptional = true;
            GroupPart groupPart2 = groupPart;

            // Uses the same parameter group as the Sub unit but as a separate instance; here the
            // ByVal/ByRef choice is passed as a DefinitionPart array, and groupPart2 again refers
            // to groupPart itself.
            groupPart2.AddPart(new AlternativePart(
                new DefinitionPart[] {
                    new KeywordPart("ByVal"), new KeywordPart("ByRef")
                }) { IsOptional = true });

            groupPart.AddPart(new ValuePart("ParamName", true) { RepeatType = PartRepeatType.Start });
            groupPart.AddPart(new KeywordPart("As"));
            groupPart.AddPart(new ValuePart("ParamType", true));
            groupPart.AddPart(new AlternativePart(new KeywordPart(",") { RepeatType = PartRepeatType.Continue },
                                                   new KeywordPart(")") { RepeatType = PartRepeatType.End, Consume = false }));
            beginFunction.AddPart(groupPart);
            // The closing parenthesis is marked optional here, unlike in the Sub unit, and is
            // followed by "As ReturnType"; "Function Sum(a As Integer, b As Integer) As Long"
            // gives ReturnType = Long.
            beginFunction.AddPart(new KeywordPart(")") { IsOptional = true });
            beginFunction.AddPart(new KeywordPart("As"));
            beginFunction.AddPart(new ValuePart("ReturnType", true));
            beginFunction.AddPart(AlternativeSeparatorsPart.EndOfLineSeparator);
            beginFunction.NestingClosing = endFunction;
            beginFunction.AllowedBlocks.Add("Class");
            Definition.Units.Add(beginFunction);

            #endregion
        }

        /// <summary>
        /// Flips the open-string flag on each double quote seen outside comments. While a string is
        /// open, a two-character window equal to the active escape form (backslash-quote or two
        /// quotes) returns the state unchanged, so the flag stays set. Inside an apostrophe or REM
        /// comment nothing changes, so a quote in a comment does not open a string.
        /// </summary>
        protected override ParserState EvaluateQuotationMark(char ch, ParserState state)
        {
            string textTmp = GetLastChars(2);

            if (!state.SingleLineComment && !state.MultiLineComment)
            {
                if (state.DoubleQuotationMarks)
                {
                    if (state.EscapeType == QuotationEscapeType.Backslash && textTmp == "\\\"")
                    {
                        return state;
                    }

                    if (state.EscapeType == QuotationEscapeType.TwoQuotationMarks && textTmp == "\"\"")
                    {
                        return state;
                    }
                }

                if (ch == '"')
                {
                    state.DoubleQuotationMarks = !state.DoubleQuotationMarks;
                    // Every toggle sets TwoQuotationMarks, Visual Basic's doubled-quote
                    // convention, so the backslash check above applies only when the state arrives
                    // with Backslash already set.
                    state.EscapeType = QuotationEscapeType.TwoQuotationMarks;
                }
            }

            return state;
        }

        /// <summary>
        /// Acts only outside double- and single-quoted strings: an apostrophe opens a single-line
        /// comment, and a line break closes it, whether it shows up as Environment.NewLine in the
        /// last two characters or as a lone '\n' or '\r'.
        /// </summary>
        protected override ParserState EvaluateComment(char ch, ParserState state)
        {
            string textTmp = GetLastChars(2);

            if (!state.DoubleQuotationMarks && !state.SingleQuotationMarks)
            {
                if (ch == '\'')
                {
                    state.SingleLineComment = true;
                }
                else if (textTmp == Environment.NewLine || ch == '\n' || ch == '\r')
                {
                    // Environment.NewLine is "\r\n" on Windows and "\n" elsewhere, and the
                    // separate character tests catch either ending on any platform.
                    state.SingleLineComment = false;
                }

                // The five-character window has to equal " REM " exactly, upper case with a space
                // on each side, because string == is a case-sensitive ordinal comparison even
                // though keyword matching ignores case; this check runs after the line-break test
                // in the same call.
                string textTmp2 = GetLastChars(5);
                if (textTmp2 == " REM ")
                {
                    state.SingleLineComment = true;
                }
            }

            return state;
        }

        /// <summary>
        /// Returns true for any term that contains a carriage return or line feed, in line with the
        /// end-of-line separator that ends most units above; "Dim x As Integer\r\n" gives true and
        /// "Dim x" gives false. A null term would throw on the Contains call.
        /// </summary>
        protected override bool IsResetNeeded(string term)
        {
            if (term.Contains("\n") || term.Contains("\r"))
                return true;

            return false;
        }

        #endregion


        #region public methods

        /// <summary>
        /// Returns a separately constructed VisualBasicParser, so code that holds only the
        /// SourceCodeParser base type can still get a fresh parser for this language.
        /// </summary>
        public override SourceCodeParser CreateNewInstance()
        {
            return new VisualBasicParser();
        }

        #endregion
    }
}
