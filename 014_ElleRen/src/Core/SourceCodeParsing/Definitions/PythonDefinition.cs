/*
 * Builds the grammar the parser uses to read Python source into structural units such as imports,
 * classes, enum classes, constructors, fields, properties and methods. The constructor first
 * creates shared pattern pieces: the quote rules, name, typeName, type and defaultValue. It then
 * registers block definitions for the main, namespace, enum, class and constructor bodies and
 * attaches to each the sequences allowed inside it. An IndentedBlock names the UnitType of the
 * body it opens, which ties a header such as a class line to the block definition registered with
 * that type. The two catch-all Unsupported sequences are attached last to the four blocks that get
 * them.
 */
using ElleRen.Core.SourceCodeParsing.EnhancedParser;
using ElleRen.Core.SourceCodeParsing.EnhancedParser.DefinitionUnits;

namespace ElleRen.Core.SourceCodeParsing.Definitions;

public class PythonDefinition : SourceCodeLanguageDefinition
{
    public PythonDefinition() : base("Python", false)
    {
        // Double- and single-quoted strings with a backslash escape; the same two objects are
        // added to the comment definition and to the main, namespace, enum and class bodies, but
        // not to the constructor body.
        Quote dq = new Quote("\"", "\"", @"\", 1);
        Quote sq = new Quote("'", "'", @"\", 1);

        // Triple double quotes both open and close a bounded comment, so docstrings are handled as
        // comments rather than as strings.
        CommentDefinition.AddOneLineCommentStart("#");
        CommentDefinition.AddBoundedCommentStart("\"\"\"");
        CommentDefinition.AddBoundedCommentEnd("\"\"\"");
        CommentDefinition.Quotes.Add(dq);
        CommentDefinition.Quotes.Add(sq);

        // A name starts with a letter or underscore, then may continue with letters, digits, '.'
        // or '_'. So "os.path" matches as one name: 'o' as the first char, then "s.path" through
        // the repeat.
        Sequence name = new Sequence(UnitType.Name, [
            new OneChar('_') { AllowLetters = true },
            new Repeat(new OneChar('.', '_') { AllowLetters = true, AllowNumbers = true }) { IsOptional = true }
        ]);

        // Same as name but without '.', so in "@value.setter" it ends at "value" and leaves
        // ".setter" for the following Word.
        Sequence typeName = new Sequence(UnitType.Name, [
            new OneChar('_') { AllowLetters = true },
            new Repeat(new OneChar('_') { AllowLetters = true, AllowNumbers = true }) { IsOptional = true }
        ]);

        // Matches "import x" or "import x as y"; the imported name may be dotted.
        Sequence usingStatement = new Sequence(UnitType.Using,
        [
            new Word("import"),
            Gap.Instance,
            name,
            new OptionalSequence(
            [
                new Word("as"),
                name
            ]),
            new LineEnd()
        ]);

        // A type is a name with an optional <...> part, an optional [...] part and an optional
        // "?". For example, "List[int]" gives the name "List" followed by "[int]" as an ArrayType
        // block.
        Sequence type = new Sequence(UnitType.Type,
        [
            name,
            //Generic part
            new OptionalSequence(
            [
                OptionalOneLineGap.Instance,
                new Block(UnitType.GenericTypePart, "<", ">"),
                OptionalOneLineGap.Instance
            ]),
            //Array
            new OptionalSequence(
            [
                OptionalOneLineGap.Instance,
                new Block(UnitType.ArrayType, "[", "]"),
                OptionalOneLineGap.Instance
            ]),

            OptionalOneLineGap.Instance,
            //nullable
            new Word(UnitType.NullableType, "?") { IsOptional = true },

            OptionalOneLineGap.Instance
        ]);

        // An '=' followed by a quoted string or a run of characters that stops at ';', ',', '<',
        // '(', '{', ')', '[' or ']', with bracketed blocks taken whole. For "= f(a, b)", 'f' is a
        // plain char and "(a, b)" is one block, so the inner comma does not end the value; the
        // outer comma or ')' of a parameter list does.
        OptionalSequence defaultValue = new OptionalSequence(
        [
            OptionalOneLineGap.Instance,
            new Word("="),
            OptionalOneLineGap.Instance,
            new Alternative(
            [
                new Quote("\"", "\"", @"\", 1),
                new Quote("'", "'", @"\", 1),
                new Repeat(1,
                [
                    new Alternative(
                    [
                    new CharExcept(';', ',', '<', '(', '{', ')', '[', ']'),
                    new Block(UnitType._Irrelevant, "<", ">"),
                    new Block(UnitType._Irrelevant, "(", ")"),
                    new Block(UnitType._Irrelevant, "[", "]"),
                    new Block(UnitType._Irrelevant, "{", "}")
                    ])
                ])
            ]){Type = UnitType.DefaultValue}
        ]);

        // Top level of a file: gaps, imports, classes, enums, fields, methods and the Unsupported
        // fallbacks.
        BlockDefinition mainBlock = new BlockDefinition(UnitType.Main);
        Add(mainBlock);
        mainBlock.Quotes.Add(dq);
        mainBlock.Quotes.Add(sq);

        // Whitespace wrapped as its own sequence, so a block can consume blank space as a separate
        // item; this one object is shared by several blocks.
        Sequence innerGap = new Sequence([Gap.Instance]);
        mainBlock.Sequences.Add(innerGap);
        mainBlock.Sequences.Add(usingStatement);

        // Takes the same gap and import sequences as the main block, plus classes, enums and the
        // fallbacks.
        BlockDefinition namespaceBody = new BlockDefinition(UnitType.NamespaceBody);
        Add(namespaceBody);
        namespaceBody.Quotes.Add(dq);
        namespaceBody.Quotes.Add(sq);
        namespaceBody.Sequences.Add(innerGap);
        namespaceBody.Sequences.Add(usingStatement);

        // "class Name", an optional parenthesized base list tagged Inherit, then ':' and an
        // indented ClassBody. For "class A(B, C):", the Inherit part holds type B, then type C
        // through the repeat.
        Sequence classDef = new Sequence(UnitType.Class,
        [
            new Word("class"),
            OneLineGap.Instance,
            name,
            
            //Inherit
            new OptionalSequence(UnitType.Inherit,
            [
                OptionalOneLineGap.Instance,
                new Word("("),
                OptionalOneLineGap.Instance,
                type,
                new Repeat(
                [
                    OptionalOneLineGap.Instance,
                    new Word(","),
                    OptionalOneLineGap.Instance,
                    type
                ]),
                OptionalOneLineGap.Instance,
                new Word(")")
            ]),

            OptionalOneLineGap.Instance,
            new Word(":"),
            OptionalOneLineGap.Instance,
            new LineEnd(),
            new IndentedBlock(UnitType.ClassBody)
        ]);
        namespaceBody.Sequences.Add(classDef);
        mainBlock.Sequences.Add(classDef);

        // Fits only when the base list is exactly "Enum", as in "class Color(Enum):". The same
        // text also fits classDef, which is added to the main and namespace blocks before this
        // sequence.
        Sequence enumDef = new Sequence(UnitType.Enum,
        [
            new Word("class"),
            OneLineGap.Instance,
            name,

            new Word("("),
            OptionalOneLineGap.Instance,
            new Word("Enum"),
            OptionalOneLineGap.Instance,
            new Word(")"),

            OptionalOneLineGap.Instance,
            new Word(":"),

            new IndentedBlock(UnitType.EnumBody)
        ]);
        namespaceBody.Sequences.Add(enumDef);
        mainBlock.Sequences.Add(enumDef);

        // Enum members are lines holding a name and an optional default, such as "RED = 1".
        BlockDefinition enumBody = new BlockDefinition(UnitType.EnumBody);
        Add(enumBody);
        enumBody.Quotes.Add(dq);
        enumBody.Quotes.Add(sq);
        enumBody.Sequences.Add(innerGap);
        Sequence enumItem = new Sequence(UnitType.EnumItem,
        [
            name,
            defaultValue,
            new LineEnd()
        ]);
        enumBody.Sequences.Add(enumItem);

        // Class bodies take gaps, nested enums, the constructor, fields, property getters and
        // setters, methods and the fallbacks.
        BlockDefinition classBody = new BlockDefinition(UnitType.ClassBody);
        Add(classBody);
        classBody.Quotes.Add(dq);
        classBody.Quotes.Add(sq);
        classBody.Sequences.Add(innerGap);
        classBody.Sequences.Add(enumDef);

        //Constructor
        Sequence constructor = new Sequence(UnitType.Constructor,
        [
            OptionalOneLineGap.Instance,
            new Word(UnitType.PublicModifier, "def"),
            Gap.Instance,
            new Word("__init__"),
            OptionalOneLineGap.Instance,
            new Block(UnitType.Parameters, "(", ")"),
            OptionalOneLineGap.Instance,
            new Word(":"),
            OptionalOneLineGap.Instance,
            new LineEnd(),
            new IndentedBlock(UnitType.ConstructorDefinition)
        ]);
        classBody.Sequences.Add(constructor);

        // Inside __init__, assignments to "self.x" become Field units, so instance attributes
        // count as class fields. Calls like "self.x(...)" and all other lines are matched as
        // _Irrelevant.
        BlockDefinition constructorBody = new BlockDefinition(UnitType.ConstructorDefinition);
        Add(constructorBody);
        // The value is either a {...} block, which lets a dict literal span lines, or the rest of
        // the line. For example, "self.count = 0" gives a Field named count with default value
        // "0".
        Sequence constructorAssignment = new Sequence(UnitType.Field,
        [
            OptionalOneLineGap.Instance,
            new Word(UnitType.PublicModifier, "self."),
            name,
            OptionalOneLineGap.Instance,
            new Word("="),
            new Alternative(
            [
                new Sequence(
                [
                    OptionalOneLineGap.Instance,
                    new Block(UnitType._Irrelevant, "{", "}")
                ]),
                new Repeat(
                [
                    new CharExcept('\n', '\r')
                ])
            ]){Type = UnitType.DefaultValue},
            new LineEnd()
        ]); 
        constructorBody.Sequences.Add(constructorAssignment);

        // A method call on self such as "self.setup()"; the whole line is tagged _Irrelevant.
        Sequence self = new Sequence(UnitType._Irrelevant,
        [
            OptionalOneLineGap.Instance,
            new Word("self."),
            name,
            OptionalOneLineGap.Instance,
            new Block(UnitType.GenericTypePart, "(", ")"),
            new LineEnd()
        ]);
        constructorBody.Sequences.Add(self);

        // Catches any remaining line in the constructor body. No Unsupported sequence is added to
        // that block, so this is what consumes other statements there.
        Sequence anyLine = new Sequence(UnitType._Irrelevant,
        [
            new AnyLine()
        ]);
        constructorBody.Sequences.Add(anyLine);

        // "name = rest of line", such as "MAX = 10", with '=' tagged StaticModifier. It is added
        // to the class body and the main block, so it covers class-level and module-level
        // assignments.
        Sequence field = new Sequence(UnitType.Field,
        [
            OptionalOneLineGap.Instance,
            name,
            OptionalOneLineGap.Instance,
            new Word(UnitType.StaticModifier, "="),
            new Repeat(
            [
                new CharExcept('\n', '\r')
            ]),
            new LineEnd()
        ]);
        classBody.Sequences.Add(field);
        mainBlock.Sequences.Add(field);
        
        //Property get
        Sequence propertyGet = new Sequence(UnitType.PropertyGet,
        [
            OptionalOneLineGap.Instance,
            new Word(UnitType.PublicModifier, "@property"),
            Gap.Instance,
            new Word("def"),
            OneLineGap.Instance,
            name,
            OptionalOneLineGap.Instance,
            new Sequence(
            [
                OptionalOneLineGap.Instance,
                new Word("("),
                new OptionalSequence(
                [
                    OptionalOneLineGap.Instance,
                    new Word("self"),
                    OptionalOneLineGap.Instance,
                ]),
                new Word(")")
            ]),
            new Word(":"),
            OptionalOneLineGap.Instance,
            new LineEnd(),
            new IndentedBlock(UnitType.PropertyGetBody)
        ]);
        classBody.Sequences.Add(propertyGet);

        //Property set
        Sequence propertySet = new Sequence(UnitType.PropertySet,
        [
            OptionalOneLineGap.Instance,
            new Word(UnitType.PublicModifier, "@"),
            typeName,
            new Word(".setter"),
            Gap.Instance,
            new Word("def"),
            OneLineGap.Instance,
            name,
            OptionalOneLineGap.Instance,
            new Sequence(
            [
                OptionalOneLineGap.Instance,
                new Word("("),
                new OptionalSequence(
                [
                    OptionalOneLineGap.Instance,
                    new Word("self"),
                    OptionalOneLineGap.Instance,
                    new Word(",") { IsOptional = true }
                ]),
                OptionalOneLineGap.Instance,
                new Sequence(UnitType.Parameter,
                [
                    new Word("*") { IsOptional = true },
                    new Word("*") { IsOptional = true },
                    name
                ]),
                new Word(")")
            ]),
            new Word(":"),
            OptionalOneLineGap.Instance,
            new LineEnd(),
            new IndentedBlock(UnitType.PropertySetBody)
        ]);
        classBody.Sequences.Add(propertySet);


        //Parameter
        Sequence parameter = new Sequence(UnitType.Parameter,
        [
            new Word("*"){ IsOptional = true},
            new Word("*"){ IsOptional = true},
            name,
            new OptionalSequence(
            [
                OptionalGap.Instance,
                new Word(":"),
                OptionalGap.Instance,
                type
            ]),
            new OptionalSequence(
            [
                OptionalGap.Instance,
                defaultValue
            ])
        ]);

        //Method
        Sequence method = new Sequence(UnitType.Method,
        [
            OptionalOneLineGap.Instance,
            new Word(UnitType.PublicModifier, "def"),
            OneLineGap.Instance,
            name,
            OptionalOneLineGap.Instance,
            new Sequence(
            [
                OptionalOneLineGap.Instance,
                new Word("("),
                new OptionalSequence(
                [
                    OptionalOneLineGap.Instance,
                    new Word("self"),
                    OptionalOneLineGap.Instance,
                    new Word(",") { IsOptional = true }
                ]),
                OptionalOneLineGap.Instance,
                new OptionalSequence(
                [
                    parameter,
                    OptionalOneLineGap.Instance,
                    new Repeat(
                    [
                        OptionalOneLineGap.Instance,
                        new Word(","),
                        OptionalOneLineGap.Instance,
                        parameter,
                        OptionalOneLineGap.Instance
                    ]),
                ]),
                new Word(")")
            ]),
            new Word(":"),
            OptionalOneLineGap.Instance,
            new LineEnd(),
            new IndentedBlock(UnitType.MethodBody)
        ]);
        classBody.Sequences.Add(method);
        mainBlock.Sequences.Add(method);

        //Any other construct
        Sequence unsuported = new Sequence(UnitType.Unsupported,
        [
            new Repeat(
            [
                new CharExcept('\n', '\r')
            ]),
            new OneChar('\n'){ IsOptional = true}
        ]);
        mainBlock.Sequences.Add(unsuported);
        namespaceBody.Sequences.Add(unsuported);
        classBody.Sequences.Add(unsuported);
        enumBody.Sequences.Add(unsuported);

        //Rest
        Sequence unsuported2 = new Sequence(UnitType.Unsupported,
        [
            new Block(UnitType._Irrelevant, "{", "}")
        ]);
        mainBlock.Sequences.Add(unsuported2);
        namespaceBody.Sequences.Add(unsuported2);
        classBody.Sequences.Add(unsuported2);
        enumBody.Sequences.Add(unsuported2);
    }
}
