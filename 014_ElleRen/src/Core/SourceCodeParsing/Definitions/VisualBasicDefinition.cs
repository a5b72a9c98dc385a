/*
 * Builds the Visual Basic grammar for the enhanced source parser. The constructor first composes
 * small units: gaps that honour the space-underscore line continuation, statement terminators,
 * dotted names, attributes and default values. It then combines them into declaration sequences
 * and registers block definitions for the top level, namespaces, classes, enums, properties and
 * methods. A sequence built with BlockAction.Start names the body type whose block definition
 * parses what follows, and an End sequence closes that body. Property and method bodies are not
 * parsed statement by statement; each is consumed line by line up to its End line. The main,
 * namespace, class and enum lists each get a catch-all last that tags an unmatched line as
 * Unsupported.
 */
using System;
using ElleRen.Core.SourceCodeParsing.EnhancedParser;
using ElleRen.Core.SourceCodeParsing.EnhancedParser.DefinitionUnits;

namespace ElleRen.Core.SourceCodeParsing.Definitions;

/// <summary>
/// The whole grammar is assembled in the constructor. The same unit instances, such as gap, type
/// and colon, are shared by many parent sequences, so changing one changes every declaration that
/// uses it.
/// </summary>
public class VisualBasicDefinition : SourceCodeLanguageDefinition
{
    public VisualBasicDefinition()
        : base("VisualBasic", false)
    {
        //vb is case insensitive
        IsCaseInsensitive = true;

        // A string literal runs from one double quote to the next, and a doubled quote inside
        // counts as an escape rather than the end. For example, "say ""hi""" stays one literal.
        // The same instance is given to the comment definition and to every block definition
        // below.
        Quote quote = new Quote("\"", "\"", "\"\"");

        // An apostrophe starts a one-line comment that runs to the end of the line.
        CommentDefinition.AddOneLineCommentStart("'", CommentType.Standard, false);
        // A hash also starts a one-line comment for the comment definition. Lines such as #Region
        // are still matched as regions by the @region and endRegion sequences in the block lists.
        CommentDefinition.AddOneLineCommentStart("#", CommentType.Standard, false);
        CommentDefinition.Quotes.Add(quote);

        // A required separator between words. The first branch accepts whitespace, an underscore,
        // a line end and optional indentation, which is the line-continuation form. For example,
        // "Inherits _" followed by a next line "Base" still counts as one gap before Base. The
        // second branch is plain same-line whitespace.
        Alternative gap = new Alternative(
                new Sequence(OneLineGap.Instance, new Word("_"), new LineEnd(), new OptionalOneLineGap()),
                OneLineGap.Instance);

        // Same two branches as gap, but marked optional, so it also matches when there is no
        // whitespace at all. For example, it allows both "Foo (Of T)" and "Foo(Of T)".
        Alternative oneLineOptionalGap = new Alternative(
                new Sequence(OneLineGap.Instance, new Word("_"), new LineEnd(), new OptionalOneLineGap()),
                OneLineGap.Instance) { IsOptional = true };

        // Statement terminator used to end almost every declaration. It is either a line end or a
        // ':' separator, each with optional surrounding spaces. So "Imports System : Imports
        // System.IO" yields two Using units from a single line.
        Alternative colon = new Alternative(
                new Sequence(new OptionalOneLineGap(), new LineEnd(), new OptionalOneLineGap()),
            new Sequence(new OptionalOneLineGap(), new Word(":"), new OptionalOneLineGap()));

        // Matches '#', optional space, "region", and then everything up to the line end. For
        // example, #Region "Helpers" becomes one BeginRegion unit, with the label kept inside the
        // repeated characters.
        Sequence @region = new Sequence(UnitType.BeginRegion,
            new OneChar('#'),
            OptionalGap.Instance,
            new Word("region"),
            new Repeat(new CharExcept('\r', '\n')),
            new LineEnd());

        // Unlike @region, this needs a gap between "end" and "region". So "#End Region" matches,
        // while "#EndRegion" falls through to other sequences.
        Sequence endRegion = new Sequence(UnitType.EndRegion,
            new OneChar('#'),
            OptionalGap.Instance,
            new Word("end"),
            Gap.Instance,
            new Word("region"),
            new Repeat(new CharExcept('\r', '\n')),
            new LineEnd());

        // An attribute is an angle-bracket block such as <Serializable()>, followed by an optional
        // gap. The optional gap accepts a continuation, so the attribute may sit on the line above
        // its declaration when it ends with " _".
        Sequence annotation = new Sequence(UnitType.Annotation,
            new Block(UnitType.AnnotationBody, "<", ">", true, true),
            oneLineOptionalGap);

        // A possibly qualified name. Each segment starts with a letter, underscore or '[' and
        // continues with letters, digits or underscores, with an optional closing ']'. A leading
        // digit therefore does not start a name. For example, "System.Collections.Generic" is
        // matched as "System" followed by two repeated ".segment" parts, and "[Class]" is accepted
        // as an escaped name.
        Sequence type = new Sequence(UnitType.Name,
            new OneChar('_', '[') { AllowLetters = true },
            new Repeat(new OneChar('_') { AllowLetters = true, AllowNumbers = true }) { IsOptional = true },
            new OneChar(']') { IsOptional = true },
            new Repeat(
                 new OneChar('.'),
                 new OneChar('_', '[') { AllowLetters = true },
                 new Repeat(new OneChar('_') { AllowLetters = true, AllowNumbers = true }) { IsOptional = true },
                 new OneChar(']') { IsOptional = true })//multiple levels of parents
            );

        // An Imports statement yields a Using unit holding the qualified name, for example
        // "Imports System.Text" followed by a line end.
        Sequence importsNamespace = new Sequence(UnitType.Using,
            new Word("imports"),
            gap,
            type,
            colon);


        // Opens a NamespaceBody block. The name may be dotted, as in "Namespace Company.Tools",
        // and the header must end with a terminator.
        Sequence startNamespace = new Sequence(UnitType.Namespace, BlockAction.Start, UnitType.NamespaceBody,
            new Word("namespace"),
            gap,
            type,
            colon);

        Sequence endNamespace = new Sequence(UnitType.Namespace, BlockAction.End, UnitType.NamespaceBody,
            new Word("end"),
            gap,
            new Word("namespace"),
            colon);


        /***********************************************************/
        Sequence genericTypePart = new Sequence(UnitType.Type,
          type,
          new OptionalSequence(oneLineOptionalGap, new Block(UnitType.GenericTypePart, "(", ")"), oneLineOptionalGap),
          new OptionalSequence(oneLineOptionalGap, new Block(UnitType.ArrayType, "(", ")"), oneLineOptionalGap),
          oneLineOptionalGap,
          new Word(UnitType.NullableType, "?") { IsOptional = true },
          oneLineOptionalGap);

        // A loose token for bare values. It may begin with '[', '.', '_', '-', a letter, a digit
        // or a symbol, and then runs on through letters, digits, symbols, dots and underscores.
        // For example, "-1", "42" and "Color.Red" each match as one value.
        Sequence typeNamespaceName = new Sequence(
            new OneChar('[', '.', '_', '-') { AllowLetters = true, AllowNumbers = true, AllowSymbols = true },
            new Repeat(
                new OneChar('.', '_') { AllowLetters = true, AllowNumbers = true, AllowSymbols = true }) { IsOptional = true },
            new OneChar(']') { IsOptional = true }
            );

        // The right-hand side of an initializer. The alternatives are: a string literal with an
        // optional c suffix (a char literal such as "x"c); New plus a type with an optional brace
        // initializer; a bare token; or a bare brace block such as {1, 2, 3}. The New branch uses
        // genericTypePart, so "New List(Of Integer) From {1}" keeps the generic part as its own
        // unit.
        Alternative valueExpression = new Alternative(
            new Sequence(
                new Quote("\"", "\"", "\"\""),
                new Word("c") { IsOptional = true }),
            new Sequence(
                new Word("new"),
                gap,
                genericTypePart,
                oneLineOptionalGap,
                new Block(UnitType._Irrelevant, "{", "}", true, true) { IsOptional = true }),
            typeNamespaceName,
            new Block(UnitType._Irrelevant, "{", "}", true, true));

        // Optional "= value" tail shared by fields, enum items, parameters and single-line
        // properties. The value is wrapped in a DefaultValue unit, and more values may follow
        // after + or &. After the operator, the next value may sit on a new line. For example, "=
        // "Hello, " &" followed by a line "World" gives one DefaultValue covering both parts.
        Sequence n_val = new OptionalSequence(
            oneLineOptionalGap,
            new Word("="),
            oneLineOptionalGap,
            new Sequence(UnitType.DefaultValue,
                valueExpression,
                new Repeat(
                    oneLineOptionalGap,
                    new Alternative(new Word("+"), new Word("&")),
                    new Alternative(
                        new Sequence(new OptionalOneLineGap(), new LineEnd(), new OptionalOneLineGap()),
                        oneLineOptionalGap),
                    valueExpression)));

        /***********************************************************/
        Sequence document_mainblock = new Sequence(Gap.Instance);

        // Definition for the top level of a file. document_mainblock consumes whitespace between
        // statements. More sequences are appended below, including classes, enums, comment lines
        // and the Unsupported fallback, so its final order is the order of those Add calls.
        BlockDefinition document_mainblock_definition = new BlockDefinition(UnitType.Main)
        {
            Quotes = { quote },
            Sequences = { document_mainblock, @region, endRegion, importsNamespace, startNamespace }
        };
        // The definition is registered while its Sequences list is still incomplete; the later
        // Sequences.Add calls extend this same list.
        Add(document_mainblock_definition);


        // Starts with the same list as the top level, so Imports, nested namespaces and regions
        // are accepted inside a namespace too.
        BlockDefinition namespace_body_definition = new BlockDefinition(UnitType.NamespaceBody)
        {
            Quotes = { quote },
            Sequences = { document_mainblock, @region, endRegion, importsNamespace, startNamespace }
        };
        Add(namespace_body_definition);
        /***********************************************************/

        Alternative accessDesignation = new Alternative(
            new Word(UnitType.PublicModifier, "public"),
            new Word(UnitType.ProtectedModifier, "protected"),
            new Word(UnitType.PackageModifier, "friend"),
            new Word(UnitType.PrivateModifier, "private"),
            new Sequence(UnitType.PackageProtectedModifier, new Word("friend"), gap, new Word("protected"))
            );



        /***********************************************************/
        Sequence genericCondition_type = new Sequence(UnitType.GenericConditionType,
             new Alternative(
                 new Sequence(new Word("new"), oneLineOptionalGap, new Block(UnitType._Irrelevant, "(", ")")),
                 genericTypePart));


        /***********************************************************/

        Sequence startClass = new Sequence(UnitType.Class, BlockAction.Start, UnitType.ClassBody,
            //inclusive Annotation
            new OptionalSequence(annotation),
            //inclusive AccessDesignation
            new OptionalSequence(accessDesignation, gap),
            new OptionalSequence(
                new Alternative(
                new Word(UnitType.SealedModifier, "notinheritable"),
                new Word(UnitType.StaticModifier, "shared"),
                new Word(UnitType.AbstractModifier, "mustinherit")),
            gap),
            //inclusive Partial
            new OptionalSequence(
                new Word(UnitType.Partial, "partial"),
                gap),
            new Alternative(
                new Word("class"),
                new Word(UnitType.StaticModifier, "module"),
                new Word(UnitType.StructModifier, "structure"),
                new Word(UnitType.InterfaceModifier, "interface")),
            gap,
            type,
            //inclusive generic part
            new OptionalSequence(UnitType.GenericParameters,
                oneLineOptionalGap,
                new Word("("),
                oneLineOptionalGap,
                new Word("of"),
                gap,
                type,
                new Repeat(
                    oneLineOptionalGap,
                    new Word(","),
                    oneLineOptionalGap,
                    type),
                oneLineOptionalGap,
                new Word(")")),
            //Inheritance
            new OptionalSequence(UnitType.Inherit,
                new Repeat(1, colon),
                new Word("inherits"),
                gap,
                genericTypePart,
                new Repeat(
                    oneLineOptionalGap,
                    new Word(","),
                    oneLineOptionalGap,
                    genericTypePart)),
            //Interfaces
            new OptionalSequence(UnitType.Inherit,
                new Repeat(1, colon),
                new Word("implements"),
                gap,
                genericTypePart,
                new Repeat(
                    oneLineOptionalGap,
                    new Word(","),
                    oneLineOptionalGap,
                    genericTypePart)),
                new OptionalSequence(
                    new Repeat(
                        new Sequence(UnitType.GenericCondition,
                        oneLineOptionalGap,
                        new Word("where"),
                        gap,
                        type,//generic name
                        oneLineOptionalGap,
                        new Word(":"),
                        oneLineOptionalGap,
                        genericCondition_type,
                        new Repeat(
                            oneLineOptionalGap,
                            new Word(","),
                            oneLineOptionalGap,
                            genericCondition_type),
                        oneLineOptionalGap)
                        )),
                        oneLineOptionalGap,
                        colon);

        // startClass takes an optional attribute, then access, then one of NotInheritable, Shared
        // or MustInherit, then Partial. Unlike the AnyOrder groups used for members, these must
        // appear in that order. Module is tagged StaticModifier, and Structure and Interface carry
        // their own modifier tags. The Inherits and Implements clauses are each preceded by
        // Repeat(1, colon), so they come after a line end or ':'. For example, "Public Class
        // Foo(Of T)" with "Inherits Base" on the next line gives GenericParameters and an Inherit
        // unit, and opens ClassBody.
        namespace_body_definition.Sequences.Add(startClass);
        // The class start is also accepted at the top level, so a class outside any Namespace
        // block is recognised.
        document_mainblock_definition.Sequences.Add(startClass);

        // Matches End Class, End Structure or End Interface followed by a terminator, and ends the
        // block that the class start opened.
        Sequence endClass = new Sequence(UnitType._Irrelevant, BlockAction.End, UnitType._Irrelevant,
            new Word("end"),
            gap,
            new Alternative(
                new Word("class"),
                new Word("structure"),
                new Word("interface")),
            colon);

        namespace_body_definition.Sequences.Add(endClass);
        document_mainblock_definition.Sequences.Add(endClass);

        /***********************************************************/
        Sequence startEnum = new Sequence(UnitType.Enum, BlockAction.Start, UnitType.EnumBody,
            //inclusive Annotation
            new OptionalSequence(annotation),
            //inclusive accessDesignation
            new OptionalSequence(accessDesignation, gap),
            new Word("enum"),
            gap,
            type,
            oneLineOptionalGap,
            new OptionalSequence(UnitType.Inherit,
                oneLineOptionalGap,
                new Word("as"),
                oneLineOptionalGap,
                genericTypePart),
            colon);

        // startEnum takes an optional attribute, access, "Enum" and a name. An optional "As
        // Byte"-style base type is recorded as an Inherit unit. It opens EnumBody.
        namespace_body_definition.Sequences.Add(startEnum);
        document_mainblock_definition.Sequences.Add(startEnum);

        // Closes EnumBody. It is also listed inside enum_body_definition, which is where End Enum
        // is actually met once the body is open.
        Sequence endEnum = new Sequence(UnitType._Irrelevant, BlockAction.End, UnitType.EnumBody,
            new Word("end"),
            gap,
            new Word("enum"),
            colon);

        namespace_body_definition.Sequences.Add(endEnum);
        document_mainblock_definition.Sequences.Add(endEnum);

        // Inside an enum, only regions, whitespace, End Enum, attributes, enum items and the
        // Unsupported fallback are recognised.
        BlockDefinition enum_body_definition = new BlockDefinition(UnitType.EnumBody)
        {
            Quotes = { quote },
            Sequences = { @region, endRegion, document_mainblock, endEnum, annotation }
        };
        Add(enum_body_definition);

        // One member per statement: an optional attribute, a name and an optional default value.
        // For example, "Red = 1" yields an EnumItem with Name Red and DefaultValue 1, and "Green"
        // alone yields an EnumItem without a value.
        Sequence enum_item = new Sequence(UnitType.EnumItem,
            new OptionalSequence(annotation),
            type,
            n_val,
            oneLineOptionalGap,
            colon);

        enum_body_definition.Sequences.Add(enum_item);

        // Class bodies accept nested classes and enums. Fields, properties, constructors,
        // delegates, methods, events, comment lines and the fallback are appended to this list
        // afterwards.
        BlockDefinition classBodyBlockDefinition = new BlockDefinition(UnitType.ClassBody)
        {
            Quotes = { quote },
            Sequences = { @region, endRegion, document_mainblock, startClass, endClass, startEnum, annotation }
        };
        Add(classBodyBlockDefinition);

        // The modifiers are in an AnyOrder group, so "Shared Private" and "Private Shared" both
        // match. Each declarator after a comma becomes its own nested Field unit. For example,
        // "Private a(10), b As String = "x"" gives one Field for a with an ArrayType part "(10)",
        // and one for b with a type and a DefaultValue. The array part takes any characters up to
        // the first ')'.
        Sequence field = new Sequence(UnitType.Field,
            new OptionalSequence(annotation),
            new AnyOrder(
                new OptionalSequence(accessDesignation, gap),
                new OptionalSequence(new Word("withevents"), gap),
                new OptionalSequence(new Word(UnitType.StaticModifier, "shared"), gap),
                new OptionalSequence(new Word(UnitType.ConstantModifier, "const"), gap),
                new OptionalSequence(new Word(UnitType.ReadOnlyModifier, "readonly"), gap),
                new OptionalSequence(new Word("dim"), gap)
                ),
            new Sequence(UnitType.Field,
                    type,
                    new OptionalSequence(UnitType.ArrayType,
                        oneLineOptionalGap,
                        new Word("("),
                        new Repeat(new CharExcept(')')),
                        new Word(")")),
                    //Default initialization
                    new OptionalSequence(gap, new Word("as"), gap, new OptionalSequence(new Word("new"), gap), genericTypePart),
                    n_val
                ),
            new Repeat(
                    oneLineOptionalGap,
                    new Word(","),
                    oneLineOptionalGap,
                    new Sequence(UnitType.Field,
                        type,
                        new OptionalSequence(UnitType.ArrayType,
                            oneLineOptionalGap,
                            new Word("("),
                            new Repeat(new CharExcept(')')),
                            new Word(")")),
                        new OptionalSequence(
                            gap,
                            new Word("as"),
                            gap,
                            genericTypePart),
                            n_val)),
            colon);


        classBodyBlockDefinition.Sequences.Add(field);

        /***********************************************************/
        Sequence startProperty = new Sequence(UnitType.Property, BlockAction.Start, UnitType.PropertyBody,
            //inclusive Annotation
            new OptionalSequence(annotation),
            new AnyOrder(
                new OptionalSequence(new Word("default"), gap),
                new OptionalSequence(accessDesignation, gap),
                new OptionalSequence(
                    new Alternative(
                        new Word(UnitType.VirtualModifier, "overridable"),
                        new Word(UnitType.AbstractModifier, "mustoverride"),
                        new Word(UnitType.SealedModifier, "notoverridable")),
                    gap),
                new OptionalSequence(new Word(UnitType.OverloadModifier, "overloads"), gap),
                new OptionalSequence(new Word(UnitType.OverrideModifier, "overrides"), gap),
                new OptionalSequence(new Word(UnitType.StaticModifier, "shared"), gap),
                new OptionalSequence(new Word(UnitType.ReadOnlyModifier, "readonly"), gap),
                new OptionalSequence(new Word(UnitType.WriteOnlyModifier, "writeonly"), gap)),
                new Word("property"),
                gap,
                type,
                oneLineOptionalGap,
                new OptionalSequence(new Word("("), new Repeat(new CharExcept(')')), new Word(")")),
                oneLineOptionalGap,
                new OptionalSequence(
                    new Word("as"),
                    gap,
                    genericTypePart),
                new OptionalSequence(
                    oneLineOptionalGap,
                    new Word("implements"),
                    gap,
                    new Sequence(UnitType.CodeLine, type),
                    new Repeat(oneLineOptionalGap, new Word(","), oneLineOptionalGap, new Sequence(UnitType.CodeLine, type))),
                colon,
                oneLineOptionalGap, new Alternative(new Word("get"), new Word("set")), colon);

        // startProperty matches the expanded form only: after the header and a terminator, the
        // next statement must be Get or Set. Those words are consumed here before PropertyBody
        // opens. The parameter list is taken as raw text up to ')'. Each Implements target becomes
        // a CodeLine unit.
        classBodyBlockDefinition.Sequences.Add(startProperty);

        // A property with no accessor block, such as "Public Property Name As String = """. The As
        // clause is required, a default value is allowed, and the declaration ends at the
        // terminator. This sequence has no BlockAction, so no body is opened.
        Sequence startProperty_ReadOnly = new Sequence(UnitType.Property,
            //inclusive Annotation
            new OptionalSequence(annotation),
            new AnyOrder(
                new OptionalSequence(new Word("default"), gap),
                new OptionalSequence(accessDesignation, gap),
                new OptionalSequence(
                    new Alternative(
                        new Word(UnitType.VirtualModifier, "overridable"),
                        new Word(UnitType.AbstractModifier, "mustoverride"),
                        new Word(UnitType.SealedModifier, "notoverridable")),
                    gap),
                new OptionalSequence(new Word(UnitType.OverloadModifier, "overloads"), gap),
                new OptionalSequence(new Word(UnitType.OverrideModifier, "overrides"), gap),
                new OptionalSequence(new Word(UnitType.StaticModifier, "shared"), gap),
                new OptionalSequence(new Word(UnitType.ReadOnlyModifier, "readonly"), gap),
                new OptionalSequence(new Word(UnitType.ReadOnlyModifier, "writeonly"), gap)),
                new Word("property"),
                gap,
                type,
                oneLineOptionalGap,
                new OptionalSequence(new Word("("), new Repeat(new CharExcept(')')), new Word(")")),
                oneLineOptionalGap,
                new Word("as"),
                gap,
                genericTypePart,
                n_val,
                new OptionalSequence(
                    oneLineOptionalGap,
                    new Word("implements"),
                    gap,
                    new Sequence(UnitType.CodeLine, type),
                    new Repeat(oneLineOptionalGap, new Word(","), oneLineOptionalGap, new Sequence(UnitType.CodeLine, type))),
                colon);


        classBodyBlockDefinition.Sequences.Add(startProperty_ReadOnly);

        // Matches End Property, with optional leading indentation, and closes PropertyBody.
        Sequence endProperty = new Sequence(UnitType._Irrelevant, BlockAction.End, UnitType.PropertyBody,
                oneLineOptionalGap,
                new Word("end"),
                gap,
                new Word("property"),
                colon);

        // Also listed in the class body, so an End Property met outside an open property body is
        // still consumed as one statement.
        classBodyBlockDefinition.Sequences.Add(endProperty);

        // Every line that is not an End Property line is folded into a single PropertyBody unit.
        // Repeat(1, …) makes the unit cover at least one line, and endProperty then closes the
        // block.
        BlockDefinition propertyBodyBlockDefinition = new BlockDefinition(UnitType.PropertyBody)
        {
            Quotes = { quote },
            //will never find other elements than getter & setter
            Sequences =
            {
                new Sequence(UnitType.PropertyBody, new Repeat(1, new NotLine(endProperty))),
                endProperty,
            }
        };
        Add(propertyBodyBlockDefinition);

        /***********************************************************/
        Sequence constructor_method_sub = new Sequence(UnitType.Constructor, BlockAction.Start, UnitType.MethodBody,
            //inclusive Annotation
            new OptionalSequence(annotation),
            new AnyOrder(
                new OptionalSequence(accessDesignation, gap),
                new OptionalSequence(
                    new Alternative(
                        new Word(UnitType.VirtualModifier, "overridable"),
                        new Word(UnitType.AbstractModifier, "mustoverride"),
                        new Word(UnitType.SealedModifier, "notoverridable")),
                    gap),
                new OptionalSequence(new Word(UnitType.OverrideModifier, "overrides"), gap),
                new OptionalSequence(new Word(UnitType.OverloadModifier, "overloads"), gap),
                new OptionalSequence(new Word(UnitType.StaticModifier, "shared"), gap)),
                new Word("sub"),
                gap,
                new Word("new"),
                new Sequence(
                    oneLineOptionalGap,
                    new Word("("),
                    oneLineOptionalGap,
                    new OptionalSequence(
                        new Sequence(UnitType.Parameter,
                            new OptionalSequence(new Word("optional"), gap),
                            new OptionalSequence(new Alternative(new Word(UnitType.RefParameter, "byref"), new Word(UnitType.ValParameter, "byval")), gap),
                            new OptionalSequence(new Word("paramarray"), gap),
                            //name
                            type,//allow generic
                            new OptionalSequence(gap, new Word("as"), gap, genericTypePart),//type
                            n_val),//default value
                        oneLineOptionalGap,
                        new Repeat(oneLineOptionalGap,
                            new Word(","),//comma
                            oneLineOptionalGap,
                            new Sequence(UnitType.Parameter,
                                new OptionalSequence(new Word("optional"), gap),
                                new OptionalSequence(new Alternative(new Word(UnitType.RefParameter, "byref"), new Word(UnitType.ValParameter, "byval")), gap),
                                new OptionalSequence(new Word("paramarray"), gap),

                                type,//allow generic
                                new OptionalSequence(gap, new Word("as"), gap, genericTypePart),
                                n_val),
                            oneLineOptionalGap)),
                    new Word(")")),
                colon);

        // Constructors are "Sub New" with modifiers in any order and a parenthesised parameter
        // list, which is required even when empty. Each parameter may carry Optional, ByRef or
        // ByVal (tagged RefParameter or ValParameter), ParamArray, an As type and a default. For
        // example, "Public Sub New(ByVal name As String, Optional count As Integer = 0)" yields
        // two Parameter units, the second with DefaultValue 0, and opens MethodBody.
        classBodyBlockDefinition.Sequences.Add(constructor_method_sub);

        // Matches End Sub. It closes constructors and Sub methods, and it is one of the two lines
        // that stop the MethodBody line repeat.
        Sequence endConstructor_method_sub = new Sequence(UnitType._Irrelevant, BlockAction.End, UnitType._Irrelevant,
                oneLineOptionalGap,
                new Word("end"),
                gap,
                new Word("sub"),
                colon);

        classBodyBlockDefinition.Sequences.Add(endConstructor_method_sub);

        // Access comes before "Delegate", and the remaining modifiers come after it. Then comes
        // Sub or Function, a name, an optional "(Of …)" taken as raw text to ')', and the
        // parameter list. The optional Optional keyword is not part of these parameters. There is
        // no BlockAction, so the declaration ends at its terminator and no body is expected.
        Sequence method_delegate = new Sequence(UnitType.Delegate,
            //inclusive Annotation
            new OptionalSequence(annotation),
            new OptionalSequence(accessDesignation, gap),
            new Word("delegate"),
            gap,
            new AnyOrder(
                new OptionalSequence(new Word(UnitType.NewModifier, "shadows"), gap),
                new OptionalSequence(new Alternative(new Word(UnitType.VirtualModifier, "overridable"), new Word(UnitType.AbstractModifier, "mustoverride"), new Word(UnitType.SealedModifier, "notoverridable")), gap),
                new OptionalSequence(new Word(UnitType.OverloadModifier, "overloads"), gap),
                new OptionalSequence(new Word(UnitType.OverrideModifier, "overrides"), gap),
                new OptionalSequence(new Word(UnitType.StaticModifier, "shared"), gap),
                new OptionalSequence(new Word(UnitType.ExternModifier, "external"), gap)),
                new Alternative(new Word("sub"), new Word("function")), gap, type, oneLineOptionalGap,
                new OptionalSequence(UnitType.GenericParameter,
                    new Word("("),
                    oneLineOptionalGap,
                    new Word("of"),
                    oneLineOptionalGap,
                    new Repeat(new CharExcept(')')),
                    new Word(")")),
                new Sequence(
                    oneLineOptionalGap,
                    new Word("("),
                    oneLineOptionalGap,
                    new OptionalSequence(
                        new Sequence(UnitType.Parameter,
                            new OptionalSequence(new Alternative(new Word(UnitType.RefParameter, "byref"), new Word(UnitType.ValParameter, "byval")), gap),
                            new OptionalSequence(new Word("paramarray"), gap),

                            //Name
                            type,//allow generic
                            new OptionalSequence(gap, new Word("as"), gap, genericTypePart),
                            n_val),
                        oneLineOptionalGap,
                        new Repeat(oneLineOptionalGap,
                            new Word(","),//Comma
                            oneLineOptionalGap,
                            new Sequence(UnitType.Parameter,
                                new OptionalSequence(new Alternative(new Word(UnitType.RefParameter, "byref"), new Word(UnitType.ValParameter, "byval")), gap),
                                new OptionalSequence(new Word("paramarray"), gap),

                                //Name
                                type,//allow generic
                                new OptionalSequence(gap, new Word("as"), gap, genericTypePart),
                                n_val),
                            oneLineOptionalGap)),
                    new Word(")")),
                new OptionalSequence(oneLineOptionalGap, new Word("as"), gap, genericTypePart),
                new OptionalSequence(oneLineOptionalGap, new Word("handles"), gap, new Sequence(UnitType.CodeLine, type), new Repeat(oneLineOptionalGap, new Word(","), oneLineOptionalGap, new Sequence(UnitType.CodeLine, type)) { }),
                new OptionalSequence(oneLineOptionalGap, new Word("implements"), gap, new Sequence(UnitType.CodeLine, type), new Repeat(oneLineOptionalGap, new Word(","), oneLineOptionalGap, new Sequence(UnitType.CodeLine, type))),
                colon);

        classBodyBlockDefinition.Sequences.Add(method_delegate);


        // Shared header shape for Sub and Function declarations. It has no unit type of its own;
        // the type and block action are added by the wrapping sequence. Handles and Implements
        // targets each become CodeLine units, and an optional "As type" follows the parameters for
        // functions. For example, "Private Sub Btn_Click(sender As Object, e As EventArgs) Handles
        // Btn.Click" yields two parameters and one CodeLine for Btn.Click.
        Sequence startMethod = new Sequence(
            //inclusive Annotation
            new OptionalSequence(annotation),
            new AnyOrder(
                new OptionalSequence(accessDesignation, gap),
                new OptionalSequence(new Word(UnitType.NewModifier, "shadows"), gap),
                new OptionalSequence(new Alternative(new Word(UnitType.VirtualModifier, "overridable"), new Word(UnitType.AbstractModifier, "mustoverride"), new Word(UnitType.SealedModifier, "notoverridable")), gap),
                new OptionalSequence(new Word(UnitType.OverloadModifier, "overloads"), gap),
                new OptionalSequence(new Word(UnitType.OverrideModifier, "overrides"), gap),
                new OptionalSequence(new Word(UnitType.StaticModifier, "shared"), gap),
                new OptionalSequence(new Word(UnitType.ExternModifier, "external"), gap)),
                new Alternative(new Word("sub"), new Word("function")), gap, type, oneLineOptionalGap,
                new OptionalSequence(UnitType.GenericParameter, new Word("("), oneLineOptionalGap, new Word("of"), oneLineOptionalGap, new Repeat(new CharExcept(')')), new Word(")")),//note: generic part of method for each part that can have a generic part
                new Sequence(
                    oneLineOptionalGap,
                    new Word("("),
                    oneLineOptionalGap,
                    new OptionalSequence(
                        new Sequence(UnitType.Parameter,
                            new OptionalSequence(new Word("optional"), gap),
                            new OptionalSequence(new Alternative(
                                new Word(UnitType.RefParameter, "byref"),
                                new Word(UnitType.ValParameter, "byval")), gap),
                            new OptionalSequence(new Word("paramarray"), gap),

                            //name
                            type,//allow generic
                            new OptionalSequence(gap, new Word("as"), gap, genericTypePart),//type
                            n_val),//Default initialization
                        oneLineOptionalGap,
                        new Repeat(oneLineOptionalGap,
                            new Word(","),//Comma
                            oneLineOptionalGap,
                            new Sequence(UnitType.Parameter,
                                new OptionalSequence(new Word("optional"), gap),
                                new OptionalSequence(new Alternative(new Word(UnitType.RefParameter, "byref"), new Word(UnitType.ValParameter, "byval")), gap),
                                new OptionalSequence(new Word("paramarray"), gap),

                                type,//allow generic
                                new OptionalSequence(gap, new Word("as"), gap, genericTypePart),
                                n_val),
                            oneLineOptionalGap)),
                    new Word(")")),
                new OptionalSequence(oneLineOptionalGap, new Word("as"), gap, genericTypePart),
                new OptionalSequence(oneLineOptionalGap, new Word("handles"), gap, new Sequence(UnitType.CodeLine, type), new Repeat(oneLineOptionalGap, new Word(","), oneLineOptionalGap, new Sequence(UnitType.CodeLine, type)) { }),
                new OptionalSequence(oneLineOptionalGap, new Word("implements"), gap, new Sequence(UnitType.CodeLine, type), new Repeat(oneLineOptionalGap, new Word(","), oneLineOptionalGap, new Sequence(UnitType.CodeLine, type))),
                colon);

        new Sequence(UnitType.Method, startMethod);

        // Wraps the header so that a match becomes a Method unit and opens MethodBody.
        Sequence startMethod_Class = new Sequence(UnitType.Method, BlockAction.Start, UnitType.MethodBody,
            startMethod);

        classBodyBlockDefinition.Sequences.Add(startMethod_Class);


        // Matches End Function, with optional indentation, as the counterpart of End Sub for
        // function bodies.
        Sequence endMethod_Class = new Sequence(UnitType._Irrelevant, BlockAction.End, UnitType._Irrelevant,
                oneLineOptionalGap,
                new Word("end"),
                gap,
                new Word("function"),
                colon);

        classBodyBlockDefinition.Sequences.Add(endMethod_Class);


        /**********************************************************/
        BlockDefinition methodBodyBlockDefinition = new BlockDefinition(UnitType.MethodBody)
        {
            Quotes = { quote },
            Sequences =
            {
                new Sequence(UnitType.MethodBody, new Repeat(1, new NotLine(endConstructor_method_sub, endMethod_Class))),
                endConstructor_method_sub,
                endMethod_Class,
            }
        };
        // A method body folds every line into one MethodBody unit until it reaches an End Sub or
        // End Function line. Statements inside a method are therefore not parsed, and either end
        // line closes the block.
        Add(methodBodyBlockDefinition);

        /**********************************************************/
        Sequence event_ = new Sequence(UnitType.Event,
            new OptionalSequence(accessDesignation, gap),
            new OptionalSequence(new Word(UnitType.NewModifier, "shadows"), gap),
            new OptionalSequence(new Alternative(new Word(UnitType.AbstractModifier, "mustOverride"), new Word(UnitType.VirtualModifier, "overridable"), new Word(UnitType.SealedModifier, "notoverridable")), gap),
            new OptionalSequence(new Word(UnitType.OverrideModifier, "overrides"), gap),
            new OptionalSequence(new Word(UnitType.StaticModifier, "shared"), gap),
            new OptionalSequence(new Word(UnitType.ExternModifier, "external"), gap),
            new Word("Event"),
            gap,
            genericTypePart,
            type,
            colon
            );


        // Event declarations are recognised only in class bodies. Their modifiers must follow the
        // fixed listed order, and the declaration ends at a terminator without opening a block.
        classBodyBlockDefinition.Sequences.Add(event_);

        /**************************************************************/

        Sequence vbdoc = new Sequence(UnitType.Comment,
            new Block(UnitType.Comment, "'", "\n"));

        // The vbdoc sequence turns a line starting with an apostrophe, up to the newline, into a
        // Comment unit. It is added to the top-level, class and namespace lists but not to the
        // enum list.
        document_mainblock_definition.Sequences.Add(vbdoc);
        classBodyBlockDefinition.Sequences.Add(vbdoc);
        namespace_body_definition.Sequences.Add(vbdoc);

        /**************************************************************/

        Sequence unsupported = new Sequence(UnitType.Unsupported,
            new Repeat(new CharExcept('\n', '\r')),
            new AnyOrder(
            new OneChar('\r'),
            new OneChar('\n')));

        // The unsupported sequence takes every character up to a line break plus the break
        // characters, and tags the line as Unsupported. It is appended last to the top-level,
        // namespace, class and enum lists. Property and method bodies do not get it, because their
        // line repeats already consume whole lines.
        document_mainblock_definition.Sequences.Add(unsupported);
        namespace_body_definition.Sequences.Add(unsupported);
        classBodyBlockDefinition.Sequences.Add(unsupported);
        enum_body_definition.Sequences.Add(unsupported);

    }
}
