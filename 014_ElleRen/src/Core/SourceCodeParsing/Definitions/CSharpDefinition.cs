/*
 * Builds the grammar the enhanced parser uses for C# source, all inside one constructor. It
 * registers comment markers and quote forms, then composes reusable pattern units (names, types,
 * initializers, modifiers, generic constraints) into declaration sequences for usings, namespaces,
 * types, enums, fields, properties, constructors, methods and events. Each BlockDefinition lists
 * the sequences allowed inside one kind of body. Block units inside a sequence carry the matching
 * body type (NamespaceBody, EnumBody, PropertyBody, ClassBody), which ties each nested region to
 * its definition. Unit objects are built once and shared by several sequences and blocks, so
 * editing one pattern changes it everywhere it is referenced.
 */
using System.Collections.Generic;
using ElleRen.Core.SourceCodeParsing.EnhancedParser;
using ElleRen.Core.SourceCodeParsing.EnhancedParser.DefinitionUnits;

namespace ElleRen.Core.SourceCodeParsing.Definitions
{
    /// <summary>
    /// Passes the language name "CSharp" to the base constructor; everything else is filled into
    /// the inherited CommentDefinition and block collections.
    /// </summary>
    public class CSharpDefinition : SourceCodeLanguageDefinition
    {
        public CSharpDefinition()
            : base("CSharp")
        {
            // Three quote forms shared by the comment definition and every body block below. The
            // first is a verbatim string opened by @" where a doubled quote stands for a literal
            // quote; the others are regular strings and char literals escaped with a backslash.
            // The verbatim form is listed ahead of the plain string form, which shares its closing
            // quote.
            Quote quote1 = new Quote("@\"", "\"", "\"\"", 0);
            Quote quote2 = new Quote("\"", "\"", @"\", 1);
            Quote quote3 = new Quote("'", "'", @"\", 1);

            CommentDefinition.AddOneLineCommentStart("///", CommentType.Documentation);
            CommentDefinition.AddOneLineCommentStart("//", CommentType.Standard);
            CommentDefinition.AddBoundedCommentStart("/*", CommentType.Standard);
            CommentDefinition.AddBoundedCommentEnd("*/", CommentType.Standard);

            CommentDefinition.Quotes.Add(quote1);
            CommentDefinition.Quotes.Add(quote2);
            CommentDefinition.Quotes.Add(quote3);

            // Region directives are '#', optional whitespace, the keyword, then every character up
            // to the line break, so a label such as "#region Helpers" is absorbed whole.
            Sequence beginRegion = new Sequence(UnitType.BeginRegion,
                new OneChar('#'), OptionalGap.Instance, new Word("region"), new Repeat(new CharExcept('\r', '\n')));

            Sequence endRegion = new Sequence(UnitType.EndRegion,
                new OneChar('#'), OptionalGap.Instance, new Word("endregion"), new Repeat(new CharExcept('\r', '\n')));

            // An attribute is one bracketed block, such as "[Obsolete("x")]". The same unit is
            // reused in front of declarations and before each parameter.
            Sequence annotation = new Sequence(UnitType.Annotation,
                new Block(UnitType.AnnotationBody, "[", "]", true, true));

            // Identifier pattern: an optional '@', a letter or '_', then any run of letters,
            // digits, '_' and '.'. A dotted path like "System.Collections.Generic" or a name like
            // "@event" is therefore a single Name unit, and keywords are not excluded.
            Sequence name = new Sequence(UnitType.Name,
                new OneChar('@') { IsOptional = true }, new OneChar('_') { AllowLetters = true }, new Repeat(new OneChar('.', '_') { AllowLetters = true, AllowNumbers = true }) { IsOptional = true });

            // A using directive is "using", whitespace, a name and ';'. Forms with '=' or "static"
            // stop matching at the token after the first name.
            Sequence using_ = new Sequence(UnitType.Using,
                new Word("using"), Gap.Instance, name, OptionalGap.Instance, new Word(";"));

            // Two namespace forms: a braced body, or a file-scoped declaration ending in ';' whose
            // body is a BlockToEnd. Both are tagged NamespaceBody.
            Sequence @namespace = new Sequence(UnitType.Namespace,
                new Alternative(
                    new Sequence(new Word("namespace"), Gap.Instance, name, OptionalGap.Instance, new Block(UnitType.NamespaceBody, "{", "}", true, true)),
                    new Sequence(new Word("namespace"), Gap.Instance, name, OptionalGap.Instance, new Word(";"), new BlockToEnd(UnitType.NamespaceBody))));

            // The type pattern is recursive, because generic arguments contain types. So the Type
            // sequence is created empty, the generics pattern is built holding a reference to it,
            // and only then are the type's own units appended, including that generics pattern.
            Sequence type = new Sequence(UnitType.Type);

            List<Unit> units = type.Units;
            // Generic argument list such as "<string, List<int>>": '<', a type, any number of
            // comma-separated types, then '>'. Each nested argument is matched through the same
            // recursive Type sequence.
            Sequence generics = new OptionalSequence(UnitType.GenericParameters,
                new Word("<"), OptionalGap.Instance, type, new Repeat(OptionalGap.Instance, new Word(","), OptionalGap.Instance, type), OptionalGap.Instance, new Word(">"));
            // Type parts in order: optional "global::", the name, optional generic arguments,
            // optional array brackets tagged ArrayType, and an optional '?' tagged NullableType.
            // For example, "int[]?" gives name "int", an ArrayType block and a NullableType. The
            // trailing optional gap lets a following name sit right after the type.
            List<Unit> typeUnits = new List<Unit>()
            {
                new Word("global::") { IsOptional = true },
                name,
                new OptionalSequence(OptionalGap.Instance, generics, OptionalGap.Instance),
                new OptionalSequence(OptionalGap.Instance, new Block(UnitType.ArrayType, "[", "]", true, true), OptionalGap.Instance),
                OptionalGap.Instance,
                new Word(UnitType.NullableType, "?") { IsOptional = true },
                OptionalGap.Instance,
            };
            units.AddRange(typeUnits);

            // The initializer after '=' is either one quoted literal, or one or more pieces, each
            // a character other than ; , < ( { ) or a whole balanced <…>, (…) or {…} block. For "=
            // new List<int>(3), b" the pieces are "new List", the "<int>" block and the "(3)"
            // block, and the match stops at the comma. That stop lets the same unit end cleanly
            // inside parameter lists, enum items and multi-name fields.
            OptionalSequence defaultValue = new OptionalSequence(OptionalGap.Instance, new Word("="), OptionalGap.Instance,
                new Alternative(
                    new Quote("\"", "\"", @"\", 1), new Quote("'", "'", @"\", 1),
                    new Repeat(1,
                        new Alternative(new CharExcept(';', ',', '<', '(', '{', ')'), new Block(UnitType._Irrelevant, "<", ">", true, true), 
                            new Block(UnitType._Irrelevant, "(", ")", true, true), new Block(UnitType._Irrelevant, "{", "}", true, true)))
            )) { Type = UnitType.DefaultValue };

            // Top-level body. Whitespace, regions, attributes, usings and namespaces are listed
            // here; classes, enums, comments and the fallback patterns are appended further down.
            BlockDefinition main = new BlockDefinition(UnitType.Main);
            this.Add(main);

            main.Quotes.Add(quote1);
            main.Quotes.Add(quote2);
            main.Quotes.Add(quote3);

            // Whitespace is wrapped in its own sequence so a run of blank space can be consumed as
            // an item of a body. This one instance is shared by every block that lists it.
            Sequence gap = new Sequence(Gap.Instance);
            main.Sequences.Add(gap);
            main.Sequences.Add(beginRegion);
            main.Sequences.Add(endRegion);
            main.Sequences.Add(annotation);
            main.Sequences.Add(using_);
            main.Sequences.Add(@namespace);

            // Namespace bodies accept the same items as the top level, including nested
            // namespaces.
            BlockDefinition namespaceDefinition = new BlockDefinition(UnitType.NamespaceBody);
            this.Add(namespaceDefinition);
            namespaceDefinition.Quotes.Add(quote1);
            namespaceDefinition.Quotes.Add(quote2);
            namespaceDefinition.Quotes.Add(quote3);

            namespaceDefinition.Sequences.Add(gap);
            namespaceDefinition.Sequences.Add(beginRegion);
            namespaceDefinition.Sequences.Add(endRegion);
            namespaceDefinition.Sequences.Add(annotation);
            namespaceDefinition.Sequences.Add(using_);
            namespaceDefinition.Sequences.Add(@namespace);

            // Access modifiers, each tagged with its own unit type. "internal" maps to
            // PackageModifier and "internal protected" to PackageProtectedModifier.
            Alternative modifier = new Alternative(
                new Word(UnitType.PublicModifier, "public"),
                new Word(UnitType.ProtectedModifier, "protected"),
                new Word(UnitType.PackageModifier, "internal"),
                new Word(UnitType.PrivateModifier, "private"),
                new Sequence(UnitType.PackageProtectedModifier,
                    new Word("internal"), Gap.Instance, new Word("protected"))
            );

            // One entry of a where clause: "new()", "class?", "allows ref struct", or any type.
            // Plain class, struct, notnull and interface names all fit the type branch through the
            // name pattern.
            Sequence genericCondition = new Sequence(UnitType.GenericConditionType,
                new Alternative(
                    new Sequence(new Word("new"), OptionalGap.Instance, new Block(UnitType._Irrelevant, "(", ")", true, true)),
                    new Word("class?"),
                    new Sequence(new Word("allows"), OptionalGap.Instance, new Word("ref"), OptionalGap.Instance, new Word("struct")),
                    type
                ));

            // Declaration of a class, struct, interface, record, record struct or readonly struct.
            // Modifiers may come in any order, with one of sealed/static/abstract. After the name
            // come, each optional: generic parameter names, a primary-constructor parameter list,
            // a ':' base list, where clauses and a second parenthesized name list tagged
            // _Irrelevant. The declaration then ends with a ClassBody block or ';'. "public
            // partial record Point<T>(T X, T Y) : IBase<T>;" yields RecordModifier,
            // GenericParameters, two Parameters and an Inherit list.
            Sequence classDefinition = new Sequence(UnitType.Class,
                new AnyOrder(
                    new OptionalSequence(modifier, Gap.Instance),
                    new OptionalSequence(new Alternative(new Word(UnitType.SealedModifier, "sealed"), new Word(UnitType.StaticModifier, "static"), new Word(UnitType.AbstractModifier, "abstract")), Gap.Instance),
                    new OptionalSequence(new Word(UnitType.Partial, "partial"), Gap.Instance)
                ),
                new Alternative(
                    new Word("class"), new Word(UnitType.StructModifier, "struct"), new Word(UnitType.InterfaceModifier, "interface"), new Word(UnitType.RecordModifier, "record"),
                    new Sequence(new Word(UnitType.RecordModifier, "record"), Gap.Instance, new Word(UnitType.StructModifier, "struct")),
                    new Sequence(new Word(UnitType.ReadOnlyModifier, "readonly"), Gap.Instance, new Word(UnitType.StructModifier, "struct"))
                ),
                Gap.Instance, name,
                new OptionalSequence(UnitType.GenericParameters, OptionalGap.Instance, 
                    new Word("<"),
                    OptionalGap.Instance, name, new Repeat(OptionalGap.Instance, new Word(","), OptionalGap.Instance, name), OptionalGap.Instance,
                    new Word(">")
                ),
                new OptionalSequence(OptionalGap.Instance, new Word("("), OptionalGap.Instance,
                    new OptionalSequence(
                        new Sequence(UnitType.Parameter, new Repeat(annotation, OptionalGap.Instance), type, name, defaultValue),
                        OptionalGap.Instance, new Repeat(OptionalGap.Instance, new Word(","), OptionalGap.Instance, new Sequence(UnitType.Parameter, new Repeat(annotation, OptionalGap.Instance), type, name, defaultValue),
                            OptionalGap.Instance)),
                    new Word(")")),
                OptionalGap.Instance,
                new OptionalSequence(UnitType.Inherit, OptionalGap.Instance, new Word(":"), OptionalGap.Instance, type, new Repeat(OptionalGap.Instance, new Word(","), OptionalGap.Instance, type)),
                new OptionalSequence(new Repeat(
                    new Sequence(UnitType.GenericCondition, OptionalGap.Instance, new Word("where"), Gap.Instance, name, OptionalGap.Instance, new Word(":"), OptionalGap.Instance, 
                        genericCondition, new Repeat(OptionalGap.Instance, new Word(","), OptionalGap.Instance, genericCondition), OptionalGap.Instance)
                    )),
                new OptionalSequence(OptionalGap.Instance, new Word("("), OptionalGap.Instance,
                    new OptionalSequence(
                        new Sequence(UnitType._Irrelevant, name),
                        OptionalGap.Instance, new Repeat(OptionalGap.Instance, new Word(","), OptionalGap.Instance, new Sequence(UnitType._Irrelevant, name),
                            OptionalGap.Instance)),
                    new Word(")")),
                OptionalGap.Instance,
                new Alternative(
                    new Block(UnitType.ClassBody, "{", "}", true, true),
                    new Word(";")),
                new Word(";") { IsOptional = true }
                );

            // The same class sequence goes into namespace bodies, the top level and, below, class
            // bodies, so nested types recurse through ClassBody.
            namespaceDefinition.Sequences.Add(classDefinition);
            main.Sequences.Add(classDefinition);

            // Enum: an optional access modifier, "enum", the name, an optional ': type' base, a
            // braced EnumBody and an optional trailing ';'.
            Sequence enumDefinition = new Sequence(UnitType.Enum,
                new OptionalSequence(modifier, Gap.Instance),
                new Word("enum"), Gap.Instance, name, OptionalGap.Instance,
                new OptionalSequence(UnitType.Inherit, OptionalGap.Instance, new Word(":"), OptionalGap.Instance, type, new Repeat(OptionalGap.Instance, new Word(","), OptionalGap.Instance, type)),
                new Block(UnitType.EnumBody, "{", "}", true, true),
                new Word(";") { IsOptional = true });

            namespaceDefinition.Sequences.Add(enumDefinition);
            main.Sequences.Add(enumDefinition);

            // Enum bodies hold regions, attributes, whitespace and enum items, plus the fallback
            // patterns appended at the end. No comment sequences are registered for this block.
            BlockDefinition enumBody = new BlockDefinition(UnitType.EnumBody);
            this.Add(enumBody);
            enumBody.Quotes.Add(quote1);
            enumBody.Quotes.Add(quote2);
            enumBody.Quotes.Add(quote3);

            enumBody.Sequences.Add(beginRegion);
            enumBody.Sequences.Add(endRegion);
            enumBody.Sequences.Add(annotation);
            enumBody.Sequences.Add(gap);

            // One member such as "Red = 1,": name, optional initializer, then an optional comma,
            // so a last member with no comma still matches.
            Sequence enumItem = new Sequence(UnitType.EnumItem, name, defaultValue, OptionalGap.Instance, new Word(",") { IsOptional = true });

            enumBody.Sequences.Add(enumItem);

            // Accessor list of a braced property: "get { … }", "set { … }" and "init;", besides
            // regions and whitespace.
            BlockDefinition propertyBody = new BlockDefinition(UnitType.PropertyBody);
            this.Add(propertyBody);
            propertyBody.Quotes.Add(quote1);
            propertyBody.Quotes.Add(quote2);
            propertyBody.Quotes.Add(quote3);

            propertyBody.Sequences.Add(beginRegion);
            propertyBody.Sequences.Add(endRegion);
            propertyBody.Sequences.Add(gap);

            Sequence get = new Sequence(UnitType.PropertyGet,
                new Word("get"), OptionalGap.Instance, new Block(UnitType.PropertyGetBody, "{", "}", true, true));

            propertyBody.Sequences.Add(get);

            Sequence set = new Sequence(UnitType.PropertySet,
                new Word("set"), OptionalGap.Instance, new Block(UnitType.PropertySetBody, "{", "}", true, true));

            propertyBody.Sequences.Add(set);

            // The init accessor is matched only in its body-less form ending in ';'.
            Sequence initSet = new Sequence(UnitType.PropertyInitSet,
                new Word("init"), OptionalGap.Instance, new Word(";"));

            propertyBody.Sequences.Add(initSet);

            // Bodies of classes, structs, interfaces and records. Members are tried against
            // patterns appended in this order: expression property, field, property, constructor,
            // method, event, after regions, attributes, whitespace, nested types and enums.
            BlockDefinition classDefinitionBody = new BlockDefinition(UnitType.ClassBody);
            this.Add(classDefinitionBody);
            classDefinitionBody.Quotes.Add(quote1);
            classDefinitionBody.Quotes.Add(quote2);
            classDefinitionBody.Quotes.Add(quote3);

            classDefinitionBody.Sequences.Add(beginRegion);
            classDefinitionBody.Sequences.Add(endRegion);
            classDefinitionBody.Sequences.Add(annotation);

            classDefinitionBody.Comments.Add(new Sequence(new Word("//"), new AnyLine()));
            classDefinitionBody.Comments.Add(new Block(UnitType._Irrelevant, "/*", "*/"));

            classDefinitionBody.Sequences.Add(gap);
            classDefinitionBody.Sequences.Add(classDefinition);
            classDefinitionBody.Sequences.Add(enumDefinition);

            // Expression-bodied property such as "public int Count => items.Length;". After
            // modifiers in any order, type and name, '=' and '>' must be adjacent with no gap
            // between them. The body is one or more non-';' characters, tagged PropertyGetBody,
            // closed by the ';'.
            Sequence expressionProperty = new Sequence(UnitType.Property,
                new AnyOrder(
                    new OptionalSequence(modifier, Gap.Instance),
                    new OptionalSequence(new Alternative(new Word(UnitType.VirtualModifier, "virtual"), new Word(UnitType.AbstractModifier, "abstract"), new Word(UnitType.SealedModifier, "sealed")), Gap.Instance),
                    new OptionalSequence(new Word(UnitType.OverrideModifier, "override"), Gap.Instance),
                    new OptionalSequence(new Word(UnitType.StaticModifier, "static"), Gap.Instance)
                ),
                type, name, OptionalGap.Instance,
                new Word("="), new Word(">"), OptionalGap.Instance,
                new Sequence(UnitType.PropertyGetBody, new Repeat(1, new CharExcept(';')), new Word(";"))
                );

            classDefinitionBody.Sequences.Add(expressionProperty);

            // Field declaration: the access modifier comes first, then
            // readonly/static/volatile/const in any order, type, name and an optional initializer.
            // Further declarators nest as Field units, so "private static int a = 1, b;" yields a
            // Field for a that holds a Field for b, closed by ';'.
            Sequence field = new Sequence(UnitType.Field,
                new OptionalSequence(modifier, Gap.Instance),
                new AnyOrder(
                    new OptionalSequence(new Word(UnitType.ReadOnlyModifier, "readonly"), Gap.Instance),
                    new OptionalSequence(new Word(UnitType.StaticModifier, "static"), Gap.Instance),
                    new OptionalSequence(new Word(UnitType.VolatileModifier, "volatile"), Gap.Instance),
                    new OptionalSequence(new Word(UnitType.ConstantModifier, "const"), Gap.Instance)
                ),
                type, name, defaultValue,
                new Repeat(OptionalGap.Instance, new Word(","), OptionalGap.Instance, new Sequence(UnitType.Field, name, defaultValue)),
                OptionalGap.Instance, new Word(";")
                );

            classDefinitionBody.Sequences.Add(field);

            // Property with an accessor block, such as "public string Name { get { … } set { … } }
            // = "x";". The block is tagged PropertyBody, the type registered above for accessor
            // lists, and an optional "= value;" initializer after it is tagged _Irrelevant.
            Sequence property = new Sequence(UnitType.Property,
                new AnyOrder(
                    new OptionalSequence(modifier, Gap.Instance),
                    new OptionalSequence(new Alternative(new Word(UnitType.VirtualModifier, "virtual"), new Word(UnitType.AbstractModifier, "abstract"), new Word(UnitType.SealedModifier, "sealed")), Gap.Instance),
                    new OptionalSequence(new Word(UnitType.OverrideModifier, "override"), Gap.Instance),
                    new OptionalSequence(new Word(UnitType.StaticModifier, "static"), Gap.Instance)
                ),
                type, name, OptionalGap.Instance,
                    new Block(UnitType.PropertyBody, "{", "}", true, true),
                new OptionalSequence(UnitType._Irrelevant, defaultValue, OptionalGap.Instance, new Word(";"))
                );

            classDefinitionBody.Sequences.Add(property);

            // Constructor: modifiers, then a name with no return type in front of it. The
            // parameter list allows attributes and ref/out/params on each entry, and an optional
            // ": this(…)" or ": base(…)" call keeps its arguments as one _Irrelevant block. A
            // ConstructorBody block is required.
            Sequence constructor = new Sequence(UnitType.Constructor,
                new AnyOrder(
                    new OptionalSequence(modifier, Gap.Instance),
                    new OptionalSequence(new Alternative(new Word(UnitType.VirtualModifier, "virtual"), new Word(UnitType.AbstractModifier, "abstract"), new Word(UnitType.SealedModifier, "sealed")), Gap.Instance),
                    new OptionalSequence(new Word(UnitType.OverrideModifier, "override"), Gap.Instance),
                    new OptionalSequence(new Word(UnitType.StaticModifier, "static"), Gap.Instance)
                ),
                name,
                new Sequence(OptionalGap.Instance, new Word("("), OptionalGap.Instance,
                    new OptionalSequence(
                        new Sequence(UnitType.Parameter, new Repeat(annotation, OptionalGap.Instance), new OptionalSequence(new Alternative(new Word(UnitType.RefParameter, "ref"), new Word(UnitType.OutParameter, "out"), new Word(UnitType.Params, "params")), Gap.Instance), type, name, defaultValue),
                        OptionalGap.Instance, new Repeat(OptionalGap.Instance, new Word(","), OptionalGap.Instance, new Sequence(UnitType.Parameter, new Repeat(annotation, OptionalGap.Instance), new OptionalSequence(new Alternative(new Word(UnitType.RefParameter, "ref"), new Word(UnitType.OutParameter, "out"), new Word(UnitType.Params, "params")), Gap.Instance), type, name, defaultValue),
                            OptionalGap.Instance)),
                    new Word(")")),
                new OptionalSequence(OptionalGap.Instance, new Word(":"), OptionalGap.Instance, new Alternative(new Word("this"), new Word("base")),
                    OptionalGap.Instance, new Block(UnitType._Irrelevant, "(", ")", true, true)),
                OptionalGap.Instance,
                new Block(UnitType.ConstructorBody, "{", "}", true, true));

            classDefinitionBody.Sequences.Add(constructor);

            // Method or delegate declaration. Modifiers, including delegate, new, extern and
            // async, may come in any order, and the return part is "void" or a type. Then follow
            // the name, an optional <…> block tagged GenericParameter, parameters as for
            // constructors, and optional where clauses. The declaration ends with a MethodBody
            // block or ';', so body-less declarations also match.
            Sequence method = new Sequence(UnitType.Method,
                new AnyOrder(
                    new OptionalSequence(modifier, Gap.Instance),
                    new OptionalSequence(new Word(UnitType.Delegate, "delegate"), Gap.Instance),
                    new OptionalSequence(new Word(UnitType.NewModifier, "new"), Gap.Instance),
                    new OptionalSequence(new Alternative(new Word(UnitType.VirtualModifier, "virtual"), new Word(UnitType.AbstractModifier, "abstract"), new Word(UnitType.SealedModifier, "sealed")), Gap.Instance),
                    new OptionalSequence(new Word(UnitType.OverrideModifier, "override"), Gap.Instance),
                    new OptionalSequence(new Word(UnitType.StaticModifier, "static"), Gap.Instance),
                    new OptionalSequence(new Word(UnitType.ExternModifier, "extern"), Gap.Instance),
                    new OptionalSequence(new Word(UnitType.AsyncModifier, "async"), Gap.Instance)
                ),
                new Alternative(new Sequence(OptionalGap.Instance, new Word("void"), OptionalGap.Instance), type),
                name, OptionalGap.Instance,
                new Block(UnitType.GenericParameter, "<", ">", true, true) { IsOptional = true},
                new Sequence(OptionalGap.Instance, new Word("("), OptionalGap.Instance,
                    new OptionalSequence(
                        new Sequence(UnitType.Parameter, new Repeat(annotation, OptionalGap.Instance), new OptionalSequence(new Alternative(new Word(UnitType.RefParameter, "ref"), new Word(UnitType.OutParameter, "out"), new Word(UnitType.Params, "params")), Gap.Instance), type, name, defaultValue),
                        OptionalGap.Instance, new Repeat(OptionalGap.Instance, new Word(","), OptionalGap.Instance, new Sequence(UnitType.Parameter, new Repeat(annotation, OptionalGap.Instance), new OptionalSequence(new Alternative(new Word(UnitType.RefParameter, "ref"), new Word(UnitType.OutParameter, "out"), new Word(UnitType.Params, "params")), Gap.Instance), type, name, defaultValue),
                            OptionalGap.Instance)),
                    new Word(")")),
                new OptionalSequence(new Repeat(
                    new Sequence(UnitType.GenericCondition, OptionalGap.Instance, new Word("where"), Gap.Instance, name, OptionalGap.Instance, new Word(":"), OptionalGap.Instance,
                        genericCondition, new Repeat(OptionalGap.Instance, new Word(","), OptionalGap.Instance, genericCondition), OptionalGap.Instance)
                    )),
                OptionalGap.Instance,
                new Alternative(new Block(UnitType.MethodBody, "{", "}", true, true), new Word(";"))
                );

            classDefinitionBody.Sequences.Add(method);

            // Event declaration: modifiers, "event", type and name, then either an accessor block
            // tagged EventBody or ';' for a field-like event.
            Sequence eventDefinitionBody = new Sequence(UnitType.Event,
                new AnyOrder(
                    new OptionalSequence(modifier, Gap.Instance),
                    new OptionalSequence(new Word(UnitType.NewModifier, "new"), Gap.Instance),
                    new OptionalSequence(new Alternative(new Word(UnitType.AbstractModifier, "abstract"), new Word(UnitType.VirtualModifier, "virtual"), new Word(UnitType.SealedModifier, "sealed")), Gap.Instance),
                    new OptionalSequence(new Word(UnitType.OverrideModifier, "override"), Gap.Instance),
                    new OptionalSequence(new Word(UnitType.StaticModifier, "static"), Gap.Instance),
                    new OptionalSequence(new Word(UnitType.ExternModifier, "extern"), Gap.Instance)
                ),
                new Word("event"), Gap.Instance,
                type, name, OptionalGap.Instance,
                new Alternative(new Block(UnitType.EventBody, "{", "}", true, true), new Word(";"))
            );

            classDefinitionBody.Sequences.Add(eventDefinitionBody);

            Sequence comment = new Sequence(UnitType.Comment, new Block(UnitType.Comment, "/*", "*/", false, true));

            main.Sequences.Add(comment);
            classDefinitionBody.Sequences.Add(comment);
            namespaceDefinition.Sequences.Add(comment);

            // Line comment from "//" to the next '\n', registered in the same three blocks as the
            // block comment.
            Sequence comment2 = new Sequence(UnitType.Comment, new Block(UnitType.Comment, "//", "\n", false, true));

            main.Sequences.Add(comment2);
            classDefinitionBody.Sequences.Add(comment2);
            namespaceDefinition.Sequences.Add(comment2);

            // Fallback tagged Unsupported: any run of characters other than ';', '\n', '\r' and
            // '{', followed by an optional ';'. It is appended after every other sequence of the
            // top level and the namespace, class and enum bodies.
            Sequence unsupported = new Sequence(UnitType.Unsupported, new Repeat(new CharExcept(';', '\n', '\r', '{')), new OneChar(';') { IsOptional = true });
            main.Sequences.Add(unsupported);
            namespaceDefinition.Sequences.Add(unsupported);
            classDefinitionBody.Sequences.Add(unsupported);
            enumBody.Sequences.Add(unsupported);

            // Second Unsupported fallback: one whole balanced {…} block, covering the '{' at which
            // the first fallback stops.
            Sequence unsupported2 = new Sequence(UnitType.Unsupported, new Block(UnitType._Irrelevant, "{", "}", true, true));
            main.Sequences.Add(unsupported2);
            namespaceDefinition.Sequences.Add(unsupported2);
            classDefinitionBody.Sequences.Add(unsupported2);
            enumBody.Sequences.Add(unsupported2);
        }
    }
}
