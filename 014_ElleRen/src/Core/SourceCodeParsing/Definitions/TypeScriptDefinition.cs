/*
 * Builds the grammar a pattern-based parser uses to split TypeScript source into units such as
 * imports, functions, type aliases, classes, members, object literals and comments. The
 * constructor first creates shared pieces: the quote styles, identifier patterns, type and
 * union-type patterns, and default-value patterns. It composes these into sequences and registers
 * them on block definitions: Main for the top level, then NamespaceBody, ClassBody, EnumBody,
 * EnumBody2 and ModuleBody. Block units are tagged with the UnitType of one of these definitions,
 * which ties nested braces to the member patterns registered there. Catch-all sequences for
 * leftover text and unmatched brace blocks are added last to each block that has them.
 */
using ElleRen.Core.SourceCodeParsing.EnhancedParser;
using ElleRen.Core.SourceCodeParsing.EnhancedParser.DefinitionUnits;

namespace ElleRen.Core.SourceCodeParsing.Definitions;

/// <summary>
/// Defines the structure of TypeScript source code.
/// Supports:
/// - Access modifiers (public, private, protected, #) on methods, fields, constructors
/// - Type annotations: parameter types (: type), return types (: type)
/// - Optional parameters (param?), nullable types (type?)
/// - Generic, array and union type expressions
/// - Type aliases (type Name = ...)
/// - Class and interface definitions with extends and the abstract keyword
/// </summary>
public class TypeScriptDefinition : SourceCodeLanguageDefinition
{
	/// <summary>
	/// Initializes a new instance of the <see cref="TypeScriptDefinition"/> class.
	/// </summary>
	public TypeScriptDefinition() : base("TypeScript", false)
	{
		#region Common Definitions
		// Three quote styles are defined once here. The same instances are added to the comment
		// definition and to every block definition below. Each one has a backslash escape.
		Quote DoubleQuotes = new Quote("\"", "\"", "\\", 1);
		Quote SingleQuotes = new Quote("\'", "\'", "\\", 1);
		// Text between two slashes is treated as a quoted span, in the same way as the string
		// quotes above it.
		Quote Tilde = new Quote("/", "/", "\\", 1);
		CommentDefinition.AddOneLineCommentStart("//", CommentType.Standard, false);
		CommentDefinition.AddBoundedCommentStart("/*", CommentType.Standard, false);
		CommentDefinition.AddBoundedCommentEnd("*/", CommentType.Standard, false);
		CommentDefinition.Quotes.Add(DoubleQuotes);
		CommentDefinition.Quotes.Add(SingleQuotes);
		CommentDefinition.Quotes.Add(Tilde);

		// Access modifier (public, protected, private or #) followed by whitespace.
		Sequence UnknownEnabler = new Sequence(new Unit[]
											   {
												   new Alternative(new Word(UnitType.PublicModifier, "public"),
																   new Word(UnitType.ProtectedModifier, "protected"),
																   new Word(UnitType.PrivateModifier, "private"),
																   new Word(UnitType.PrivateModifier, "#")),
												   Gap.Instance
											   });

		// An identifier starts with a letter or underscore, followed by any mix of letters,
		// digits, underscores and dots. For example, both "_x1" and "this.items.length" match as a
		// single Name, so qualified names are captured whole.
		Sequence Name = new Sequence(UnitType.Name,
									 new OneChar(new[] { '_' }) { AllowLetters = true },
									 new Repeat(new OneChar(new[] { '.', '_' }) { AllowLetters = true, AllowNumbers = true }) { IsOptional = true });
		// Matches only a single- or double-quoted string, tagged as a Name. Enum-like items use it
		// as their key, so a key such as 'red' is recognised but a bare red is not.
		Sequence StringValue = new Sequence(UnitType.Name, new Alternative(new Quote("\"", "\"", "\\", 1), new Quote("\'", "\'", "\\", 1)));
		// This is like Name but without the dot. PrototypeClass uses it so that in "Foo.prototype"
		// the identifier stops at the dot, which leaves ".prototype" to be matched as separate
		// words; Name would consume it.
		Sequence BlockContents = new Sequence(UnitType.Name,
											  new OneChar(new[] { '_' }) { AllowLetters = true },
											  new Repeat(new OneChar(new[] { '_' }) { AllowLetters = true, AllowNumbers = true }) { IsOptional = true });
		// A whole brace block used as a type, such as "{ a: number; b: string }". It is the second
		// choice in the union-type pattern when the text does not start with a named type.
		Sequence Type = new Sequence(UnitType.Type, new Block(UnitType._Irrelevant, "{", "}") { ProcessSequences = true, ProcessQuotes = true });

		// TypeScript type expression: a named type, optionally followed by generics <T> or array []
		Sequence TypeExpression = new Sequence(UnitType.Type,
											   Name,
											   new OptionalSequence(OptionalGap.Instance,
																	new Block(UnitType.GenericTypePart, "<", ">") { ProcessSequences = true, ProcessQuotes = true },
																	OptionalGap.Instance),
											   new OptionalSequence(OptionalGap.Instance,
																	new Block(UnitType.ArrayType, "[", "]") { ProcessSequences = true, ProcessQuotes = true },
																	OptionalGap.Instance),
											   OptionalGap.Instance,
											   new Word(UnitType.NullableType, "?") { IsOptional = true },
											   OptionalGap.Instance);

		// Union type expression: can chain types with |
		Sequence UnionTypeExpression = new Sequence(UnitType.Type,
													new Alternative(
														new Sequence(TypeExpression,
																	 new Repeat(OptionalGap.Instance, new Word("|"), OptionalGap.Instance, TypeExpression)),
														Type));

		// Default value for fields and variables: = value
		OptionalSequence DefaultValue = new OptionalSequence(OptionalGap.Instance, new Word("="), OptionalGap.Instance,
			new Alternative(new Quote("\"", "\"", "\\", 1),
							new Quote("\'", "\'", "\\", 1),
							new Repeat(1, new Alternative(new CharExcept(new[] { ';', ',', '<', '(', '{', ')' }),
														  new Block(UnitType._Irrelevant, "<", ">") { ProcessSequences = true, ProcessQuotes = true },
														  new Block(UnitType._Irrelevant, "(", ")") { ProcessSequences = true, ProcessQuotes = true },
														  new Block(UnitType._Irrelevant, "{", "}") { ProcessSequences = true, ProcessQuotes = true }))) { Type = UnitType.DefaultValue });

		// Default value for parameters: = value
		OptionalSequence ParameterDefaultValue = new OptionalSequence(OptionalGap.Instance, new Word("="), OptionalGap.Instance,
			new Alternative(new Block(UnitType.DefaultValue, "{", "}") { ProcessSequences = true, ProcessQuotes = true },
							new Block(UnitType.DefaultValue, "[", "]") { ProcessSequences = true, ProcessQuotes = true },
							new Block(UnitType.DefaultValue, "\"", "\"") { ProcessSequences = true, ProcessQuotes = true },
							new Repeat(new CharExcept(new[] { ',', ')' }))));
		#endregion

		#region Main Block
		// This is the top-level block definition. Every sequence a file may contain outside braces
		// must be added to Main.Sequences, including the function, variable, alias, class and enum
		// sequences defined under the namespace region.
		BlockDefinition Main = new BlockDefinition(UnitType.Main);
		Add(Main);

		// Each block definition gets its own registration of the shared quote styles.
		Main.Quotes.Add(DoubleQuotes);
		Main.Quotes.Add(SingleQuotes);
		Main.Quotes.Add(Tilde);

		// A run of whitespace is its own sequence, so blank space between declarations is
		// consumed. The same instance is reused by every block definition.
		Sequence MainGap = new Sequence(Gap.Instance);
		Main.Sequences.Add(MainGap);

		// import { x } from 'module'
		Sequence Using = new Sequence(UnitType.Using,
									  new Word("import"),
									  OptionalGap.Instance,
									  new Alternative(new Sequence(new Word("{"),
																	OptionalGap.Instance,
																	Name,
																	OptionalGap.Instance,
																	new Repeat(OptionalGap.Instance, new Word(","), OptionalGap.Instance, Name) { IsOptional = true },
																	OptionalGap.Instance,
																	new Word("}")),
													Name),
									  OptionalGap.Instance,
									  new Word("from"),
									  OptionalGap.Instance,
									  new Alternative(DoubleQuotes, SingleQuotes) { Type = UnitType.Parameter },
									  OptionalGap.Instance,
									  new Word(";"));
		// For example, "import { a, b } from './m';" yields the two Names and the module string as
		// a Parameter, and "import x from 'm';" also matches. The closing semicolon is required,
		// and a name must start with a letter or underscore, so forms such as "import * as x" fall
		// through to the catch-alls. Imports are registered only on Main.
		Main.Sequences.Add(Using);
		#endregion

		#region Namespace Body Block
		// This uses the same gap and quotes as Main, and it receives the same declaration
		// sequences.
		BlockDefinition NamespaceBody = new BlockDefinition(UnitType.NamespaceBody);
		Add(NamespaceBody);

		NamespaceBody.Quotes.Add(DoubleQuotes);
		NamespaceBody.Quotes.Add(SingleQuotes);
		NamespaceBody.Quotes.Add(Tilde);
		NamespaceBody.Sequences.Add(MainGap);

		// export function name(params): type { }
		Sequence NSMethod = new Sequence(UnitType.Method,
										 new OptionalSequence(new Word(UnitType.PublicModifier, "export"), Gap.Instance),
										 new Word("function"),
										 Gap.Instance,
										 Name,
										 OptionalGap.Instance,
										 new Sequence(OptionalGap.Instance,
													  new Word("("),
													  OptionalGap.Instance,
													  new OptionalSequence(new Sequence(UnitType.Parameter,
																						Name,
																						OptionalGap.Instance,
																						new Word(":"),
																						OptionalGap.Instance,
																						UnionTypeExpression,
																						ParameterDefaultValue),
																		   OptionalGap.Instance,
																		   new Repeat(OptionalGap.Instance,
																					  new Word(","),
																					  OptionalGap.Instance,
																					  new Sequence(UnitType.Parameter,
																								   Name,
																								   OptionalGap.Instance,
																								   new Word(":"), OptionalGap.Instance,
																								   UnionTypeExpression,
																								   ParameterDefaultValue),
																					  OptionalGap.Instance)),
													  new Word(")")),
										 OptionalGap.Instance,
										 new OptionalSequence(new Word(":"),
															  OptionalGap.Instance,
															  UnionTypeExpression),
										 new Alternative(new Block(UnitType.MethodBody, "{", "}") { ProcessSequences = true, ProcessQuotes = true },
														 new Word(";")));
		// Every parameter needs a ": type" annotation. The type is a named type with an optional
		// <...> generic block, an optional [...] array block and an optional trailing "?", and "|"
		// may chain several of these. A parameter default is a {...}, [...] or "..." block, or
		// else any text up to the next comma or ")". Example: "export function load(id: string,
		// opts: Options<T> = {}): Promise<void> { }" gives parameters id and opts, with "{}" as
		// the default. A ";" in place of the body also matches.
		NamespaceBody.Sequences.Add(NSMethod);
		Main.Sequences.Add(NSMethod);

		// var name = value;
		Sequence Variable = new Sequence(UnitType.Field,
										 new Word("var"),
										 Gap.Instance,
										 Name,
										 DefaultValue,
										 OptionalGap.Instance,
										 new Word(";") { IsOptional = true });
		// "var x;" matches because the default is optional. A default value is either a quoted
		// string or a run of characters that stops at ; , < ( { or ). Any <...>, (...) or {...} is
		// consumed whole, so in "var x = f(a, b);" the comma inside the parentheses does not end
		// the value.
		NamespaceBody.Sequences.Add(Variable);
		Main.Sequences.Add(Variable);

		// type Name = 'a' | 'b';
		Sequence TypeAlias = new Sequence(UnitType.TypeAlias,
										  new Word("type"),
										  Gap.Instance,
										  Name,
										  OptionalGap.Instance,
										  new Word("="),
										  OptionalGap.Instance,
										  new Alternative(new Block(UnitType.Name, "\'", "\'") { ProcessSequences = true, ProcessQuotes = true },
														  new Block(UnitType.Name, "\"", "\"") { ProcessSequences = true, ProcessQuotes = true },
														  new Repeat(new OneChar(new[] { '_' }) { AllowLetters = true, AllowNumbers = true })) { Type = UnitType.Parameter },
										  OptionalGap.Instance,
										  new Repeat(new Word("|"),
													 OptionalGap.Instance,
													 new Alternative(new Block(UnitType.Name, "\'", "\'") { ProcessSequences = true, ProcessQuotes = true },
																	 new Block(UnitType.Name, "\"", "\"") { ProcessSequences = true, ProcessQuotes = true },
																	 new Repeat(new OneChar(new[] { '_' }) { AllowLetters = true, AllowNumbers = true })) { Type = UnitType.Parameter },
													 OptionalGap.Instance) { IsOptional = true },
										  new Word(";"));
		// Each option is a single- or double-quoted block, or a run of letters, digits and
		// underscores, tagged Parameter. So "type Mode = 'on' | \"off\" | none;" yields three
		// Parameter units. The final semicolon is required.
		NamespaceBody.Sequences.Add(TypeAlias);
		Main.Sequences.Add(TypeAlias);

		// [export] [modifier] [abstract] class|interface Name [extends Type, ...] { }
		Sequence Class = new Sequence(UnitType.Class,
									  new OptionalSequence(new Word(UnitType.PublicModifier, "export"), Gap.Instance),
									  new OptionalSequence(UnknownEnabler),
									  new OptionalSequence(new Word(UnitType.AbstractModifier, "abstract"), Gap.Instance),
									  new Alternative(new Word("class"),
													  new Word(UnitType.InterfaceModifier, "interface")),
									  Gap.Instance,
									  Name,
									  new OptionalSequence(UnitType.Inherit,
														   OptionalGap.Instance,
														   new Word("extends"),
														   OptionalGap.Instance,
														   UnionTypeExpression,
														   new Repeat(OptionalGap.Instance, new Word(","), OptionalGap.Instance, UnionTypeExpression)),
									  OptionalGap.Instance,
									  new Block(UnitType.ClassBody, "{", "}") { ProcessSequences = true, ProcessQuotes = true },
									  new Word(";") { IsOptional = true });
		// The optional prefixes are accepted only in this order: export, access modifier,
		// abstract. The extends clause may list several comma-separated types, as interfaces can,
		// and all of them fall under the Inherit unit. The braces are parsed with the ClassBody
		// sequences.
		NamespaceBody.Sequences.Add(Class);
		Main.Sequences.Add(Class);

		// [export] const Name [: Type] = { ... } or [ ... ]
		Sequence Enum = new Sequence(UnitType.Enum,
									 new OptionalSequence(new Word(UnitType.ExportModifier, "export"), Gap.Instance),
									 new Word("const"),
									 Gap.Instance,
									 Name,
									 new OptionalSequence(OptionalGap.Instance, new Word(":"), OptionalGap.Instance, UnionTypeExpression),
									 OptionalGap.Instance,
									 new Word("="),
									 OptionalGap.Instance,
									 new Alternative(new Block(UnitType.EnumBody, "{", "}") { ProcessSequences = true, ProcessQuotes = true },
													 new Block(UnitType.EnumBody2, "[", "]") { ProcessSequences = true, ProcessQuotes = true }));
		// Only a braced or bracketed initializer matches, so "const n = 5;" is not an Enum. A
		// brace body is parsed as EnumBody and a bracket body as EnumBody2. PrototypeClass also
		// accepts "const Name = { ... }", but Enum is registered before it in both blocks.
		NamespaceBody.Sequences.Add(Enum);
		Main.Sequences.Add(Enum);
		#endregion

		#region EnumBody
		// Each item has a quoted key, a colon and a value. The value follows the same rules as a
		// variable default: "'red': rgb(255, 0, 0)," keeps "(255, 0, 0)" as one block and ends at
		// the outer comma.
		BlockDefinition EnumBody = new BlockDefinition(UnitType.EnumBody);
		Add(EnumBody);
		EnumBody.Quotes.Add(DoubleQuotes);
		EnumBody.Quotes.Add(SingleQuotes);
		EnumBody.Quotes.Add(Tilde);
		EnumBody.Sequences.Add(MainGap);

		// name: value,
		Sequence EnumItem = new Sequence(UnitType.EnumItem,
			OptionalGap.Instance,
			StringValue,
			OptionalGap.Instance,
			new Word(":"),
			OptionalGap.Instance,
			new Alternative(DoubleQuotes, SingleQuotes,
						new Repeat(1, new Alternative(new CharExcept(new[] { ';', ',', '<', '(', '{', ')' }),
					new Block(UnitType._Irrelevant, "<", ">") { ProcessSequences = true, ProcessQuotes = true},
					new Block(UnitType._Irrelevant, "(", ")") { ProcessSequences = true, ProcessQuotes = true},
					new Block(UnitType._Irrelevant, "{", "}") { ProcessSequences = true, ProcessQuotes = true}))) { Type = UnitType.DefaultValue },
			OptionalGap.Instance,
			new Word(",") { IsOptional = true });
		EnumBody.Sequences.Add(EnumItem);
		#endregion

		#region EnumBody2 - array literal items
		// For example, "['a', \"b\"]" yields two EnumItem units. Each element is a quoted string
		// with an optional trailing comma.
		BlockDefinition EnumBody2 = new BlockDefinition(UnitType.EnumBody2);
		Add(EnumBody2);
		EnumBody2.Quotes.Add(DoubleQuotes);
		EnumBody2.Quotes.Add(SingleQuotes);
		EnumBody2.Quotes.Add(Tilde);
		EnumBody2.Sequences.Add(MainGap);

		Sequence EnumItem2 = new Sequence(UnitType.EnumItem,
			OptionalGap.Instance,
			StringValue,
			OptionalGap.Instance,
			new Word(",") { IsOptional = true });
		EnumBody2.Sequences.Add(EnumItem2);
		#endregion

		#region Class Body
		// Nested classes and enum-like consts are allowed inside a class body, alongside the
		// member sequences registered below.
		BlockDefinition ClassBody = new BlockDefinition(UnitType.ClassBody);
		Add(ClassBody);

		ClassBody.Quotes.Add(DoubleQuotes);
		ClassBody.Quotes.Add(SingleQuotes);
		ClassBody.Quotes.Add(Tilde);
		ClassBody.Sequences.Add(MainGap);
		ClassBody.Sequences.Add(Class);
		ClassBody.Sequences.Add(Enum);

		// TS Constructor with typed parameters
		Sequence BodyConstructor = new Sequence(UnitType.Constructor,
			new OptionalSequence(new Word(UnitType.StaticModifier, "static"), Gap.Instance),
			new OptionalSequence(UnknownEnabler),
			new Word("constructor"),
			new Sequence(
				OptionalGap.Instance,
				new Word("("), OptionalGap.Instance,
				new OptionalSequence(
					new Sequence(UnitType.Parameter,
								 new OptionalSequence(UnknownEnabler),
								 Name,
								 new OptionalSequence(UnitType.NullableType, OptionalGap.Instance, new Word("?"), OptionalGap.Instance),
								 OptionalGap.Instance,
								 new Word(":"), OptionalGap.Instance,
								 UnionTypeExpression,
								 ParameterDefaultValue),
					OptionalGap.Instance,
					new Repeat(OptionalGap.Instance, new Word(","), OptionalGap.Instance,
							   new Sequence(UnitType.Parameter,
											new OptionalSequence(UnknownEnabler),
											Name,
											new OptionalSequence(UnitType.NullableType, OptionalGap.Instance, new Word("?"), OptionalGap.Instance),
											OptionalGap.Instance,
											new Word(":"), OptionalGap.Instance,
											UnionTypeExpression,
											ParameterDefaultValue),
							   OptionalGap.Instance)),
				new Word(")")),
			OptionalGap.Instance,
			new Block(UnitType.ConstructorBody, "{", "}") { ProcessSequences = true, ProcessQuotes = true });
		// A parameter may carry an access modifier, which covers parameter properties, and may add
		// "?" after its name. For example, "constructor(private repo: Repo, name?: string = 'x') {
		// }" yields two Parameter units. A body block is required.
		ClassBody.Sequences.Add(BodyConstructor);

		// TS method with TS access modifiers and typed parameters/return
		Sequence BodyMethod = new Sequence(UnitType.Method,
			new AnyOrder(
				new OptionalSequence(new Word(UnitType.AsyncModifier, "async"), Gap.Instance),
				new OptionalSequence(new Word(UnitType.AbstractModifier, "abstract"), Gap.Instance),
				new OptionalSequence(new Word(UnitType.StaticModifier, "static"), Gap.Instance),
				new OptionalSequence(UnknownEnabler)),
			Name,
			new OptionalSequence(UnitType.NullableType, OptionalGap.Instance, new Word("?"), OptionalGap.Instance),
			OptionalGap.Instance,
			new Sequence(OptionalGap.Instance, new Word("("), OptionalGap.Instance,
				new OptionalSequence(
					new Sequence(UnitType.Parameter, Name,
								 new OptionalSequence(UnitType.NullableType, OptionalGap.Instance, new Word("?"), OptionalGap.Instance),
								 OptionalGap.Instance,
								 new Word(":"), OptionalGap.Instance,
								 UnionTypeExpression,
								 ParameterDefaultValue),
					OptionalGap.Instance,
					new Repeat(OptionalGap.Instance, new Word(","), OptionalGap.Instance,
							   new Sequence(UnitType.Parameter, Name,
											new OptionalSequence(UnitType.NullableType, OptionalGap.Instance, new Word("?"), OptionalGap.Instance),
											OptionalGap.Instance,
											new Word(":"), OptionalGap.Instance,
											UnionTypeExpression,
											ParameterDefaultValue),
							   OptionalGap.Instance)),
				new Word(")")),
			OptionalGap.Instance,
			new OptionalSequence(new Word(":"), OptionalGap.Instance,
								 new Alternative(new Sequence(OptionalGap.Instance, new Word("void"), OptionalGap.Instance), UnionTypeExpression),
								 OptionalGap.Instance),
			new Alternative(new Sequence(OptionalGap.Instance, new Word(";")),
							new Block(UnitType.MethodBody, "{", "}") { ProcessSequences = true, ProcessQuotes = true }));
		// The AnyOrder group lets async, abstract, static and an access modifier appear in any
		// order, so "static async" and "async static" both match. The name may end in "?". The
		// return type is either void or a union type. A lone ";", as in an abstract declaration,
		// can stand in for the body. Because every prefix is optional, matching can begin directly
		// at the method name.
		ClassBody.Sequences.Add(BodyMethod);

		// TS Setter method
		Sequence BodySetterMethod = new Sequence(UnitType.SetterMethod,
			new OptionalSequence(UnknownEnabler),
			new OptionalSequence(new Word(UnitType.StaticModifier, "static"), Gap.Instance),
			new Word("set"), Gap.Instance,
			Name,
			OptionalGap.Instance,
			new Sequence(OptionalGap.Instance,
						 new Word("("), OptionalGap.Instance,
						 new OptionalSequence(new Sequence(UnitType.Parameter, Name, OptionalGap.Instance,
															new Word(":"), OptionalGap.Instance,
															UnionTypeExpression,
															OptionalGap.Instance),
											  OptionalGap.Instance,
											  new Repeat(OptionalGap.Instance, new Word(","), OptionalGap.Instance,
														 new Sequence(UnitType.Parameter, Name, OptionalGap.Instance,
																	  new Word(":"), OptionalGap.Instance,
																	  UnionTypeExpression,
																	  OptionalGap.Instance),
														 OptionalGap.Instance)),
						 new Word(")")),
			OptionalGap.Instance,
			new Block(UnitType.MethodBody, "{", "}") { ProcessSequences = true, ProcessQuotes = true });
		// Unlike BodyMethod, the prefixes here have a fixed order: access modifier, then static.
		// Each setter parameter must be typed, and defaults are not accepted. Example: "set
		// value(v: number) { }".
		ClassBody.Sequences.Add(BodySetterMethod);

		// TS Getter method
		Sequence BodyGetterMethod = new Sequence(UnitType.GetterMethod,
			new OptionalSequence(UnknownEnabler),
			new OptionalSequence(new Word(UnitType.StaticModifier, "static"), Gap.Instance),
			new Word("get"), Gap.Instance,
			Name,
			OptionalGap.Instance,
			new Sequence(new Word("("),
						 OptionalGap.Instance,
						 new OptionalSequence(new Sequence(UnitType.Parameter, Name),
											  OptionalGap.Instance,
											  new Repeat(OptionalGap.Instance, new Word(","),
											  OptionalGap.Instance,
											  new Sequence(UnitType.Parameter, Name),
											  OptionalGap.Instance)),
						 new Word(")")),
			new OptionalSequence(OptionalGap.Instance, new Word(":"), OptionalGap.Instance, UnionTypeExpression),
			OptionalGap.Instance,
			new Block(UnitType.MethodBody, "{", "}") { ProcessSequences = true, ProcessQuotes = true });
		// Getter parameters are bare names with no type, and a return type is optional. Example:
		// "get total(): number { }".
		ClassBody.Sequences.Add(BodyGetterMethod);

		// TS Field/property with type annotation
		Sequence BodyField = new Sequence(UnitType.Field,
			new AnyOrder(
				new OptionalSequence(UnknownEnabler),
				new OptionalSequence(new Word(UnitType.ReadOnlyModifier, "readonly"), Gap.Instance),
				new OptionalSequence(new Word(UnitType.StaticModifier, "static"), Gap.Instance)),
			Name,
			new OptionalSequence(UnitType.NullableType, OptionalGap.Instance, new Word("?"), OptionalGap.Instance),
			new OptionalSequence(OptionalGap.Instance, new Word(":"), OptionalGap.Instance, UnionTypeExpression, OptionalGap.Instance,
								 DefaultValue, OptionalGap.Instance),
			new Word(";") { IsOptional = true });
		// A default value is recognised only after a type annotation, as in "private readonly max:
		// number = 10;". All modifiers and the annotation are optional, so a lone identifier also
		// satisfies this sequence. It is registered after the constructor, method, setter and
		// getter sequences.
		ClassBody.Sequences.Add(BodyField);
		#endregion

		#region Prototype Class
		// Name.prototype = { ... } or [const|var] Name = { ... }
		Sequence PrototypeClass = new Sequence(UnitType.Class,
			new Alternative(new Sequence(new Word("const"), Gap.Instance),
							new Sequence(new Word("var"), Gap.Instance)) { IsOptional = true },
			BlockContents,
			new Alternative(new Sequence(new Word("."), new Word("prototype")),
							new Sequence(UnitType.StaticModifier, new Word(""))),
			OptionalGap.Instance,
			new Word("="),
			OptionalGap.Instance,
			new Block(UnitType.ModuleBody, "{", "}") { ProcessSequences = true, ProcessQuotes = true });
		// Examples are "Foo.prototype = { ... }" and "var Api = { ... }". The name is taken with
		// BlockContents so it stops before the dot. The braced body is parsed with the ModuleBody
		// sequences, not with the ClassBody sequences.
		NamespaceBody.Sequences.Add(PrototypeClass);
		Main.Sequences.Add(PrototypeClass);
		#endregion

		#region ModuleBody
		// This block holds the members of an object literal: function-valued keys, nested object
		// literals and plain key-value pairs.
		BlockDefinition ModuleBody = new BlockDefinition(UnitType.ModuleBody);
		Add(ModuleBody);

		ModuleBody.Quotes.Add(DoubleQuotes);
		ModuleBody.Quotes.Add(SingleQuotes);
		ModuleBody.Quotes.Add(Tilde);
		ModuleBody.Sequences.Add(MainGap);

		// The key is a bare Name or a Name in single quotes. After "function" a name is optional,
		// and parameters are untyped names. Example: "'init': function (a, b) { ... }," yields
		// method init with parameters a and b.
		Sequence ModuleMethod = new Sequence(UnitType.Method,
				new Alternative(
					new Sequence(new Word("'"), Name, new Word("'")),
					Name),
				OptionalGap.Instance,
				new Word(":"),
				OptionalGap.Instance,
				new Word("function"),
				OptionalGap.Instance,
				new OptionalSequence(Name),
				OptionalGap.Instance,
				new Sequence(OptionalGap.Instance, new Word("("), OptionalGap.Instance,
					new OptionalSequence(
						new Sequence(UnitType.Parameter, Name),
						OptionalGap.Instance,
						new Repeat(OptionalGap.Instance, new Word(","), OptionalGap.Instance,
						new Sequence(UnitType.Parameter, Name),
						OptionalGap.Instance)),
					new Word(")")),
				OptionalGap.Instance,
				new Alternative(new Block(UnitType.MethodBody, "{", "}") { ProcessSequences = true, ProcessQuotes = true }),
				OptionalGap.Instance,
				new Word(",") { IsOptional = true });

		ModuleBody.Sequences.Add(ModuleMethod);

		// Nested object literal in module
		Sequence ModuleClass = new Sequence(UnitType.Class,
				Name,
				OptionalGap.Instance,
				new Word(UnitType.StaticModifier, ":"),
				OptionalGap.Instance,
				new Block(UnitType.ModuleBody, "{", "}") { ProcessSequences = true, ProcessQuotes = true },
				OptionalGap.Instance,
				new Word(",") { IsOptional = true });
		// A nested object literal becomes a Class whose ":" is tagged StaticModifier. Its braces
		// are again parsed as ModuleBody, so literals can nest to any depth.
		ModuleBody.Sequences.Add(ModuleClass);

		// name: value,
		Sequence ModuleConstant = new Sequence(UnitType.Constant,
				Name,
				OptionalGap.Instance,
				new Word(":"),
				OptionalGap.Instance,
				new Repeat(new CharExcept(new[] { ',' })),
				new Word(","));
		// The value is everything up to the next comma, and that comma is required. So "retries:
		// 3," matches, but a last member with no trailing comma does not.
		ModuleBody.Sequences.Add(ModuleConstant);
		#endregion

		#region All-purpose items

		// Block comment
		Sequence CommentInBlock = new Sequence(UnitType.Comment, new Block(UnitType.Comment, "/*", "*/", false, true));
		// Block comments are registered as sequences in Main, ClassBody and NamespaceBody only.
		Main.Sequences.Add(CommentInBlock);
		ClassBody.Sequences.Add(CommentInBlock);
		NamespaceBody.Sequences.Add(CommentInBlock);

		// Line comment
		Sequence CommentInLine = new Sequence(UnitType.Comment, new Block(UnitType.Comment, "//", "\n", false, true));
		Main.Sequences.Add(CommentInLine);
		ClassBody.Sequences.Add(CommentInLine);
		NamespaceBody.Sequences.Add(CommentInLine);

		// Catch-all for unrecognized syntax
		Sequence Unknown = new Sequence(UnitType.Unsupported,
										new Repeat(new CharExcept(new[] { ';', '\n', '\r', '{' })),
										new OneChar(new[] { ';' }) { IsOptional = true });
		// This matches any run of characters up to ;, a line break or {, plus an optional ";". It
		// stops before { so that Irrelevant can take the block. For example, "if (x) { ... }"
		// becomes an Unsupported run "if (x) " followed by an Unsupported brace block. Because it
		// accepts almost anything, new sequences should be registered before it.
		Main.Sequences.Add(Unknown);
		NamespaceBody.Sequences.Add(Unknown);
		ClassBody.Sequences.Add(Unknown);
		EnumBody.Sequences.Add(Unknown);

		// Catch-all for blocks not matched above
		Sequence Irrelevant = new Sequence(UnitType.Unsupported, new Block(UnitType._Irrelevant, "{", "}") { ProcessSequences = true, ProcessQuotes = true });
		// Any brace block that no earlier sequence claimed is consumed whole, including nested
		// blocks and quotes, so the parse can continue after its closing brace.
		Main.Sequences.Add(Irrelevant);
		NamespaceBody.Sequences.Add(Irrelevant);
		ClassBody.Sequences.Add(Irrelevant);
		EnumBody.Sequences.Add(Irrelevant);
		#endregion
	}
}
