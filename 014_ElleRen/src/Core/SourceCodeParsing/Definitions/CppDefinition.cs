/*
 * Builds the C++ grammar that the enhanced parser runs, made entirely of definition units composed
 * in the constructor. Reusable pieces come first: identifier, type and default-value patterns.
 * They are then assembled into declaration sequences for namespaces, classes, enums, constructors,
 * methods, fields and properties. Each sequence is added to the BlockDefinitions where it may
 * appear: top level (Main), namespace body, class body, enum body and comment. A Block tagged with
 * a UnitType such as ClassBody shares that type with a BlockDefinition registered here, which
 * links a braced region to its own rule list. Catch-all sequences are added last to each list.
 */
using ElleRen.Core.SourceCodeParsing.EnhancedParser;
using ElleRen.Core.SourceCodeParsing.EnhancedParser.DefinitionUnits;

namespace ElleRen.Core.SourceCodeParsing.Definitions
{
	public class CppDefinition : SourceCodeLanguageDefinition
	{
		/// <summary>
		/// Both quote forms take a backslash escape. The same two Quote instances go to the comment
		/// definition and to every block definition except the doc-comment one, so all of them
		/// treat string and char literals alike.
		/// </summary>
		public CppDefinition()
			: base("Cpp", false)
		{
			Quote standardQuote = new Quote("\"", "\"", "\\", 1);
			Quote charQuote = new Quote("\'", "\'", "\\", 1);

			this.CommentDefinition.AddOneLineCommentStart("//", CommentType.Standard, false);
			this.CommentDefinition.AddBoundedCommentStart("/*", CommentType.Standard, false);
			this.CommentDefinition.AddBoundedCommentEnd("*/", CommentType.Standard, false);
			this.CommentDefinition.Quotes.Add(standardQuote);
			this.CommentDefinition.Quotes.Add(charQuote);

			new Sequence(UnitType.BeginRegion, new OneChar('#'), OptionalGap.Instance, new Word("region"), new Repeat(new CharExcept('\r', '\n')));
			new Sequence(UnitType.EndRegion, new OneChar('#'), OptionalGap.Instance, new Word("endregion"), new Repeat(new CharExcept('\r', '\n')));

			// Takes a '#' and the rest of its line up to CR or LF as one Directive, e.g. the whole
			// of "#include <vector>".
			Sequence directiveLine = new Sequence(UnitType.Directive, new OneChar('#'), new Repeat(new CharExcept('\r', '\n')));

			// An attribute-style bracketed block, e.g. "[Serializable]", kept whole as
			// AnnotationBody.
			Sequence annotation = new Sequence(UnitType.Annotation,
				new Block(UnitType.AnnotationBody, "[", "]", true, true));

			// Optional run of '&' or '*' with a gap, then a Name that starts with a letter or
			// underscore and continues with letters, digits, '_', '.' or "::". For "*std::string"
			// the Name part is "std::string".
			Sequence identifierName = new Sequence(
				new OptionalSequence(
					new Repeat(1, new OneChar('&', '*')),
					OptionalGap.Instance),
				new Sequence(UnitType.Name,
					new OneChar('_'){AllowLetters = true},
					new Repeat(
						new Alternative(
							new Word("::"),
							new OneChar('_', '.') { AllowLetters = true, AllowNumbers = true })
					) { IsOptional = true }
				)
			);
			// Same start as identifierName but with no pointer prefix and no "::", so it stops
			// just before a scope operator. That lets "Foo::Bar" split into a ClassName "Foo" and
			// a following name "Bar".
			Sequence simpleIdentifierName = new Sequence(
				new Sequence(UnitType.Name,
					new OneChar('_'){AllowLetters = true},
					new Repeat(
						new Alternative(
							new OneChar('_', '.') { AllowLetters = true, AllowNumbers = true })
					) { IsOptional = true }
				)
			);

			// Like identifierName, but the name is followed by a "<...>" block tagged
			// GenericTypePart. It is used for the entries in a class's generic parameter list.
			Sequence typeExtra = new Sequence(
				new OptionalSequence(
					new Repeat(1, new OneChar('&', '*')),
					OptionalGap.Instance),
				new Sequence(UnitType.Name,
					new OneChar('_') { AllowLetters = true },
					new Repeat(
						new Alternative(
							new Word("::"),
							new OneChar('_', '.') { AllowLetters = true, AllowNumbers = true })
					) { IsOptional = true },
					new Block(UnitType.GenericTypePart, "<", ">", true, true)
				)
			);


			// Matches both "using namespace std;" and "using Foo::Bar;", because the namespace
			// keyword is an optional sequence.
			Sequence usingDirective = new Sequence(UnitType.Using, new Word("using"), Gap.Instance, new OptionalSequence(new Word("namespace"), Gap.Instance), identifierName, OptionalGap.Instance, new Word(";"));
			// The namespace name goes through identifierName, so a nested form such as "namespace
			// a::b { }" is one Namespace with the name "a::b".
			Sequence namespaceMember = new Sequence(UnitType.Namespace,
				new Word("namespace"), Gap.Instance, identifierName, OptionalGap.Instance, new Block(UnitType.NamespaceBody, "{", "}", true, true)
			);

			// Starts empty and gets its units appended one at a time. The object has to exist
			// first so the generic-argument part below can refer to variableModifiers itself.
			Sequence variableModifiers = new Sequence(UnitType.Type);
			// A leading "const", as in "const int".
			variableModifiers.Units.Add(new OptionalSequence(new Word("const"){Type = UnitType.ConstantModifier}, Gap.Instance) { Type = UnitType.Name });
			// The fixed keyword forms are listed before the plain identifierName fallback, and
			// "long long int" comes ahead of the shorter integer forms. The keyword branches end
			// with Gap.Instance rather than OptionalGap.Instance.
			variableModifiers.Units.Add(new Alternative(
				new Sequence(
					new Alternative(
						new Sequence(new Word("signed"), Gap.Instance),
						new Sequence(new Word("unsigned"), Gap.Instance)) { IsOptional = true },
					OptionalGap.Instance,
					new Word("long"), Gap.Instance,
					new Word("long"), Gap.Instance,
					new Word("int"), Gap.Instance
				),
				new Sequence(
					new Alternative(
						new Sequence(new Word("signed"), Gap.Instance),
						new Sequence(new Word("unsigned"), Gap.Instance)) { IsOptional = true },
					OptionalGap.Instance,
					new Alternative(
						new Sequence(new Word("short"), Gap.Instance),
						new Sequence(new Word("long"), Gap.Instance)
					) { IsOptional = true },
					OptionalGap.Instance,
					new Alternative(
						new Word("int"),
						new Word("long")
					),
					Gap.Instance
				),
				new Sequence(
					new Alternative(
						new Word("signed"),
						new Word("unsigned")), Gap.Instance,
					new Alternative(
						new Word("char"),
						new Word("short")), Gap.Instance
				),
				new Sequence(
					new Word("long"),
					Gap.Instance,
					new Word("double"),
					Gap.Instance),
				identifierName) { Type = UnitType.Name });
			// Recursive: each generic argument is itself a full variableModifiers, so "map<string,
			// vector<int>>" nests one GenericParameters inside another.
			variableModifiers.Units.Add(new OptionalSequence(UnitType.GenericParameters,
															new Word("<"),
															OptionalGap.Instance,
															variableModifiers,
																new Repeat(OptionalGap.Instance, new Word(","), OptionalGap.Instance, variableModifiers),
															OptionalGap.Instance,
															new Word(">")));
			variableModifiers.Units.Add(OptionalGap.Instance);
			// "const" may appear both before and after the pointer run, so "char const * const" is
			// covered.
			variableModifiers.Units.Add(new Word("const") { IsOptional = true, Type = UnitType.ConstantModifier });
			variableModifiers.Units.Add(OptionalGap.Instance);
			// A run of '*', '&' or '^' of any length, kept as a Name unit, e.g. "**" or "&".
			variableModifiers.Units.Add(new OptionalSequence(UnitType.Name, new Repeat(new Alternative(new Word("*"), new Word("&"), new Word("^")))));
			variableModifiers.Units.Add(OptionalGap.Instance);
			variableModifiers.Units.Add(new Word("const") { IsOptional = true, Type = UnitType.ConstantModifier });
			variableModifiers.Units.Add(OptionalGap.Instance);
			variableModifiers.Units.Add(new Word("volatile") { IsOptional = true });
			variableModifiers.Units.Add(OptionalGap.Instance);
			// An array suffix in brackets, followed by an optional '?' (NullableType) and an
			// optional second '&' tagged Unsupported.
			variableModifiers.Units.Add(new OptionalSequence(new Block(UnitType.ArrayType, "[", "]", true, true)));
			variableModifiers.Units.Add(OptionalGap.Instance);
			variableModifiers.Units.Add(new Word(UnitType.NullableType, "?") { IsOptional = true });
			variableModifiers.Units.Add( new Word(UnitType.Unsupported, "&") { IsOptional = true } );
			variableModifiers.Units.Add(OptionalGap.Instance);


			// After '=', a quoted literal or a run of characters that stops at ';', ',', '<', '(',
			// '{' or ')'. Balanced <>, () and {} blocks are taken whole. For "= f(a, b)" the comma
			// inside the parentheses is part of the block, so it does not end the value.
			Sequence defaultValue = new Sequence( OptionalGap.Instance, new Word("="), OptionalGap.Instance, new Alternative(
				new Quote("\"", "\"", "\\", 1),
				new Quote("\'","\'", "\\", 1),
				new Repeat(1, new Alternative(
					new CharExcept(';',',','<','(','{',')'),
					new Block(UnitType._Irrelevant,  "<",">",true,true),
					new Block(UnitType._Irrelevant,  "(",")",true,true),
					new Block(UnitType._Irrelevant,  "{","}",true,true)
					)
				)
			){ Type = UnitType.DefaultValue});
			// Brace initializer such as "{ 5 }". Its value also stops at '}', so the closing brace
			// is left for the Word("}") that follows.
			Sequence simpleDefaultValue = new Sequence( OptionalGap.Instance, new Word("{"), OptionalGap.Instance, new Alternative(
				new Quote("\"", "\"", "\\", 1),
				new Quote("\'", "\'", "\\", 1),
				new Repeat(1, new Alternative(
					new CharExcept(';',',','<','(','{',')','}'),
					new Block(UnitType._Irrelevant , "<",">",true,true),
					new Block(UnitType._Irrelevant, "(",")",true,true),
					new Block(UnitType._Irrelevant, "{","}",true,true)
				)
				)
			){ Type = UnitType.DefaultValue}, OptionalGap.Instance, new Word("}"), OptionalGap.Instance);

			// Either form or neither, so a declarator without an initializer still matches.
			OptionalAlternative defaultValueAssignment = new OptionalAlternative(defaultValue, simpleDefaultValue);

			// Rule parsing
			BlockDefinition orderRule = new BlockDefinition(UnitType.Main);
			// The Main block holds the top-level rules. The one whiteSpace sequence instance is
			// shared by every block definition below.
			Add(orderRule);
			orderRule.Quotes.Add(standardQuote);
			orderRule.Quotes.Add(charQuote);
			Sequence whiteSpace = new Sequence(Gap.Instance);
			orderRule.Sequences.Add(whiteSpace);
			orderRule.Sequences.Add(directiveLine);
			orderRule.Sequences.Add(annotation);
			orderRule.Sequences.Add(usingDirective);
			orderRule.Sequences.Add(namespaceMember);

			// The namespace body takes the same first five rules as Main, so namespaces nest to
			// any depth.
			BlockDefinition namespaceBody = new BlockDefinition(UnitType.NamespaceBody);
			Add(namespaceBody);
			namespaceBody.Quotes.Add(standardQuote);
			namespaceBody.Quotes.Add(charQuote);
			namespaceBody.Sequences.Add(whiteSpace);
			namespaceBody.Sequences.Add(directiveLine);
			namespaceBody.Sequences.Add(annotation);
			namespaceBody.Sequences.Add(usingDirective);
			namespaceBody.Sequences.Add(namespaceMember);

			// Used only as the optional leading access keyword of an enum declaration.
			Alternative privateModifier = new Alternative(
				new Word(UnitType.PublicModifier, "public"),
				new Word(UnitType.ProtectedModifier, "protected"),
				new Word(UnitType.PackageModifier, "internal"),
				new Word(UnitType.PrivateModifier, "private"),
				new Sequence(UnitType.PackageProtectedModifier, new Word("internal"), Gap.Instance, new Word("protected"))
			);

			// Forward declarations such as "class Foo;" or "struct Bar;". They are tagged
			// _Irrelevant and registered only at namespace and top level.
			Sequence namespaceAlias = new Sequence(UnitType._Irrelevant,
				new Alternative(
					new Word("class"),
					new Word("struct")
				),
				Gap.Instance, 
				identifierName,
				OptionalGap.Instance,
				new Word(";")
			);
			namespaceBody.Sequences.Add(namespaceAlias);
			orderRule.Sequences.Add(namespaceAlias);

			// Optional base-class prefix: an optional "virtual " then a required access keyword,
			// e.g. "virtual public Base" or "public Base". Plain "Base" matches with this part
			// skipped.
			OptionalSequence staticAccessor = new OptionalSequence(new OptionalSequence(new Word(UnitType.VirtualModifier, "virtual"), Gap.Instance), new Alternative(new Word(UnitType.PublicModifier, "public"), new Word(UnitType.ProtectedModifier, "protected"), new Word(UnitType.PrivateModifier, "private")), Gap.Instance);

			// Covers "template<...>", "__gc", "ref", "interface class", an optional "final",
			// generic parameters and a base list with one or more entries. Names placed after the
			// closing brace, e.g. "struct S { } a, b;", are tagged Unsupported, and the trailing
			// ';' is required.
			Sequence classDeclaration = new Sequence(UnitType.ClassDeclaration,
				new OptionalSequence(new Word(UnitType.PublicModifier, "public"), Gap.Instance),
				new OptionalSequence(new Word("template"), OptionalGap.Instance, new Block(UnitType._Irrelevant, "<", ">", true, true), OptionalGap.Instance),
				new OptionalSequence(new Word("__gc"), OptionalGap.Instance),
				new OptionalSequence(new Word("ref"), OptionalGap.Instance),
				new Alternative(new Sequence(new Word("interface"){Type=UnitType.InterfaceModifier}, Gap.Instance, new Word("class")), new Word("class"), new Word("struct"){Type=UnitType.StructModifier}), Gap.Instance,
				identifierName, new OptionalSequence(Gap.Instance, new Word(UnitType.SealedModifier, "final"), OptionalGap.Instance), 
				new OptionalSequence(UnitType.GenericParameters, OptionalGap.Instance, new Word("<"), OptionalGap.Instance, typeExtra, new Repeat(OptionalGap.Instance, new Word(","), OptionalGap.Instance, typeExtra), OptionalGap.Instance, new Word(">")),
				new OptionalSequence(UnitType.Inherit, OptionalGap.Instance, new Word(":"), OptionalGap.Instance, staticAccessor, new Sequence(UnitType.Type, identifierName), new Repeat(OptionalGap.Instance, new Word(","), OptionalGap.Instance, staticAccessor, new Sequence(UnitType.Type, identifierName))),
				OptionalGap.Instance, new Block(UnitType.ClassBody, "{", "}", true, true), OptionalGap.Instance, new OptionalSequence(UnitType.Unsupported, identifierName), new Repeat(OptionalGap.Instance, new Word(","), OptionalGap.Instance, new OptionalSequence(UnitType.Unsupported, identifierName)), OptionalGap.Instance, new Word(";")
			);
			namespaceBody.Sequences.Add(classDeclaration);
			orderRule.Sequences.Add(classDeclaration);

			// Like classDeclaration but takes two names in a row, e.g. "class EXPORT_MACRO
			// Widget". The first is tagged ExportedClassName and the second is the class name.
			// This form uses "sealed" where the plain form uses "final".
			Sequence exportedClassDeclaration = new Sequence(UnitType.ClassDeclaration,
				new OptionalSequence(new Word(UnitType.PublicModifier, "public"), Gap.Instance),
				new OptionalSequence(new Word("template"), OptionalGap.Instance, new Block(UnitType._Irrelevant, "<", ">", true, true), OptionalGap.Instance),
				new OptionalSequence(new Word("__gc"), OptionalGap.Instance),
				new OptionalSequence(new Word("ref"), OptionalGap.Instance),
				new Alternative(new Sequence(new Word("interface"){Type=UnitType.InterfaceModifier}, Gap.Instance, new Word("class")), new Word("class"), new Word("struct"){Type=UnitType.StructModifier}), Gap.Instance,
				new Sequence(UnitType.ExportedClassName, identifierName), Gap.Instance,
				identifierName, new OptionalSequence(Gap.Instance, new Word(UnitType.SealedModifier, "sealed"), OptionalGap.Instance),
				new OptionalSequence(UnitType.GenericParameters, OptionalGap.Instance, new Word("<"), OptionalGap.Instance, typeExtra, new Repeat(OptionalGap.Instance, new Word(","), OptionalGap.Instance, typeExtra), OptionalGap.Instance, new Word(">")),
				new OptionalSequence(UnitType.Inherit, OptionalGap.Instance, new Word(":"), OptionalGap.Instance, staticAccessor, new Sequence(UnitType.Type, identifierName), new Repeat(OptionalGap.Instance, new Word(","), OptionalGap.Instance, staticAccessor, new Sequence(UnitType.Type, identifierName))),
				OptionalGap.Instance, new Block(UnitType.ClassBody, "{", "}", true, true), OptionalGap.Instance, new OptionalSequence(UnitType.Unsupported, identifierName), new Repeat(OptionalGap.Instance, new Word(","), OptionalGap.Instance, new OptionalSequence(UnitType.Unsupported, identifierName)), OptionalGap.Instance, new Word(";")
			);
			namespaceBody.Sequences.Add(exportedClassDeclaration);
			orderRule.Sequences.Add(exportedClassDeclaration);

			// "typedef struct Tag { ... } Alias;". Both the tag and at least one name after the
			// body are required, and further names after commas are Unsupported.
			Sequence typedefDeclaration = new Sequence(UnitType.ClassDeclaration,
				new OptionalSequence(new Word("typedef"), Gap.Instance),
				new Alternative(new Word("struct") { Type = UnitType.StructModifier }), Gap.Instance, identifierName, OptionalGap.Instance, new Block(UnitType.ClassBody, "{", "}", true, true), OptionalGap.Instance,
				identifierName, new Repeat(OptionalGap.Instance, new Word(","), OptionalGap.Instance, new OptionalSequence(UnitType.Unsupported, identifierName)), OptionalGap.Instance, new Word(";")
			);
			namespaceBody.Sequences.Add(typedefDeclaration);
			orderRule.Sequences.Add(typedefDeclaration);

			// Covers "enum class Color : int { Red, Green };". The name, the class/struct keyword,
			// the underlying type list and the trailing ';' are all optional. The underlying type
			// reuses variableModifiers.
			Sequence enumDeclaration = new Sequence(UnitType.Enum,
				new OptionalSequence(privateModifier, Gap.Instance),
				new Word("enum"), Gap.Instance,
				new OptionalSequence(new Alternative(new Word("class"), new Word("struct")), Gap.Instance),
				new OptionalSequence(identifierName), OptionalGap.Instance,
				new OptionalSequence(UnitType.Inherit, OptionalGap.Instance, new Word(":"), OptionalGap.Instance, variableModifiers, new Repeat(OptionalGap.Instance, new Word(","), OptionalGap.Instance, variableModifiers)),
				new Block(UnitType.EnumBody, "{", "}", true, true), new Word(";") { IsOptional = true }
			);
			namespaceBody.Sequences.Add(enumDeclaration);
			orderRule.Sequences.Add(enumDeclaration);

			// Enum members are parsed by their own rule list rather than the class-body list.
			BlockDefinition enumBody = new BlockDefinition(UnitType.EnumBody);
			Add(enumBody);
			enumBody.Quotes.Add(standardQuote);
			enumBody.Quotes.Add(charQuote);
			enumBody.Sequences.Add(directiveLine);
			enumBody.Sequences.Add(annotation);
			enumBody.Sequences.Add(whiteSpace);

			// Each item is a name, an optional initializer and an optional comma. In "Red = 1,
			// Green" the value "1" ends at the comma, then "Green" is a second EnumItem.
			Sequence enumItem = new Sequence(UnitType.EnumItem, identifierName, defaultValueAssignment, OptionalGap.Instance, new Word(",") { IsOptional = true });
			enumBody.Sequences.Add(enumItem);

			// Class bodies accept nested classes and enums, but not namespaces or using
			// directives.
			BlockDefinition classBody = new BlockDefinition(UnitType.ClassBody);
			Add(classBody);
			classBody.Quotes.Add(standardQuote);
			classBody.Quotes.Add(charQuote);
			classBody.Sequences.Add(directiveLine);
			classBody.Sequences.Add(annotation);
			classBody.Sequences.Add(whiteSpace);
			classBody.Sequences.Add(classDeclaration);
			classBody.Sequences.Add(enumDeclaration);

			// Zero or more comma-separated Parameter units inside parentheses. Each is a type, an
			// optional name, an optional array suffix and an optional default. "(const char* s,
			// int n = 0)" gives two Parameters, the second with DefaultValue "0".
			Sequence parameters = new Sequence(
				new Word("("),
				OptionalGap.Instance,
				new OptionalSequence(
					new Sequence(UnitType.Parameter, variableModifiers, new OptionalSequence(identifierName), new OptionalSequence(OptionalGap.Instance, new Block(UnitType.ArrayType, "[", "]", true, true)), defaultValueAssignment),
					OptionalGap.Instance,
						new Repeat(OptionalGap.Instance, new Word(","), OptionalGap.Instance, new Sequence(UnitType.Parameter, variableModifiers, new OptionalSequence(identifierName), new OptionalSequence(OptionalGap.Instance, new Block(UnitType.ArrayType, "[", "]", true, true)), defaultValueAssignment),
					OptionalGap.Instance)
				),
				new Word(")")
			);

			// An unnamed struct inside a class, "struct { int x; } pos;". The name after the body
			// is required, and it is registered only in the class body.
			Sequence nestedStructDeclaration = new Sequence(UnitType.ClassDeclaration,
				new OptionalSequence(new Word("typedef"), Gap.Instance),
				new Alternative(new Word("struct") { Type = UnitType.StructModifier }), OptionalGap.Instance, new Block(UnitType.ClassBody, "{", "}", true, true), OptionalGap.Instance,
				identifierName, new Repeat(OptionalGap.Instance, new Word(","), OptionalGap.Instance, new OptionalSequence(UnitType.Unsupported, identifierName)), OptionalGap.Instance, new Word(";")
			);
			classBody.Sequences.Add(nestedStructDeclaration);

			// Has no return type, which separates it from methodDefinition. It takes an optional
			// "Class::" prefix and '~', parameters, and a member initializer list such as ": a(1),
			// b(2)". It ends in a body, a ';', or "= 0", "= delete", "= default" followed by ';'.
			// "Foo::Foo() : x(0) {}" splits into ClassName "Foo" and name "Foo".
			Sequence constructor = new Sequence(UnitType.Constructor,
				new AnyOrder(
					new OptionalSequence(new Word(UnitType.Unsupported, "friend"), Gap.Instance),
					new OptionalSequence(new Word(UnitType.VirtualModifier, "virtual"), Gap.Instance),
					new OptionalSequence(new Word(UnitType.StaticModifier, "static"), Gap.Instance),
					new OptionalSequence(new Word(UnitType.Unsupported, "explicit"), Gap.Instance)
				),
				new OptionalSequence(UnitType.ClassName, simpleIdentifierName, new Word("::")),
				new Word(UnitType.DestructorModifier, "~") { IsOptional = true },
				identifierName,
				new Sequence(OptionalGap.Instance, parameters),
				new OptionalSequence(
					OptionalGap.Instance, new Word(":"), OptionalGap.Instance, identifierName, OptionalGap.Instance, new Block(UnitType._Irrelevant, "(", ")", true, true),
					new Repeat(OptionalGap.Instance, new Word(","), OptionalGap.Instance, identifierName, OptionalGap.Instance, new Block(UnitType._Irrelevant, "(", ")", true, true)) { IsOptional = true }
				),
				OptionalGap.Instance,
				new Alternative(
					new Sequence(new Block(UnitType.ConstructorBody, "{", "}", true, true), OptionalGap.Instance, new Word(";") { IsOptional = true }),
					new Word(";"),
					new Sequence(new Word("="), OptionalGap.Instance, new Alternative(new Word("0") { Type = UnitType.AbstractModifier }, new Word("delete"), new Word("default")), OptionalGap.Instance, new Word(";"))
				)
			);
			// Registered at all three levels, so out-of-class definitions like "Foo::~Foo() {}"
			// are recognised outside the class body too. It is added before methodDefinition in
			// every list.
			classBody.Sequences.Add(constructor);
			namespaceBody.Sequences.Add(constructor);
			orderRule.Sequences.Add(constructor);

			// Access labels such as "public:" are separate rules from the access keywords inside
			// declarations. The colon tells the two apart.
			Sequence accessModifierPublic = new Sequence(UnitType.SetPublicAccess, new Word("public"), OptionalGap.Instance, new Word(":"));
			classBody.Sequences.Add(accessModifierPublic);
			

			Sequence accessModifierProtected = new Sequence(UnitType.SetProtectedAccess, new Word("protected"), OptionalGap.Instance, new Word(":"));
			classBody.Sequences.Add(accessModifierProtected);

			Sequence accessModifierPrivate = new Sequence(UnitType.SetPrivateAccess, new Word("private"), OptionalGap.Instance, new Word(":"));
			classBody.Sequences.Add(accessModifierPrivate);

			// Modifiers in any order, a return type (void or variableModifiers), an optional
			// "__fastcall", then one of three name forms: an operator, a "~Name" destructor, or an
			// optional "Class::" prefix and name. An optional template block and the parameters
			// follow, then trailing const/final. It ends in a body, ';', "= 0" (AbstractModifier),
			// or "= default"/"= delete" (Unsupported).
			Sequence methodDefinition = new Sequence(UnitType.Method,
				new AnyOrder(
					new OptionalSequence(new Word(UnitType.InlineModifier, "inline"), Gap.Instance),
					new OptionalSequence(new Word(UnitType.VirtualModifier, "virtual"), Gap.Instance),
					new OptionalSequence(new Word(UnitType.StaticModifier, "static"), Gap.Instance),
					new OptionalSequence(new Word(UnitType.StaticModifier, "const"), Gap.Instance),
					new OptionalSequence(new Word(UnitType.Unsupported, "friend"), Gap.Instance),
					new OptionalSequence(new Word(UnitType.Unsupported, "__property"), Gap.Instance)
				),
				new Alternative(
					new Sequence(new Word("void"), Gap.Instance), variableModifiers
				),
				new OptionalSequence(new Word("__fastcall"), Gap.Instance),
				new Alternative(
					new Sequence(
						UnitType.Operator,
						new Word("operator"),
						OptionalGap.Instance,
						new Alternative(
							new Word("delete[]"),
							new Word("new[]"),
							new Word("delete"),
							new Word("new"),
							new Word("->*"),
							new Word(">>="),
							new Word("<<="),
							new Word(">>"),
							new Word("<<"),
							new Word("&&"),
							new Word("||"),
							new Word("&="),
							new Word("+="),
							new Word("-="),
							new Word("*="),
							new Word("/="),
							new Word("%="),
							new Word("^="),
							new Word("|="),
							new Word("!="),
							new Word("=="),
							new Word("++"),
							new Word("--"),
							new Word("<="),
							new Word(">="),
							new Word("[]"),
							new Word("()"),
							new Word("\"\""),
							new Word("+"),
							new Word("-"),
							new Word("="),
							new Word("*"),
							new Word("/"),
							new Word("%"),
							new Word(">"),
							new Word("<"),
							new Word("!"),
							new Word("|"),
							new Word(","),
							new Word("&"),
							new Word("^"),
							new Word("~"),
							new Word("*")
						) { Type = UnitType.Name }
					),
					new Sequence(UnitType.Destructor,
						new Word("~"), OptionalGap.Instance,
						new OptionalSequence(UnitType.ClassName, simpleIdentifierName, new Word("::")),
						identifierName
					),
					new Sequence(
						new OptionalSequence(UnitType.ClassName, simpleIdentifierName, new Word("::")),
						identifierName
					)
				),
				OptionalGap.Instance,
				new Block(UnitType.GenericParameter, "<", ">", true, true) { IsOptional = true },
				new Sequence(OptionalGap.Instance, parameters),
				new AnyOrder(OptionalGap.Instance, new Word("const") { IsOptional = true }, OptionalGap.Instance, new Word(UnitType.FinalParameter, "final") { IsOptional = true }),
				OptionalGap.Instance,
				new Alternative(
					new Sequence(new Block(UnitType.MethodBody, "{", "}", true, true), new Word(";") { IsOptional = true }),
					new Word(";"),
					new Sequence(UnitType.AbstractModifier, new Word("="), OptionalGap.Instance, new Word("0"), OptionalGap.Instance, new Word(";")),
					new Sequence(UnitType.Unsupported, new Word("="), OptionalGap.Instance, new Word("default"), OptionalGap.Instance, new Word(";")),
					new Sequence(UnitType.Unsupported, new Word("="), OptionalGap.Instance, new Word("delete"), OptionalGap.Instance, new Word(";"))
				)
			);
			classBody.Sequences.Add(methodDefinition);
			namespaceBody.Sequences.Add(methodDefinition);
			orderRule.Sequences.Add(methodDefinition);


			// After the first declarator, further ", name = value" pieces become nested Field
			// units. "static int a = 1, b;" yields Field a with DefaultValue "1" and a nested
			// Field b. It is registered only in the class body.
			Sequence fieldDefinition = new Sequence(UnitType.Field, new AnyOrder(
					new OptionalSequence(new Word(UnitType.ReadOnlyModifier, "readonly"), Gap.Instance),
					new OptionalSequence(new Word(UnitType.StaticModifier, "static"), Gap.Instance),
					new OptionalSequence(new Word(UnitType.ConstantModifier, "const"), Gap.Instance)
				),
				variableModifiers, identifierName, defaultValueAssignment,
				new OptionalSequence(UnitType.ArrayType, new Repeat(OptionalGap.Instance, new Block(UnitType._Irrelevant, "[", "]", true, true))),
				new Repeat(OptionalGap.Instance, new Word(","), OptionalGap.Instance, new Sequence(UnitType.Field, identifierName, defaultValueAssignment)), OptionalGap.Instance,
				new Word(";")
			);
			classBody.Sequences.Add(fieldDefinition);
			
			// A "__property" declaration with a braced PropertyBody after '=', e.g. "__property
			// int Count = { read = GetCount };".
			Sequence propertyDefinition = new Sequence(UnitType.Property,
				new Word("__property"), Gap.Instance,
				variableModifiers, identifierName,
				new OptionalSequence(UnitType.ArrayType, new Repeat(OptionalGap.Instance, new Block(UnitType._Irrelevant, "[", "]", true, true))),
				OptionalGap.Instance,
				new Word("="),
				OptionalGap.Instance,
				new Block(UnitType.PropertyBody, "{", "}", true, true),
				new Word(";")
			);
			classBody.Sequences.Add(propertyDefinition);

			// The short form "property int X;", which has no body.
			Sequence simplePropertyDefinition = new Sequence(UnitType.Property,
				new Word("property"), Gap.Instance,
				variableModifiers, identifierName, new Word(";")
			);
			classBody.Sequences.Add(simplePropertyDefinition);

			// Block comments appear as Comment units in the top-level, class and namespace lists.
			// The enum body does not get them.
			Sequence comment = new Sequence(UnitType.Comment, new Block(UnitType.Comment, "/*", "*/", false, true));
			orderRule.Sequences.Add(comment);
			classBody.Sequences.Add(comment);
			namespaceBody.Sequences.Add(comment);

			// The rule list for the inside of Comment blocks, read line by line. Each line may
			// start with '*'.
			BlockDefinition docComment = new BlockDefinition(UnitType.Comment);
			Add(docComment);
			// A "@param name text" or "\param name text" line gives the parameter name, plus the
			// rest of the line as a nested named-content unit.
			docComment.Sequences.Add( new Sequence( UnitType.DocumentationCommentNamedContent,
					OptionalGap.Instance,
					new OneChar('*') { IsOptional = true },
					OptionalGap.Instance,
					new Alternative(
						new OneChar('@'),
						new OneChar('\\')
					),
					new Word("param"),
					Gap.Instance,
					identifierName,
					Gap.Instance,
						new Sequence(UnitType.DocumentationCommentNamedContent, 
						new Repeat(new CharExcept('\n','\r')),
						new LineEnd() { IsOptional = true }
					)
		) );
			// Any other comment line, with an optional leading '*', becomes
			// DocumentationCommentContent up to its line end.
			docComment.Sequences.Add( new Sequence( UnitType.DocumentationComment,
					OptionalGap.Instance,
					new OneChar('*') { IsOptional = true },
					new Sequence( UnitType.DocumentationCommentContent,
						new Repeat(new CharExcept('\n','\r')),
						new LineEnd() { IsOptional = true }
					)
		) );

			// Line comments run from "//" to the newline. Each of the three lists gets its own
			// Sequence instance.
			orderRule.Sequences.Add(new Sequence(UnitType.Comment, new Block(UnitType.Comment, "//", "\n", false, true)));
			classBody.Sequences.Add(new Sequence(UnitType.Comment, new Block(UnitType.Comment, "//", "\n", false, true)));
			namespaceBody.Sequences.Add(new Sequence(UnitType.Comment, new Block(UnitType.Comment, "//", "\n", false, true)));

			// A fallback that takes characters up to ';', a line break or '{', plus an optional
			// ';'. It is added after all the specific rules in every list, including the enum
			// body.
			Sequence unsupportedStatement = new Sequence(UnitType.Unsupported, new Repeat(new CharExcept(';', '\n', '\r', '{')), new OneChar(';') { IsOptional = true });
			orderRule.Sequences.Add(unsupportedStatement);
			namespaceBody.Sequences.Add(unsupportedStatement);
			classBody.Sequences.Add(unsupportedStatement);
			enumBody.Sequences.Add(unsupportedStatement);

			// A second fallback: a bare brace block is taken whole as Unsupported, which also
			// covers a '{' where unsupportedStatement stopped.
			orderRule.Sequences.Add(new Sequence(UnitType.Unsupported, new Block(UnitType._Irrelevant, "{", "}", true, true)));
			namespaceBody.Sequences.Add(new Sequence(UnitType.Unsupported, new Block(UnitType._Irrelevant, "{", "}", true, true)));
			classBody.Sequences.Add(new Sequence(UnitType.Unsupported, new Block(UnitType._Irrelevant, "{", "}", true, true)));
			enumBody.Sequences.Add(new Sequence(UnitType.Unsupported, new Block(UnitType._Irrelevant, "{", "}", true, true)));
		}
	}
}
