/*
 * Sets up a rule set for reading C# source into code units and supplies the character rules for
 * strings and comments that the SourceCodeParser base relies on. InitializeDefinition fills one
 * ParserDefinition with separators, reserved words, whitespace and an ordered list of unit
 * definitions. Each unit is built from keyword, value, group and alternative parts, and several
 * part objects are built once and shared by many units. Units are linked by block names:
 * FollowedWithBlock names the block a unit opens, and AllowedBlocks lists the blocks it may appear
 * in, so fields are listed only for class blocks and enum items only for enum blocks.
 * EvaluateQuotationMark and EvaluateComment update a ParserState one character at a time, and each
 * changes its flags only while the other kind is inactive.
 */
using System.Collections.Generic;
using ElleRen.SourceCodeParsing.DefaultParser;
using ElleRen.SourceCodeParsing.DefaultParser.DefinitionParts;


namespace ElleRen.SourceCodeParsing.Parsers
{
    /// <summary>
    /// Adds only configuration and per-character hooks; the rest of the parsing behaviour comes
    /// from SourceCodeParser.
    /// </summary>
    public class CSharpParser : SourceCodeParser
    {
        /// <summary>
        /// Passes the language name "CSharp" to the base parser.
        /// </summary>
        public CSharpParser()
            : base("CSharp")
        {
        }

        /// <summary>
        /// Builds the grammar in one pass. Shared parts must exist before the units that use them,
        /// and units are kept in Definition.Units in the order they are added.
        /// </summary>
        protected override void InitializeDefinition()
        {
            base.InitializeDefinition();

            // Replaces any Definition the base call may have set, so the rules below are the whole
            // set this parser uses.
            this.Definition = new ParserDefinition();

            this.Definition.IsCaseSensitive = false;

            // Add input stream separators

            this.Definition.Separators.Add("\n");
            // The single characters and the two-character pair are all registered, so '\r', '\n'
            // and '\r\n' line endings each split terms.
            this.Definition.Separators.Add("\r");
            this.Definition.Separators.Add("\r\n");
            this.Definition.Separators.Add(" ");
            this.Definition.Separators.Add("\t");
            // These brackets and punctuation marks split terms even without spaces around them,
            // which is why the units below can match '(', ';', '{' or ':' as keywords of their
            // own.
            this.Definition.Separators.Add("(");
            this.Definition.Separators.Add(")");
            this.Definition.Separators.Add("{");
            this.Definition.Separators.Add("}");
            this.Definition.Separators.Add("[");
            this.Definition.Separators.Add("]");
            this.Definition.Separators.Add(",");
            this.Definition.Separators.Add(":");
            this.Definition.Separators.Add("*");
            this.Definition.Separators.Add("/");
            this.Definition.Separators.Add("^");
            this.Definition.Separators.Add(";");
            this.Definition.Separators.Add("<");
            this.Definition.Separators.Add(">");
            this.Definition.Separators.Add("=");

            // Add reserved keywords

            this.Definition.ReservedKeywords.Add("get");
            this.Definition.ReservedKeywords.Add("set");
            this.Definition.ReservedKeywords.Add("return");
            this.Definition.ReservedKeywords.Add("new");
            this.Definition.ReservedKeywords.Add("if");
            this.Definition.ReservedKeywords.Add("else");

            // Add whitespaces

            this.Definition.Whitespaces.Add("\r\n");
            this.Definition.Whitespaces.Add("\t");

            // Alternatives

            var visibility = new AlternativePart(
                new KeywordPart("public", "public") { Role = "Visibility" },
                new KeywordPart("internal", "package") { Role = "Visibility" },
                new KeywordPart("protected", "protected") { Role = "Visibility" },
                new KeywordPart("private", "private") { Role = "Visibility" });

            // Optional, so a declaration with no access word still fits. The second string of each
            // KeywordPart repeats the word, except for 'internal', which is paired with 'package'.
            // This one object is wrapped by every unit that takes a visibility.
            visibility.IsOptional = true;

            var modifiers = new AlternativePart(
                new KeywordPart("readonly", "readonly") { Role = "Modifier" },
                new KeywordPart("static", "static") { Role = "Modifier" },
                new KeywordPart("abstract", "abstract") { Role = "Modifier" },
                new KeywordPart("new", "new") { Role = "Modifier" },
                new KeywordPart("sealed", "sealed") { Role = "Visibility" });

            // Used by class and interface headers. Method units use modifiersOverride instead,
            // which drops readonly and sealed and adds override and virtual.
            modifiers.IsOptional = true;

            var modifiersOverride = new AlternativePart(
                new KeywordPart("static", "static") { Role = "Modifier" },
                new KeywordPart("abstract", "abstract") { Role = "Modifier" },
                new KeywordPart("new", "new") { Role = "Modifier" },
                new KeywordPart("override", "override") { Role = "Visibility" },
                new KeywordPart("virtual", "virtual") { Role = "Visibility" });

            modifiersOverride.IsOptional = true;

            // Imports

            CodeUnitDefinition csImport = new CodeUnitDefinition("Import", CodeUnitType.Import);

            csImport.AddPart(new KeywordPart("using"));
            // '.' is not a separator, so a dotted name such as System.Collections.Generic reaches
            // this value part as one term.
            csImport.AddPart(new ValuePart("Name", true));
            csImport.AddPart(new KeywordPart(";"));

            this.Definition.Units.Add(csImport);

            // Begin Namespace

            CodeUnitDefinition csBeginNamespace = new CodeUnitDefinition("BeginNamespace", CodeUnitType.NamespaceStart);

            // Class, interface and enum headers list "Namespace" in their AllowedBlocks, so they
            // are accepted inside the block this unit opens.
            csBeginNamespace.FollowedWithBlock = "Namespace";
            csBeginNamespace.AllowedBlocks.Add("");

            csBeginNamespace.AddPart(new KeywordPart("namespace"));
            csBeginNamespace.AddPart(new ValuePart("Name", true));

            this.Definition.Units.Add(csBeginNamespace);

            // Begin Class
            CodeUnitDefinition csBeginClass = new CodeUnitDefinition("BeginClass", CodeUnitType.ClassStart);

            csBeginClass.FollowedWithBlock = "Class";
            csBeginClass.AllowedBlocks.Add("");
            csBeginClass.AllowedBlocks.Add("Class");
            csBeginClass.AllowedBlocks.Add("Namespace");

            // Visibility and modifier are both optional, so 'public static class X', 'static class
            // X' and 'class X' all fit this unit.
            csBeginClass.AddPart(new AlternativePart("Visibility", visibility));
            csBeginClass.AddPart(new AlternativePart("Modifier", modifiers));
            csBeginClass.AddPart(new KeywordPart("class"));
            csBeginClass.AddPart(new ValuePart("Name", true));

            GroupPart inheritancePartClass = new GroupPart();

            inheritancePartClass.IsOptional = true;
            inheritancePartClass.AddPart(new KeywordPart(":"));
            // The base list starts a repeat after ':'. Each ',' continues it with another Base
            // value, and '{' ends it without being consumed, so StartBlock still sees the brace.
            // For 'class A : B, C {' this yields Base values B and C.
            inheritancePartClass.AddPart(new ValuePart("Base", true) { RepeatType = PartRepeatType.Start });
            inheritancePartClass.AddPart(new AlternativePart(new KeywordPart(",") { RepeatType = PartRepeatType.Continue }, new KeywordPart("{") { RepeatType = PartRepeatType.End, Consume = false }));

            csBeginClass.AddPart(inheritancePartClass);

            this.Definition.Units.Add(csBeginClass);

            // Begin Interface

            CodeUnitDefinition csBeginInterface = new CodeUnitDefinition("BeginInterface", CodeUnitType.ClassStart);

            csBeginInterface.FollowedWithBlock = "Interface";
            csBeginInterface.AllowedBlocks.Add("");
            csBeginInterface.AllowedBlocks.Add("Class");
            csBeginInterface.AllowedBlocks.Add("Namespace");

            csBeginInterface.AddPart(new AlternativePart("Visibility", visibility));
            csBeginInterface.AddPart(new AlternativePart("Modifier", modifiers));
            csBeginInterface.AddPart(new KeywordPart("interface"));
            csBeginInterface.AddPart(new ValuePart("Name", true));
            // Reuses the same inheritance group object as class headers, so any change to that
            // group affects both.
            csBeginInterface.AddPart(inheritancePartClass);

            this.Definition.Units.Add(csBeginInterface);

            // Begin Enum
            CodeUnitDefinition csBeginEnum = new CodeUnitDefinition("BeginEnum", CodeUnitType.EnumStart);

            csBeginEnum.FollowedWithBlock = "Enum";
            csBeginEnum.AllowedBlocks.Add("");
            csBeginEnum.AllowedBlocks.Add("Class");
            csBeginEnum.AllowedBlocks.Add("Namespace");

            // Enum headers take a visibility, but no modifier or base-list parts.
            csBeginEnum.AddPart(new AlternativePart("Visibility", visibility));
            csBeginEnum.AddPart(new KeywordPart("enum"));
            csBeginEnum.AddPart(new ValuePart("Name", true));

            this.Definition.Units.Add(csBeginEnum);

            // Generic parameter
            ValuePart genericParamPart = new ValuePart("GenericParam", true);

            // An optional span taken from '<' to '>' with nesting enabled. The array and
            // new-argument parts are set up the same way, while the attribute part below leaves
            // nesting off.
            genericParamPart.IsOptional = true;
            genericParamPart.IsMultiTermPart = true;
            genericParamPart.MultiTermStart = "<";
            genericParamPart.MultiTermEnd = ">";
            genericParamPart.MultiTermNesting = true;

            // Array type
            ValuePart arrayTypePart = new ValuePart("ArrayType", true);

            arrayTypePart.IsOptional = true;
            arrayTypePart.IsMultiTermPart = true;
            arrayTypePart.MultiTermStart = "[";
            arrayTypePart.MultiTermEnd = "]";
            arrayTypePart.MultiTermNesting = true;

            // "New" part - new instance with parameters
            ValuePart newPart = new ValuePart("New", true);

            // Unlike the generic and array parts this one is required, so a new-expression matches
            // only with a bracketed argument list, as in 'new List<int>()'.
            newPart.IsMultiTermPart = true;
            newPart.MultiTermStart = "(";
            newPart.MultiTermEnd = ")";
            newPart.MultiTermNesting = true;

            // normal new part
            GroupPart normalNewPart = new GroupPart();

            // The whole new-expression is one optional group: 'new', the instance type name,
            // optional generic arguments and the required arguments. For 'new List<int>()'
            // InstanceName is List.
            normalNewPart.IsOptional = true;

            normalNewPart.AddPart(new KeywordPart("new"));
            normalNewPart.AddPart(new ValuePart("InstanceName", true));
            normalNewPart.AddPart(genericParamPart);
            normalNewPart.AddPart(newPart);

            // Assignment part

            GroupPart assignmentPart = new GroupPart();

            // An optional '=' followed by either a new-expression or a single DefaultValue term.
            // Enum items and all three field units share this group.
            assignmentPart.IsOptional = true;
            assignmentPart.AddPart(new KeywordPart("="));
            assignmentPart.AddPart(new AlternativePart(normalNewPart, new ValuePart("DefaultValue", false)));

            // Extra characters allowed in a type name. Property TypeName, ParamType and ReturnType
            // get this list; the TypeName parts of the field units do not.
            List<char> allowedSpecialCharsForDefinition = new List<char>(new char[] { '.', '_', '<', '>', ',', '[', ']', '(', ')' });

            // add attribute common-part
            CodeUnitDefinition csAttributeCommonUnit = new CodeUnitDefinition("Attribute", CodeUnitType.Unknown);
            // Matches a bracketed attribute such as '[Serializable]' as one term. It has type
            // Unknown and no AllowedBlocks entries.
            csAttributeCommonUnit.AddPart(new ValuePart("Attribute", true) { MultiTermStart = "[", MultiTermEnd = "]", IsMultiTermPart = true, MultiTermNesting = false });
            // and register it with parser
            this.Definition.Units.Add(csAttributeCommonUnit);

            // Enum Item
            CodeUnitDefinition csEnumItem = new CodeUnitDefinition("EnumItem", CodeUnitType.EnumItem);

            // A name, an optional '= value', then either ',' or a '}' left unconsumed for
            // EndBlock. So 'A = 1, B }' gives items A and B, and the brace still closes the enum.
            csEnumItem.AddPart(new ValuePart("Name", true));
            csEnumItem.AddPart(assignmentPart);
            csEnumItem.AddPart(new AlternativePart(new KeywordPart(","), new KeywordPart("}") { Consume = false }));

            csEnumItem.AllowedBlocks.Add("Enum");

            this.Definition.Units.Add(csEnumItem);

            // Initialized field
            CodeUnitDefinition csInitializedField = new CodeUnitDefinition("Field", CodeUnitType.FieldDefinition);

            // A field with no visibility word, such as 'int count = 0;'. It shares the unit name
            // "Field" with the variant below that starts with a visibility.
            csInitializedField.AddPart(new ValuePart("TypeName", true));
            csInitializedField.AddPart(new ValuePart(genericParamPart));
            csInitializedField.AddPart(new ValuePart(arrayTypePart));
            csInitializedField.AddPart(new ValuePart("Name", true));
            csInitializedField.AddPart(assignmentPart);
            csInitializedField.AddPart(new KeywordPart(";"));

            csInitializedField.AllowedBlocks.Add("Class");

            this.Definition.Units.Add(csInitializedField);

            // Single field
            CodeUnitDefinition csField = new CodeUnitDefinition("Field", CodeUnitType.FieldDefinition);

            // The same field shape, preceded by the shared optional visibility.
            csField.AddPart(new AlternativePart("Visibility", visibility));
            csField.AddPart(new ValuePart("TypeName", true));
            csField.AddPart(new ValuePart(genericParamPart));
            csField.AddPart(new ValuePart(arrayTypePart));
            csField.AddPart(new ValuePart("Name", true));
            csField.AddPart(assignmentPart);
            csField.AddPart(new KeywordPart(";"));

            csField.AllowedBlocks.Add("Class");

            this.Definition.Units.Add(csField);

            // Multi field
            CodeUnitDefinition csMultiField = new CodeUnitDefinition("MultiField", CodeUnitType.FieldDefinition);

            // Several names in one declaration. Only this unit marks the wrapped visibility
            // optional on the wrapper itself.
            csMultiField.AddPart(new AlternativePart("Visibility", visibility) { IsOptional = true });
            csMultiField.AddPart(new ValuePart("TypeName", true));
            csMultiField.AddPart(new ValuePart(genericParamPart));
            csMultiField.AddPart(new ValuePart(arrayTypePart));
            // For 'public int a, b, c;': a is Name and starts the repeat, the first ',' starts the
            // next round, b becomes OtherName, ',' continues, c becomes OtherName, the repeat ends
            // at ';' without consuming it, and the final keyword part takes the ';'.
            csMultiField.AddPart(new ValuePart("Name", true) { RepeatType = PartRepeatType.Start });
            csMultiField.AddPart(assignmentPart);
            csMultiField.AddPart(new KeywordPart(",") { RepeatType = PartRepeatType.StartNext });
            GroupPart multiNamesPartGroupPart = new GroupPart();
            multiNamesPartGroupPart.AddPart(new ValuePart("OtherName", true));
            multiNamesPartGroupPart.AddPart(new AlternativePart(new KeywordPart(",") { RepeatType = PartRepeatType.Continue },
                                                                new KeywordPart(";") { RepeatType = PartRepeatType.End, Consume = false }));
            csMultiField.AddPart(multiNamesPartGroupPart);
            csMultiField.AddPart(new KeywordPart(";"));

            csMultiField.AllowedBlocks.Add("Class");

            this.Definition.Units.Add(csMultiField);

            // Property
            CodeUnitDefinition csProperty = new CodeUnitDefinition("Property", CodeUnitType.PropertyStart);

            // Allowed in class and interface blocks. It opens a "Property" block for the accessor
            // body.
            csProperty.FollowedWithBlock = "Property";
            csProperty.AllowedBlocks.Add("Class");
            csProperty.AllowedBlocks.Add("Interface");

            csProperty.AddPart(new AlternativePart("Visibility", visibility));
            csProperty.AddPart(new ValuePart("TypeName", true) { AllowedSpecialChars = allowedSpecialCharsForDefinition });
            csProperty.AddPart(new ValuePart(genericParamPart));
            csProperty.AddPart(new ValuePart("Name", true));
            // '{' is matched but not consumed, so StartBlock handles the same brace.
            csProperty.AddPart(new KeywordPart("{") { Consume = false });

            this.Definition.Units.Add(csProperty);

            // Start of subroutine
            CodeUnitDefinition csBeginSub = new CodeUnitDefinition("BeginSub", CodeUnitType.MethodStart);

            // Matches only methods written with 'void'; other return types are described by
            // BeginFunction below.
            csBeginSub.FollowedWithBlock = "Method";
            csBeginSub.AllowedBlocks.Add("Class");
            csBeginSub.AllowedBlocks.Add("Interface");

            csBeginSub.AddPart(new AlternativePart("Visibility", visibility));
            csBeginSub.AddPart(new AlternativePart("Modifiers", modifiersOverride));
            csBeginSub.AddPart(new KeywordPart("void"));
            csBeginSub.AddPart(new ValuePart("Name", true));
            // '(' starts the parameter repeat. Each group continues on ',' and stops at ')'
            // without consuming it, leaving the explicit ')' part to take it. For 'void M(int a,
            // ref string b)' this gives ParamType/ParamName pairs int/a and string/b.
            csBeginSub.AddPart(new KeywordPart("(") { RepeatType = PartRepeatType.StartNext });

            GroupPart csParamGroup = new GroupPart();

            csParamGroup.IsOptional = true;

            csParamGroup.AddPart(new AlternativePart(new KeywordPart("out"), new KeywordPart("ref")) { IsOptional = true });
            csParamGroup.AddPart(new ValuePart("ParamType", true) { AllowedSpecialChars = allowedSpecialCharsForDefinition });
            csParamGroup.AddPart(new ValuePart(genericParamPart) { Role = "ParamGeneric" });
            csParamGroup.AddPart(new ValuePart(arrayTypePart) { Role = "ParamArrayType" });
            csParamGroup.AddPart(new ValuePart("ParamName", true));
            csParamGroup.AddPart(new AlternativePart(new KeywordPart(",") { RepeatType = PartRepeatType.Continue },
                                                     new KeywordPart(")") { RepeatType = PartRepeatType.End, Consume = false }));

            csBeginSub.AddPart(csParamGroup);
            csBeginSub.AddPart(new KeywordPart(")"));
            // An optional ';' marked CloseBlock, for declarations that end without a body, as in
            // interfaces.
            csBeginSub.AddPart(new KeywordPart(";") { IsOptional = true, CloseBlock = true });

            this.Definition.Units.Add(csBeginSub);

            // Start of function
            CodeUnitDefinition csBeginFunction = new CodeUnitDefinition("BeginFunction", CodeUnitType.MethodStart);

            csBeginFunction.FollowedWithBlock = "Method";
            csBeginFunction.AllowedBlocks.Add("Class");
            csBeginFunction.AllowedBlocks.Add("Interface");

            csBeginFunction.AddPart(new AlternativePart("Visibility", visibility));
            csBeginFunction.AddPart(new AlternativePart("Modifiers", modifiersOverride));
            // A return type followed by optional generic and array parts, so forms such as
            // 'List<int>' or 'int[]' are covered.
            csBeginFunction.AddPart(new ValuePart("ReturnType", true) { AllowedSpecialChars = allowedSpecialCharsForDefinition });
            csBeginFunction.AddPart(new ValuePart(genericParamPart));
            csBeginFunction.AddPart(new ValuePart(arrayTypePart));
            csBeginFunction.AddPart(new ValuePart("Name", true));
            csBeginFunction.AddPart(new KeywordPart("(") { RepeatType = PartRepeatType.StartNext });

            GroupPart csParamGrpFun = new GroupPart();

            csParamGrpFun.IsOptional = true;

            csParamGrpFun.AddPart(new AlternativePart(new KeywordPart("out"), new KeywordPart("ref")) { IsOptional = true });
            csParamGrpFun.AddPart(new ValuePart("ParamType", true) { AllowedSpecialChars = allowedSpecialCharsForDefinition });
            csParamGrpFun.AddPart(new ValuePart(genericParamPart) { Role = "ParamGeneric" });
            csParamGrpFun.AddPart(new ValuePart(arrayTypePart) { Role = "ParamArrayType" });
            csParamGrpFun.AddPart(new ValuePart("ParamName", true));
            csParamGrpFun.AddPart(new AlternativePart(new KeywordPart(",") { RepeatType = PartRepeatType.Continue },
                                                      new KeywordPart(")") { RepeatType = PartRepeatType.End, Consume = false }));

            csBeginFunction.AddPart(csParamGrpFun);
            csBeginFunction.AddPart(new KeywordPart(")") { IsOptional = true });
            csBeginFunction.AddPart(new KeywordPart(";") { IsOptional = true, CloseBlock = true });

            this.Definition.Units.Add(csBeginFunction);

            // Constructor
            CodeUnitDefinition csBeginConstructor = new CodeUnitDefinition("BeginConstructor", CodeUnitType.MethodStart);

            // A visibility followed directly by a name and '(', accepted only inside a class. Its
            // generic and array parameter parts carry no ParamGeneric or ParamArrayType role,
            // unlike the method units.
            csBeginConstructor.FollowedWithBlock = "Constructor";
            csBeginConstructor.AllowedBlocks.Add("Class");

            csBeginConstructor.AddPart(new AlternativePart("Visibility", visibility));
            csBeginConstructor.AddPart(new ValuePart("Name", true));
            csBeginConstructor.AddPart(new KeywordPart("(") { RepeatType = PartRepeatType.StartNext });

            GroupPart csParamGrpCon = new GroupPart();

            csParamGrpCon.IsOptional = true;

            csParamGrpCon.AddPart(new AlternativePart(new KeywordPart("out"), new KeywordPart("ref")) { IsOptional = true });
            csParamGrpCon.AddPart(new ValuePart("ParamType", true) { AllowedSpecialChars = allowedSpecialCharsForDefinition });
            csParamGrpCon.AddPart(new ValuePart(genericParamPart));
            csParamGrpCon.AddPart(new ValuePart(arrayTypePart));
            csParamGrpCon.AddPart(new ValuePart("ParamName", true));
            csParamGrpCon.AddPart(new AlternativePart(new KeywordPart(",") { RepeatType = PartRepeatType.Continue },
                                                      new KeywordPart(")") { RepeatType = PartRepeatType.End, Consume = false }));

            csBeginConstructor.AddPart(csParamGrpCon);
            csBeginConstructor.AddPart(new KeywordPart(")"));
            csBeginConstructor.AddPart(new KeywordPart(";") { IsOptional = true, CloseBlock = true });

            this.Definition.Units.Add(csBeginConstructor);

            // End block
            CodeUnitDefinition csEndBlock = new CodeUnitDefinition("EndBlock", CodeUnitType.BlockEnd);

            // Built before StartBlock so that StartBlock can refer to it.
            csEndBlock.Nesting = NestingType.EndNesting;

            csEndBlock.AddPart(new KeywordPart("}"));

            this.Definition.Units.Add(csEndBlock);

            //Start block
            CodeUnitDefinition csStartBlock = new CodeUnitDefinition("StartBlock", CodeUnitType.BlockStart);

            csStartBlock.Nesting = NestingType.BeginNesting;

            csStartBlock.AddPart(new KeywordPart("{"));
            // Pairs the '{' unit with the '}' unit that closes its nesting.
            csStartBlock.NestingClosing = csEndBlock;

            this.Definition.Units.Add(csStartBlock);
        }

        /// <summary>
        /// Returns the same state object early whenever an escaped quote is seen, so the string
        /// flags stay as they were.
        /// </summary>
        protected override ParserState EvaluateQuotationMark(char ch, ParserState state)
        {
            // Escape pairs and the '@"' opener are recognized from the last two characters read.
            string lastTwoChars = this.GetLastChars(2);

            // discard double (single) quotation marks if in a comment

            if (!state.SingleLineComment && !state.MultiLineComment)
            {
                // detect and discard any escaped (masked) double quotation marks

                if (state.DoubleQuotationMarks)
                {
                    // Inside a normal string a quote preceded by a backslash is kept inside, so in
                    // "a\"b" only the first and last quotes toggle the flag.
                    if (state.EscapeType == QuotationEscapeType.Backslash && lastTwoChars == "\\\"")
                    {
                        return state;
                    }
                    else if (state.EscapeType == QuotationEscapeType.TwoQuotationMarks && lastTwoChars == "\"\"")
                    {
                        return state;
                    }
                }
                else 
                {
                    // Inside a char literal with backslash escaping, an escaped single quote does
                    // not close the literal.
                    if (state.SingleQuotationMarks && state.EscapeType == QuotationEscapeType.Backslash && lastTwoChars == "\\'")
                    {
                        return state;
                    }
                }

                // detect and possibly set start or end of double or single quotation

                if (lastTwoChars == "@\"")
                {
                    // Checked before the plain quote case, so a verbatim string gets the
                    // doubled-quote escape type instead of the backslash one. It toggles only when
                    // not inside a char literal.
                    if (!state.SingleQuotationMarks)
                    {
                        state.DoubleQuotationMarks = !state.DoubleQuotationMarks;
                        state.EscapeType = QuotationEscapeType.TwoQuotationMarks;
                    }
                }
                else if (ch == '"')
                {
                    // A plain double quote toggles only outside a char literal, so a double quote
                    // written as a char does not start a string.
                    if (!state.SingleQuotationMarks)
                    {
                        state.DoubleQuotationMarks = !state.DoubleQuotationMarks;
                        state.EscapeType = QuotationEscapeType.Backslash;
                    }
                }
                else if (ch == '\'')
                {
                    // A single quote inside a string is ignored, so apostrophes in text do not
                    // open a char literal.
                    if (!state.DoubleQuotationMarks)
                    {
                        state.SingleQuotationMarks = !state.SingleQuotationMarks;
                    }
                }
            }

            return state;
        }

        protected override ParserState EvaluateComment(char ch, ParserState state)
        {
            // Looks ahead two characters; only the first pattern that matches is applied.
            string nextTwoChars = this.GetNextTwoChars();

            // discard slash-star if within single-line comment

            if (!state.DoubleQuotationMarks && !state.SingleQuotationMarks)
            {
                if (nextTwoChars == "//")
                {
                    // '//' inside a block comment does not start a single-line comment.
                    if (!state.MultiLineComment)
                    {
                        state.SingleLineComment = true;
                    }
                }
                else if (nextTwoChars == "/*")
                {
                    if (!state.SingleLineComment)
                    {
                        state.MultiLineComment = true;
                    }
                }
                else if (nextTwoChars == "*/")
                {
                    // Clears the block-comment flag whatever the single-line flag is.
                    state.MultiLineComment = false;
                }
                else if (nextTwoChars == System.Environment.NewLine || ch == '\n' || ch == '\r')
                {
                    // A line break ends a single-line comment, while a block comment stays open
                    // across it.
                    state.SingleLineComment = false;
                }
            }

            return state;
        }

        protected override bool IsResetNeeded(string term)
        {
            // Only ';' returns true; every other term, including '}', returns false.
            if (term == ";")
                return true;
            return false;
        }

        public override SourceCodeParser CreateNewInstance()
        {
            // Returns a new CSharpParser built through the same constructor, not this instance.
            return new CSharpParser();
        }
    }
}
