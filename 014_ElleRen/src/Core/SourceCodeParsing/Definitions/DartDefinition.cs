/*
 * Defines the Dart grammar as a set of named block definitions. It first sets up comment markers
 * and string quotes, then builds reusable patterns: names, recursive types and default values.
 * Each block (Main, NamespaceBody, EnumBody, PropertyBody, ClassBody) is registered with Add and
 * given the sequences it may contain. Unit tags such as ClassBody or EnumBody inside a sequence
 * share their UnitType with the block definition registered for that content. Sequence objects
 * like gap, classDefinition, the comment sequences and the two Unsupported catch-alls are shared
 * instances added to several blocks, and the catch-alls are added to each block after its other
 * sequences.
 */
using ElleRen.Core.SourceCodeParsing.EnhancedParser;
using ElleRen.Core.SourceCodeParsing.EnhancedParser.DefinitionUnits;

namespace ElleRen.Core.SourceCodeParsing.Definitions
{
    /// <summary>Dart language grammar.</summary>
#nullable disable
    public class DartDefinition : SourceCodeLanguageDefinition
    {
        /// <summary>
        /// The whole grammar is built in this constructor; nothing is kept in fields, so every
        /// pattern is reachable only through the blocks passed to Add.
        /// </summary>
        public DartDefinition() : base("Dart", false)
        {
            // Double- and single-quoted strings take a backslash as their third argument; these
            // two instances are reused by the comment settings and by every block definition
            // below.
            Quote dq = new("\"", "\"", "\\");
            Quote sq = new("'", "'", "\\");

            // "///" and "//" share a prefix; only the three-slash form is registered as
            // Documentation.
            CommentDefinition.AddOneLineCommentStart("///", CommentType.Documentation);
            CommentDefinition.AddOneLineCommentStart("//", CommentType.Standard);
            CommentDefinition.AddBoundedCommentStart("/*", CommentType.Standard);
            CommentDefinition.AddBoundedCommentEnd("*/", CommentType.Standard);
            // The same quotes are given to the comment settings as well as to each block.
            CommentDefinition.Quotes.Add(dq);
            CommentDefinition.Quotes.Add(sq);

            // Annotations (can appear both inside and outside namespaces)
            Sequence annotation = new(UnitType.Annotation,
                new Block(UnitType.AnnotationBody, "@", "\n", true, true));

            // A name starts with '_' or a letter, followed optionally by letters, digits, '.' or
            // '_'. So "_lib.v2" matches as one name, but "2x" does not.
            Sequence name = new(UnitType.Name,
                new OneChar('_') { AllowLetters = true },
                new Repeat(new OneChar('.', '_') { AllowLetters = true, AllowNumbers = true }) { IsOptional = true });

            // Matches "this.x" with optional gaps around the dot and is tagged as a Name; the
            // parameter lists below use it as an alternative to "type name".
            Sequence self = new(UnitType.Name,
                new Word("this"), OptionalGap.Instance, new Word("."), OptionalGap.Instance,
                new Repeat(new OneChar('_') { AllowLetters = true, AllowNumbers = true }));

            // An import is "import", a required gap, a name and ";", tagged Using.
            Sequence usingDefinition = new(UnitType.Using,
                new Word("import"), Gap.Instance, name, OptionalGap.Instance, new Word(";"));

            // A library directive is tagged Namespace and is followed by a BlockToEnd unit tagged
            // NamespaceBody, which ties it to the namespaceBody block below.
            Sequence namespaceDefinition = new(UnitType.Namespace,
                new Word("library"), Gap.Instance, name, OptionalGap.Instance, new Word(";"),
                new BlockToEnd(UnitType.NamespaceBody));

            #region type

            // Created empty and filled afterwards so that the generic-parameter part can refer to
            // type itself. For example, Map<String, List<int>>? matches the name Map, then "<",
            // the type String, the repeated ", type" with List<int>, then ">", and finally "?" as
            // NullableType.
            Sequence type = new(UnitType.Type); // Used recursively for generic parameters

            // Every part after the name is optional, and the sequence ends with an optional gap so
            // that a following name can come directly after it.
            type.Units.AddRange(
            [
                name,
                new OptionalSequence(
                    OptionalGap.Instance,
                    new Sequence(UnitType.GenericParameters,
                        new Word("<"), OptionalGap.Instance, type,
                        new Repeat(OptionalGap.Instance, new Word(","), OptionalGap.Instance, type),
                        OptionalGap.Instance, new Word(">")),
                    OptionalGap.Instance),
                new OptionalSequence(
                    OptionalGap.Instance,
                    new Block(UnitType.ArrayType, "[", "]", true, true),
                    OptionalGap.Instance),
                OptionalGap.Instance,
                new Word(UnitType.NullableType, "?") { IsOptional = true },
                OptionalGap.Instance
            ]);

            #endregion

            // A default value is "=" followed by a quoted string or by at least one piece (1 is
            // the first argument of Repeat) that is either a character other than ; , < ( { ) or a
            // bracketed <>, () or {} block. For "= f(1, 2), b", the text f is read, then the (1,
            // 2) block, and reading stops at the comma.
            OptionalSequence defaultValue = new(
                OptionalGap.Instance, new Word("="), OptionalGap.Instance,
                new Alternative(
                    new Quote("\"", "\"", "\\"),
                    new Quote("'", "'", "\\"),
                    new Repeat(1,
                        new Alternative(
                            new CharExcept(';', ',', '<', '(', '{', ')'),
                            new Block(UnitType._Irrelevant, "<", ">"),
                            new Block(UnitType._Irrelevant, "(", ")"),
                            new Block(UnitType._Irrelevant, "{", "}")))) {
                    // This initializer applies to the outer Alternative, so only the value text,
                    // not the "=", is tagged DefaultValue.
                    Type = UnitType.DefaultValue });

            // Root
            BlockDefinition root = new(UnitType.Main);
            // Main is the top-level block; it accepts whitespace, imports, library directives and
            // annotations, and the class, enum, comment and catch-all sequences are added to it
            // further down.
            Add(root);
            root.Quotes.Add(dq);
            root.Quotes.Add(sq);
            // A single shared sequence that consumes whitespace; it is added to every block so
            // that gaps between constructs are matched.
            Sequence gap = new(Gap.Instance);
            root.Sequences.Add(gap);
            root.Sequences.Add(usingDefinition);
            root.Sequences.Add(namespaceDefinition);
            root.Sequences.Add(annotation);

            // NamespaceBody receives the same kinds of content as Main, and the class and enum
            // sequences are added to both.
            BlockDefinition namespaceBody = new(UnitType.NamespaceBody);
            Add(namespaceBody);
            namespaceBody.Quotes.Add(dq);
            namespaceBody.Quotes.Add(sq);
            namespaceBody.Sequences.Add(gap);
            namespaceBody.Sequences.Add(annotation);
            namespaceBody.Sequences.Add(usingDefinition);
            namespaceBody.Sequences.Add(namespaceDefinition);

            // A leading "_" is tagged PrivateModifier; the second alternative is an empty Word
            // tagged PublicModifier.
            Alternative visibility = new(
                new Word(UnitType.PrivateModifier, "_"),
                new Word(UnitType.PublicModifier, ""));

            // Visibility and static/abstract may come in either order, then "class" or "mixin"
            // (tagged Mixin). Class generic parameters are plain names, while extends, implements
            // and with take full types. Example: "abstract class Foo<T> extends Bar<T> with M {
            // }", followed by an optional ";".
            Sequence classDefinition = new(UnitType.Class,
                new AnyOrder(
                    new OptionalSequence(visibility, Gap.Instance),
                    new OptionalSequence(
                        new Alternative(new Word(UnitType.StaticModifier, "static"), new Word(UnitType.AbstractModifier, "abstract")),
                        Gap.Instance)),
                new Alternative(new Word("class"), new Word(UnitType.Mixin, "mixin")),
                Gap.Instance, name,
                new OptionalSequence(UnitType.GenericParameters,
                    OptionalGap.Instance, new Word("<"), OptionalGap.Instance, name,
                    new Repeat(OptionalGap.Instance, new Word(","), OptionalGap.Instance, name),
                    OptionalGap.Instance, new Word(">")),
                new OptionalSequence(UnitType.Inherit,
                    OptionalGap.Instance, new Word("extends"), OptionalGap.Instance, type,
                    new Repeat(OptionalGap.Instance, new Word(","), OptionalGap.Instance, type)),
                new OptionalSequence(UnitType.Implements,
                    OptionalGap.Instance, new Word("implements"), OptionalGap.Instance, type,
                    new Repeat(OptionalGap.Instance, new Word(","), OptionalGap.Instance, type)),
                new OptionalSequence(UnitType.AddMixin,
                    OptionalGap.Instance, new Word("with"), OptionalGap.Instance, type,
                    new Repeat(OptionalGap.Instance, new Word(","), OptionalGap.Instance, type)),
                OptionalGap.Instance,
                new Block(UnitType.ClassBody, "{", "}"),
                new Word(";") { IsOptional = true });

            // Classes are added both inside a library body and at the root, so files without a
            // library directive are covered.
            namespaceBody.Sequences.Add(classDefinition);
            root.Sequences.Add(classDefinition);

            // Enum definition
            Sequence enumDefinition = new(UnitType.Enum,
                new OptionalSequence(visibility, Gap.Instance),
                new Word("enum"), Gap.Instance, name, OptionalGap.Instance,
                new OptionalSequence(UnitType.Inherit,
                    OptionalGap.Instance, new Word(":"), OptionalGap.Instance, type,
                    new Repeat(OptionalGap.Instance, new Word(","), OptionalGap.Instance, type)),
                new Block(UnitType.EnumBody, "{", "}"),
                new Word(";") { IsOptional = true });

            namespaceBody.Sequences.Add(enumDefinition);
            root.Sequences.Add(enumDefinition);

            // EnumBody
            BlockDefinition enumBody = new(UnitType.EnumBody);
            // Enum bodies accept items, whitespace and the catch-alls, but the comment sequences
            // are not added here.
            Add(enumBody);
            enumBody.Quotes.Add(dq);
            enumBody.Quotes.Add(sq);
            enumBody.Sequences.Add(gap);

            // Each item is a name with an optional default value and an optional comma; "red,
            // green = 2," yields two EnumItem units.
            Sequence enumItem = new(UnitType.EnumItem, name, defaultValue,
                OptionalGap.Instance, new Word(",") { IsOptional = true });
            enumBody.Sequences.Add(enumItem);

            // PropertyBody
            BlockDefinition propertyBody = new(UnitType.PropertyBody);
            // Property bodies accept only whitespace and get/set accessors, each with its own
            // brace body.
            Add(propertyBody);
            propertyBody.Quotes.Add(dq);
            propertyBody.Quotes.Add(sq);
            propertyBody.Sequences.Add(gap);

            Sequence propertyGet = new(UnitType.PropertyGet,
                new Word("get"), OptionalGap.Instance, new Block(UnitType.PropertyGetBody, "{", "}"));
            propertyBody.Sequences.Add(propertyGet);

            Sequence propertySet = new(UnitType.PropertySet,
                new Word("set"), OptionalGap.Instance, new Block(UnitType.PropertySetBody, "{", "}"));
            propertyBody.Sequences.Add(propertySet);

            // ClassBody
            BlockDefinition classBody = new(UnitType.ClassBody);
            // ClassBody contains class definitions (for mixins and nested classes), enums,
            // annotations, fields, properties, constructors, methods and arrow methods.
            Add(classBody);
            classBody.Quotes.Add(dq);
            classBody.Quotes.Add(sq);
            classBody.Sequences.Add(gap);
            classBody.Sequences.Add(classDefinition); // For mixin and nested classes
            classBody.Sequences.Add(enumDefinition);
            classBody.Sequences.Add(annotation);

            // Field
            Sequence field = new(UnitType.Field,
                new OptionalSequence(visibility, Gap.Instance),
                new AnyOrder(
                    new OptionalSequence(new Word(UnitType.ReadOnlyModifier, "final"), Gap.Instance),
                    new OptionalSequence(new Word(UnitType.StaticModifier, "static"), Gap.Instance),
                    new OptionalSequence(new Word(UnitType.ConstantModifier, "const"), Gap.Instance)),
                type, name, defaultValue,
                new Repeat(OptionalGap.Instance, new Word(","), OptionalGap.Instance, new Sequence(UnitType.Field, name, defaultValue)),
                OptionalGap.Instance, new Word(";"));
            classBody.Sequences.Add(field);

            // Properties: type name { get; set; }
            classBody.Sequences.Add(new Sequence(UnitType.Property,
                new AnyOrder(
                    new OptionalSequence(visibility, Gap.Instance),
                    new OptionalSequence(new Word(UnitType.StaticModifier, "static"), Gap.Instance)),
                type, name, OptionalGap.Instance,
                new Block(UnitType.PropertyBody, "{", "}"),
                new OptionalSequence(UnitType.DefaultValue, defaultValue, OptionalGap.Instance, new Word(";"))));

            // Constructor
            Sequence constructor = new(UnitType.Constructor,
                new AnyOrder(
                    new OptionalSequence(visibility, Gap.Instance),
                    new OptionalSequence(new Word(UnitType.StaticModifier, "static"), Gap.Instance)),
                name,
                new Sequence(
                    OptionalGap.Instance, new Word("("), OptionalGap.Instance,
                    new OptionalSequence(
                        new Alternative(
                            new Sequence(UnitType.Parameter, OptionalGap.Instance, type, name, defaultValue),
                            new Sequence(UnitType.Parameter, OptionalGap.Instance, self, defaultValue)),
                        OptionalGap.Instance,
                        new Repeat(OptionalGap.Instance, new Word(","), OptionalGap.Instance,
                            new Alternative(
                                new Sequence(UnitType.Parameter, OptionalGap.Instance, type, name, defaultValue),
                                new Sequence(UnitType.Parameter, OptionalGap.Instance, self, defaultValue))),
                        OptionalGap.Instance),
                    new Word(")")),
                new OptionalSequence(
                    OptionalGap.Instance, new Word(":"), OptionalGap.Instance,
                    new Alternative(new Word("this"), new Word("base")),
                    OptionalGap.Instance, new Block(UnitType._Irrelevant, "(", ")")),
                OptionalGap.Instance,
                new Block(UnitType.ConstructorBody, "{", "}"));
            classBody.Sequences.Add(constructor);

            // Method (with "this.field" parameters support)
            Sequence method = new(UnitType.Method,
                new AnyOrder(
                    new OptionalSequence(new Word(UnitType.StaticModifier, "static"), Gap.Instance)),
                OptionalGap.Instance,
                new Alternative(
                    new Sequence(UnitType.FactoryConstructor, OptionalGap.Instance, new Word("factory"), Gap.Instance),
                    new Sequence(new Word("void"), Gap.Instance),
                    type),
                new Alternative(
                    new Sequence(UnitType.Operator, OptionalGap.Instance, new Word("operator"), OptionalGap.Instance,
                        new Alternative(new Word("<"), new Word("+"), new Word("|"), new Word("[]"), new Word(">"),
                            new Word("/"), new Word("^"), new Word("[]="), new Word("<="), new Word("~/"), new Word("&"),
                            new Word("~"), new Word(">="), new Word("*"), new Word("<<"), new Word("=="), new Word("-"),
                            new Word("%"), new Word(">>")) { Type = UnitType.Name }),
                    name),
                OptionalGap.Instance,
                new Sequence(
                    OptionalGap.Instance, new Word("("), OptionalGap.Instance,
                    new OptionalSequence(
                        new Alternative(
                            new Sequence(UnitType.Parameter, OptionalGap.Instance, type, name, defaultValue),
                            new Sequence(UnitType.Parameter, OptionalGap.Instance, self, defaultValue)),
                        OptionalGap.Instance,
                        new Repeat(OptionalGap.Instance, new Word(","), OptionalGap.Instance,
                            new Alternative(
                                new Sequence(UnitType.Parameter, OptionalGap.Instance, type, name, defaultValue),
                                new Sequence(UnitType.Parameter, OptionalGap.Instance, self, defaultValue))),
                        OptionalGap.Instance),
                    new Word(")")),
                OptionalGap.Instance,
                new OptionalSequence(new Word(UnitType.AsyncModifier, "async"), OptionalGap.Instance, new Word("*") { IsOptional = true }),
                OptionalGap.Instance,
                new Alternative(
                    new Block(UnitType.MethodBody, "{", "}"),
                    new Word(";")));
            // Methods are added after constructors, so a line that fits both shapes has both
            // candidates in this block's list.
            classBody.Sequences.Add(method);

            // Arrow method
            Sequence arrowMethod = new(UnitType.Method,
                new AnyOrder(
                    new OptionalSequence(new Word(UnitType.StaticModifier, "static"), Gap.Instance)),
                new Alternative(
                    new Sequence(UnitType.FactoryConstructor, OptionalGap.Instance, new Word("factory"), OptionalGap.Instance),
                    new Sequence(OptionalGap.Instance, new Word("void"), OptionalGap.Instance),
                    type),
                new OptionalSequence(UnitType.Operator, OptionalGap.Instance, new Word("operator"), OptionalGap.Instance),
                name, OptionalGap.Instance,
                new Block(UnitType.GenericParameter, "<", ">") { IsOptional = true },
                new Sequence(OptionalGap.Instance, new Word("("), OptionalGap.Instance,
                    new OptionalSequence(
                        new Alternative(
                            new Sequence(UnitType.Parameter, OptionalGap.Instance, type, name, defaultValue),
                            new Sequence(UnitType.Parameter, OptionalGap.Instance, self, defaultValue)),
                        OptionalGap.Instance,
                        new Repeat(OptionalGap.Instance, new Word(","), OptionalGap.Instance,
                            new Alternative(
                                new Sequence(UnitType.Parameter, OptionalGap.Instance, type, name, defaultValue),
                                new Sequence(UnitType.Parameter, OptionalGap.Instance, self, defaultValue))),
                        OptionalGap.Instance),
                    new Word(")")),
                OptionalGap.Instance,
                new OptionalSequence(new Word(UnitType.AsyncModifier, "async"), Gap.Instance),
                OptionalGap.Instance,
                new Word("="), OptionalGap.Instance,
                new Word(">"),
                OptionalGap.Instance,
                new Repeat(new CharExcept(';')));
            classBody.Sequences.Add(arrowMethod);

            // Comments and unsupported
            Sequence comment = new(UnitType.Comment,
                new Block(UnitType.Comment, "/*", "*/", false));
            root.Sequences.Add(comment);
            classBody.Sequences.Add(comment);
            namespaceBody.Sequences.Add(comment);

            Sequence comment2 = new(UnitType.Comment,
                new Block(UnitType.Comment, "//", "\n", false));
            root.Sequences.Add(comment2);
            classBody.Sequences.Add(comment2);
            namespaceBody.Sequences.Add(comment2);

            // Catch-all for lines no other sequence matches: any text up to ";", a line break or
            // "{", with an optional ";", tagged Unsupported.
            Sequence unknownAction = new(UnitType.Unsupported,
                new Repeat(new CharExcept(';', '\n', '\r', '{')),
                new OneChar(';') { IsOptional = true });
            root.Sequences.Add(unknownAction);
            namespaceBody.Sequences.Add(unknownAction);
            classBody.Sequences.Add(unknownAction);
            enumBody.Sequences.Add(unknownAction);

            // A second catch-all that takes a whole balanced brace block as Unsupported, so bodies
            // that nothing else recognises are still consumed as a unit.
            Sequence unknownAction2 = new(UnitType.Unsupported, new Block(UnitType._Irrelevant, "{", "}"));
            root.Sequences.Add(unknownAction2);
            namespaceBody.Sequences.Add(unknownAction2);
            classBody.Sequences.Add(unknownAction2);
            enumBody.Sequences.Add(unknownAction2);
        }
    }
}
