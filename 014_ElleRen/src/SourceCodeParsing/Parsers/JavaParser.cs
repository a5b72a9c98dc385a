/*
 * Builds a grammar of Java declarations and supplies the character-level rules the base
 * SourceCodeParser needs to tell code from strings and comments. InitializeDefinition fills a
 * fresh ParserDefinition: it adds separators, whitespace and reserved words, then code units for
 * imports, package, classes, attributes, fields, properties, methods, constructors and braces.
 * Several part objects, such as apVisibility and vpGenericParam, are built once and reused across
 * those units. EvaluateQuotationMark and EvaluateComment update the shared ParserState flags for
 * each character. IsResetNeeded and CreateNewInstance answer the base class's per-term and cloning
 * questions.
 */
using System;
using System.Collections.Generic;
using ElleRen.SourceCodeParsing.DefaultParser;
using ElleRen.SourceCodeParsing.DefaultParser.DefinitionParts;

namespace ElleRen.SourceCodeParsing.Parsers
{
	/// <summary>
	/// JavaParser parses Java source code.
	/// </summary>
	/// <remarks>
	///	Documentation for this class based on the Java Language Specification 3rd edition.
	/// (http://java.sun.com/docs/books/jls/).
	/// </remarks>
	public class JavaParser : SourceCodeParser
	{
		#region Initialization

		/// <summary>
		/// Passes "Java" to the base constructor; the grammar itself is built in
		/// InitializeDefinition.
		/// </summary>
		public JavaParser()
			: base("Java")
		{
		}

		/// <summary>
		/// Units are added to Definition.Units in the order shown, with each part list describing
		/// the tokens of one declaration form. Part objects created early, such as the visibility
		/// alternatives and the generic and array value parts, are referenced by later units, so
		/// they must be built before those units.
		/// </summary>
		protected override void InitializeDefinition()
		{
			base.InitializeDefinition();

			// A new ParserDefinition is assigned after the base call, so anything the base stored
			// in Definition is replaced and every rule used for Java comes from this method.
			this.Definition = new ParserDefinition();
			this.Definition.IsCaseSensitive = false;

			// Separators and whitespace
			this.Definition.Separators.Add("\n");
			this.Definition.Separators.Add("\r");
			this.Definition.Separators.Add("\r\n");
			this.Definition.Separators.Add(" ");
			this.Definition.Separators.Add("\t");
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

			// Terms in this list are registered as reserved keywords on the definition.
			this.Definition.ReservedKeywords.Add("get");
			this.Definition.ReservedKeywords.Add("set");
			this.Definition.ReservedKeywords.Add("return");
			this.Definition.ReservedKeywords.Add("new");
			this.Definition.ReservedKeywords.Add("if");
			this.Definition.ReservedKeywords.Add("else");

			// Carriage-return/line-feed and tab are added as whitespace, besides their entries in
			// the separator list above.
			this.Definition.Whitespaces.Add("\r\n");
			this.Definition.Whitespaces.Add("\t");

			// Visibility (4 p 130-1) (9.1 p 308-311)
			KeywordPart kPublic = new KeywordPart("public", "public") { Role = "Visibility" };
			// The second constructor argument differs from the first only here: the matched text
			// is "internal" but the second value is "package".
			KeywordPart kInternal = new KeywordPart("internal", "package") { Role = "Visibility" };
			KeywordPart kProtected = new KeywordPart("protected", "protected") { Role = "Visibility" };
			KeywordPart kPrivate = new KeywordPart("private", "private") { Role = "Visibility" };

			// Exactly one of the four visibility keywords may match here, and IsOptional lets a
			// declaration have none at all.
			AlternativePart apVisibility = new AlternativePart(kPublic, kInternal, kProtected, kPrivate);
			apVisibility.IsOptional = true;

			// Type modifier (4.3 p 138-140) (9.1.1 p 311-312)
			KeywordPart kStatic = new KeywordPart("static", "static") { Role = "Modifier" };
			KeywordPart kAbstract = new KeywordPart("abstract", "abstract") { Role = "Modifier" };
			KeywordPart kNew = new KeywordPart("new", "new") { Role = "Modifier" };
			KeywordPart kSealed = new KeywordPart("sealed", "sealed") { Role = "Visibility" };

			AlternativePart apTypeModifiers = new AlternativePart(kStatic, kAbstract, kNew, kSealed);
			apTypeModifiers.IsOptional = true;

			// Function modifier (4.3 p 138-140) (8.4.3 p 237-242)
			KeywordPart kOverride = new KeywordPart("override", "override") { Role = "Visibility" };
			KeywordPart kVirtual = new KeywordPart("virtual", "virtual") { Role = "Visibility" };

			// The static, abstract and new keywords are fresh instances here rather than the
			// kStatic, kAbstract and kNew objects used in apTypeModifiers.
			AlternativePart apFunctionModifiers = new AlternativePart(
				new KeywordPart("static", "static") { Role = "Modifier" },
				new KeywordPart("abstract", "abstract") { Role = "Modifier" },
				new KeywordPart("new", "new") { Role = "Modifier" },
				kOverride,
				kVirtual);
			apFunctionModifiers.IsOptional = true;

			// Imports and package
			CodeUnitDefinition cuIncludes = new CodeUnitDefinition("Import", CodeUnitType.Import);
			// An import is the keyword, one Name value and a semicolon, for example "import
			// java.util.List;".
			cuIncludes.AddPart(new KeywordPart("import"));
			cuIncludes.AddPart(new ValuePart("Name", true));
			cuIncludes.AddPart(new KeywordPart(";"));
			this.Definition.Units.Add(cuIncludes);

			// A package line has the same shape as an import but is typed CodeUnitType.Namespace.
			CodeUnitDefinition cuExtends = new CodeUnitDefinition("Package", CodeUnitType.Namespace);
			cuExtends.AddPart(new KeywordPart("package"));
			cuExtends.AddPart(new ValuePart("Name", true));
			cuExtends.AddPart(new KeywordPart(";"));
			this.Definition.Units.Add(cuExtends);

			// Generics (4.4 p 140-158) (8.1.2 p 218-219) (8.4.4 p 255-256)
			ValuePart vpGenericParam = new ValuePart("GenericParam", true);
			// A multi-term part collects everything between "<" and ">", and MultiTermNesting lets
			// nested pairs such as "Map<String, List<T>>" be taken as one value.
			vpGenericParam.IsOptional = true;
			vpGenericParam.IsMultiTermPart = true;
			vpGenericParam.MultiTermStart = "<";
			vpGenericParam.MultiTermEnd = ">";
			vpGenericParam.MultiTermNesting = true;

			// Classes (8.1 p 207-223)
			CodeUnitDefinition cuBeginClass = new CodeUnitDefinition("BeginClass", CodeUnitType.ClassStart);
			// A class head opens a block named "Class", and it may appear at the top level (empty
			// name), inside another class or inside a namespace block.
			cuBeginClass.FollowedWithBlock = "Class";
			cuBeginClass.AllowedBlocks.Add("");
			cuBeginClass.AllowedBlocks.Add("Class");
			cuBeginClass.AllowedBlocks.Add("Namespace");
			cuBeginClass.AddPart(new AlternativePart("Visibility", apVisibility));
			cuBeginClass.AddPart(new AlternativePart("Modifier", apTypeModifiers));
			cuBeginClass.AddPart(new KeywordPart("class"));
			cuBeginClass.AddPart(new ValuePart("Name", true));

			// For "class A extends B<T>, C {" the group reads extends, then Base with
			// RepeatType.Start. The alternative then repeats on "," or "implements" and ends at
			// "{". That brace is marked Consume = false so the StartBlock unit still sees it.
			GroupPart gpBeginClass1 = new GroupPart();
			gpBeginClass1.IsOptional = true;
			gpBeginClass1.AddPart(new KeywordPart("extends"));
			gpBeginClass1.AddPart(vpGenericParam);
			gpBeginClass1.AddPart(new ValuePart("Base", true) { RepeatType = PartRepeatType.Start });
			gpBeginClass1.AddPart(new AlternativePart(
				new KeywordPart(",") { RepeatType = PartRepeatType.Continue },
				new KeywordPart("implements") { RepeatType = PartRepeatType.Continue },
				vpGenericParam,
				new KeywordPart("{") { RepeatType = PartRepeatType.End, Consume = false }));
			cuBeginClass.AddPart(gpBeginClass1);

			// This second optional group covers a class that has only an implements list, for
			// example "class A implements X, Y {", repeating Base on each comma until the
			// unconsumed "{".
			GroupPart gpBeginClass2 = new GroupPart();
			gpBeginClass2.IsOptional = true;
			gpBeginClass2.AddPart(new KeywordPart("implements"));
			gpBeginClass2.AddPart(new ValuePart("Base", true) { RepeatType = PartRepeatType.Start });
			gpBeginClass2.AddPart(vpGenericParam);
			gpBeginClass2.AddPart(new AlternativePart(
				new KeywordPart(",") { RepeatType = PartRepeatType.Continue },
				new KeywordPart("{") { RepeatType = PartRepeatType.End, Consume = false }));
			cuBeginClass.AddPart(gpBeginClass2);

			this.Definition.Units.Add(cuBeginClass);

			// Array types (8.3 p 228-237) (8.4.1 p 242-244)
			ValuePart vpGenericArrayParam = new ValuePart("ArrayType", true);
			// This works like vpGenericParam, but it gathers a bracketed array suffix such as "[]"
			// or "[][]" into the ArrayType value.
			vpGenericArrayParam.IsOptional = true;
			vpGenericArrayParam.IsMultiTermPart = true;
			vpGenericArrayParam.MultiTermStart = "[";
			vpGenericArrayParam.MultiTermEnd = "]";
			vpGenericArrayParam.MultiTermNesting = true;

			// Field Definition (8.3 p 228-237)
			GroupPart gpDefaultValue = new GroupPart();
			// The optional initializer is "=" followed by a DefaultValue part, whose second
			// argument is false while the name parts pass true.
			gpDefaultValue.IsOptional = true;
			gpDefaultValue.AddPart(new KeywordPart("="));
			gpDefaultValue.AddPart(new ValuePart("DefaultValue", false));

			// These characters are allowed inside type-name values, so a name such as
			// "java.util.Map<K,V>[]" can be read as one value.
			List<char> specialChars = new List<char>(new char[] { '.', '_', '<', '>', ',', '[', ']' });

			// Takes a bracketed term as one Attribute value, with MultiTermNesting off so brackets
			// are not counted for nesting; the unit is typed Unknown and has no allowed-block
			// restriction.
			CodeUnitDefinition cuBeginAttribute = new CodeUnitDefinition("Attribute", CodeUnitType.Unknown);
			cuBeginAttribute.AddPart(new ValuePart(
				"Attribute", 
				true){ MultiTermStart = "[", MultiTermEnd = "]", IsMultiTermPart = true, MultiTermNesting = false});
			this.Definition.Units.Add(cuBeginAttribute);

			CodeUnitDefinition cuFieldDefinition1 = new CodeUnitDefinition(
				"Field",
				CodeUnitType.FieldDefinition);
			// This field form has no visibility part: type, optional generic and array suffixes,
			// name, optional initializer and a semicolon, only inside a "Class" block.
			cuFieldDefinition1.AddPart(new ValuePart("TypeName", true));
			cuFieldDefinition1.AddPart(new ValuePart(vpGenericParam));
			cuFieldDefinition1.AddPart(new ValuePart(vpGenericArrayParam));
			cuFieldDefinition1.AddPart(new ValuePart("Name", true));
			cuFieldDefinition1.AddPart(gpDefaultValue);
			cuFieldDefinition1.AddPart(new KeywordPart(";"));
			cuFieldDefinition1.AllowedBlocks.Add("Class");
			this.Definition.Units.Add(cuFieldDefinition1);

			CodeUnitDefinition cuFieldDefinition2 = new CodeUnitDefinition(
				"Field",
				CodeUnitType.FieldDefinition);
			// This is the same field shape as above, preceded by the shared visibility
			// alternative.
			cuFieldDefinition2.AddPart(new AlternativePart("Visibility", apVisibility));
			cuFieldDefinition2.AddPart(new ValuePart("TypeName", true));
			cuFieldDefinition2.AddPart(new ValuePart(vpGenericParam));
			cuFieldDefinition2.AddPart(new ValuePart(vpGenericArrayParam));
			cuFieldDefinition2.AddPart(new ValuePart("Name", true));
			cuFieldDefinition2.AddPart(gpDefaultValue);
			cuFieldDefinition2.AddPart(new KeywordPart(";"));
			cuFieldDefinition2.AllowedBlocks.Add("Class");
			this.Definition.Units.Add(cuFieldDefinition2);

			// Field Definition in one line (8.3 p 228-237)
			CodeUnitDefinition cuFieldDefinition3 = new CodeUnitDefinition(
				"MultiField",
				CodeUnitType.FieldDefinition);
			// Matches several names declared on one line, for example "int a = 1, b, c;": Name
			// starts the repeat, the comma starts the next item, and the group below reads each
			// further name.
			cuFieldDefinition3.AddPart(new AlternativePart("Visibility", apVisibility) { IsOptional = true });
			cuFieldDefinition3.AddPart(new ValuePart("TypeName", true));
			cuFieldDefinition3.AddPart(new ValuePart(vpGenericParam));
			cuFieldDefinition3.AddPart(new ValuePart(vpGenericArrayParam));
			cuFieldDefinition3.AddPart(new ValuePart("Name", true) { RepeatType = PartRepeatType.Start });
			cuFieldDefinition3.AddPart(gpDefaultValue);
			cuFieldDefinition3.AddPart(new KeywordPart(",") { RepeatType = PartRepeatType.StartNext });

			// Each extra name is stored as OtherName. The group repeats on "," and stops at ";",
			// which is left unconsumed for the closing KeywordPart(";") added next.
			GroupPart gpOtherChars = new GroupPart();
			gpOtherChars.AddPart(new ValuePart("OtherName", true));
			gpOtherChars.AddPart(new AlternativePart(
				new KeywordPart(",") { RepeatType = PartRepeatType.Continue },
				new KeywordPart(";") { RepeatType = PartRepeatType.End, Consume = false }));

			cuFieldDefinition3.AddPart(gpOtherChars);
			cuFieldDefinition3.AddPart(new KeywordPart(";"));
			cuFieldDefinition3.AllowedBlocks.Add("Class");
            this.Definition.Units.Add(cuFieldDefinition3);

			// Property (10 p 345-347)
			CodeUnitDefinition cuBeginProperty1 = new CodeUnitDefinition("Property", CodeUnitType.PropertyStart);
			// A property is a visibility, a type, a name and a "{" that is not consumed, so the
			// brace still starts the "Property" block through the StartBlock unit.
			cuBeginProperty1.FollowedWithBlock = "Property";
			cuBeginProperty1.AllowedBlocks.Add("Class");
			cuBeginProperty1.AddPart(new AlternativePart("Visibility", apVisibility));
			cuBeginProperty1.AddPart(new ValuePart("TypeName", true) { AllowedSpecialChars = specialChars });
			cuBeginProperty1.AddPart(new ValuePart("Name", true));
			cuBeginProperty1.AddPart(new KeywordPart("{") { Consume = false });
			this.Definition.Units.Add(cuBeginProperty1);

			// Function (8.4 p 242-204) (8.8 p 278-294)
			CodeUnitDefinition cuBeginSub = new CodeUnitDefinition("BeginSub", CodeUnitType.MethodStart);
			// This form needs the literal keyword void where BeginFunction instead reads a
			// ReturnType value, and both open a "Method" block.
			cuBeginSub.FollowedWithBlock = "Method";
			cuBeginSub.AllowedBlocks.Add("Class");
			cuBeginSub.AddPart(new AlternativePart("Visibility", apVisibility));
			cuBeginSub.AddPart(new AlternativePart("Modifiers", apFunctionModifiers));
			cuBeginSub.AddPart(new KeywordPart("void"));
			cuBeginSub.AddPart(new ValuePart("Name", true));
			// The opening parenthesis carries RepeatType.StartNext. The optional parameter group
			// then repeats on each comma and ends at ")" without consuming it, so the required ")"
			// after the group matches it.
			cuBeginSub.AddPart(new KeywordPart("(") { RepeatType = PartRepeatType.StartNext });
			GroupPart gpBeginSubParams = new GroupPart();
			gpBeginSubParams.IsOptional = true;

			gpBeginSubParams.AddPart(new AlternativePart(
				new KeywordPart("out"),
				new KeywordPart("ref")) { IsOptional = true });
			gpBeginSubParams.AddPart(new ValuePart("ParamType", true) { AllowedSpecialChars = specialChars });
			gpBeginSubParams.AddPart(new ValuePart(vpGenericParam) { Role = "ParamGeneric" });
			gpBeginSubParams.AddPart(new ValuePart(vpGenericArrayParam) { Role = "ParamArrayType" });
			gpBeginSubParams.AddPart(new ValuePart("ParamName", true));

			gpBeginSubParams.AddPart(new AlternativePart(
				new KeywordPart(",") { RepeatType = PartRepeatType.Continue },
				new KeywordPart(")") { RepeatType = PartRepeatType.End, Consume = false }));

			cuBeginSub.AddPart(gpBeginSubParams);
			cuBeginSub.AddPart(new KeywordPart(")"));
			// An optional semicolon flagged CloseBlock follows the parameter list, so a
			// declaration with no body, such as "abstract void run();", can end the block that the
			// unit opened.
			cuBeginSub.AddPart(new KeywordPart(";") { IsOptional = true, CloseBlock = true });
			this.Definition.Units.Add(cuBeginSub);

			// For "public static List<String> load(String path)", this gives Visibility "public",
			// Modifiers "static", ReturnType "List", the generic part "<String>", Name "load" and
			// one ParamType/ParamName pair.
			CodeUnitDefinition cuBeginFunction = new CodeUnitDefinition("BeginFunction", CodeUnitType.MethodStart);
			cuBeginFunction.FollowedWithBlock = "Method";
			cuBeginFunction.AllowedBlocks.Add("Class");
			cuBeginFunction.AddPart(new AlternativePart("Visibility", apVisibility));
			cuBeginFunction.AddPart(new AlternativePart("Modifiers", apFunctionModifiers));
			cuBeginFunction.AddPart(new ValuePart("ReturnType", true) { AllowedSpecialChars = specialChars });
			cuBeginFunction.AddPart(new ValuePart(vpGenericParam));
			cuBeginFunction.AddPart(new ValuePart(vpGenericArrayParam));
			cuBeginFunction.AddPart(new ValuePart("Name", true));
			cuBeginFunction.AddPart(new KeywordPart("(") { RepeatType = PartRepeatType.StartNext });
			GroupPart gpBeginFunctionParams = new GroupPart();
			gpBeginFunctionParams.IsOptional = true;

			gpBeginFunctionParams.AddPart(new AlternativePart(
				new KeywordPart("out"),
				new KeywordPart("ref")) { IsOptional = true });
			gpBeginFunctionParams.AddPart(new ValuePart("ParamType", true) { AllowedSpecialChars = specialChars });
			gpBeginFunctionParams.AddPart(new ValuePart(vpGenericParam) { Role = "ParamGeneric" });
			gpBeginFunctionParams.AddPart(new ValuePart(vpGenericArrayParam) { Role = "ParamArrayType" });
			gpBeginFunctionParams.AddPart(new ValuePart("ParamName", true));

			gpBeginFunctionParams.AddPart(new AlternativePart(
				new KeywordPart(",") { RepeatType = PartRepeatType.Continue },
				new KeywordPart(")") { RepeatType = PartRepeatType.End, Consume = false }));

			cuBeginFunction.AddPart(gpBeginFunctionParams);
			// The closing parenthesis is optional here, unlike the required ")" in BeginSub and
			// BeginConstructor.
			cuBeginFunction.AddPart(new KeywordPart(")") { IsOptional = true });
			cuBeginFunction.AddPart(new KeywordPart(";") { IsOptional = true, CloseBlock = true });
			this.Definition.Units.Add(cuBeginFunction);

			// Constructor (8.8 p 278-294)
			CodeUnitDefinition cuBeginConstructor = new CodeUnitDefinition("BeginConstructor", CodeUnitType.MethodStart);
			// A constructor has no return type or modifiers: visibility, then the Name directly
			// followed by "(", and it opens a block named "Constructor".
			cuBeginConstructor.FollowedWithBlock = "Constructor";
			cuBeginConstructor.AllowedBlocks.Add("Class");
			cuBeginConstructor.AddPart(new AlternativePart("Visibility", apVisibility));
			cuBeginConstructor.AddPart(new ValuePart("Name", true));
			cuBeginConstructor.AddPart(new KeywordPart("(") { RepeatType = PartRepeatType.StartNext });
			GroupPart gpBeginConstructorParams = new GroupPart();
			gpBeginConstructorParams.IsOptional = true;

			gpBeginConstructorParams.AddPart(new AlternativePart(
				new KeywordPart("out"),
				new KeywordPart("ref")) { IsOptional = true });
			gpBeginConstructorParams.AddPart(new ValuePart("ParamType", true) { AllowedSpecialChars = specialChars });
			gpBeginConstructorParams.AddPart(new ValuePart(vpGenericParam));
			gpBeginConstructorParams.AddPart(new ValuePart(vpGenericArrayParam));
			gpBeginConstructorParams.AddPart(new ValuePart("ParamName", true));

			gpBeginConstructorParams.AddPart(new AlternativePart(
				new KeywordPart(",") { RepeatType = PartRepeatType.Continue },
				new KeywordPart(")") { RepeatType = PartRepeatType.End, Consume = false }));

			cuBeginConstructor.AddPart(gpBeginConstructorParams);
			cuBeginConstructor.AddPart(new KeywordPart(")"));
			cuBeginConstructor.AddPart(new KeywordPart(";") { IsOptional = true, CloseBlock = true });
			this.Definition.Units.Add(cuBeginConstructor);

			// Block start and end ( aka "{" and "}" )
			CodeUnitDefinition cuEndBlock = new CodeUnitDefinition("EndBlock", CodeUnitType.BlockEnd);
			// EndBlock is created before StartBlock so StartBlock can point to it through
			// NestingClosing.
			cuEndBlock.Nesting = NestingType.EndNesting;
			cuEndBlock.AddPart(new KeywordPart("}"));
			this.Definition.Units.Add(cuEndBlock);

			CodeUnitDefinition cuStartBlock = new CodeUnitDefinition("StartBlock", CodeUnitType.BlockStart);
			cuStartBlock.Nesting = NestingType.BeginNesting;
			cuStartBlock.AddPart(new KeywordPart("{"));
			// This pairs each "{" with the "}" unit, letting nesting begun by StartBlock be closed
			// by EndBlock.
			cuStartBlock.NestingClosing = cuEndBlock;
			this.Definition.Units.Add(cuStartBlock);
		}

		#endregion

		#region SourceCodeParser members

		protected override ParserState EvaluateQuotationMark(char ch, ParserState state)
		{

			// GetLastChars(2) supplies the two most recent characters, which are used to spot
			// escaped quotes and the @" opener.
			string nextTwo = this.GetLastChars(2);

			// Quote characters inside a comment are ignored, so an apostrophe in "// don't" does
			// not open a character literal.
			if (!state.SingleLineComment && !state.MultiLineComment)
			{
				// Is another closing quota?
				if (state.DoubleQuotationMarks)
				{

					if (state.EscapeType == QuotationEscapeType.Backslash)
					{
						// Inside a backslash-escaped string, a quote preceded by a backslash
						// returns the state unchanged. For "a\"b", the middle quote keeps the
						// string open and only the last quote closes it.
						if (nextTwo == "\\\"")
						{
							return state;
						}
					}
					else if (state.EscapeType == QuotationEscapeType.TwoQuotationMarks)
					{
						if (nextTwo == "\"\"")
						{
							return state;
						}
					}
				}
				else if (state.SingleQuotationMarks)
				{
					if (state.EscapeType == QuotationEscapeType.Backslash)
					{
						if (nextTwo == "\\'")
						{
							return state;
						}
					}
				}

				// After @" the double-quote flag is toggled and the escape type becomes
				// TwoQuotationMarks, so a doubled quote "" then leaves the string open (the check
				// above).
				if (nextTwo == "@\"")
				{
					if (!state.SingleQuotationMarks)
					{
						state.DoubleQuotationMarks = !state.DoubleQuotationMarks;
						state.EscapeType = QuotationEscapeType.TwoQuotationMarks;
					}
				}
				else if (ch == '"')
				{
					if (!state.SingleQuotationMarks)
					{
						state.DoubleQuotationMarks = !state.DoubleQuotationMarks;
						state.EscapeType = QuotationEscapeType.Backslash;
					}
				}
				else if (ch == '\'')
				{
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
			string nextTwo = this.GetNextTwoChars();

			if (!state.DoubleQuotationMarks && !state.SingleQuotationMarks)
			{
				if (nextTwo == "//")
				{
					if (!state.MultiLineComment)
					{
						state.SingleLineComment = true;
					}
				}
				else if (nextTwo == "/*")
				{
					if (!state.SingleLineComment)
					{
						state.MultiLineComment = true;
					}
				}
				else if (nextTwo == "*/")
				{
					state.MultiLineComment = false;
				}
				else if (nextTwo == Environment.NewLine || ch == '\n' || ch == '\r')
				{
					// A line comment ends at a newline, detected either as Environment.NewLine in
					// the next two characters or as a bare '\n' or '\r'.
					state.SingleLineComment = false;
				}
			}

			return state;
		}

		protected override bool IsResetNeeded(string term)
		{
			// Returns true only for ";", and every other term gives false.
			if (term == ";")
			{
				return true;
			}

			return false;
		}

		/// <summary>
		/// Returns a new JavaParser, which builds its own grammar through its constructor and keeps
		/// no state from this instance.
		/// </summary>
		public override SourceCodeParser CreateNewInstance() { return new JavaParser(); }

		#endregion
	}
}
