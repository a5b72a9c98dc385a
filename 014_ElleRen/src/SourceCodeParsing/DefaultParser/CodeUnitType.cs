/*
 * Classifies the code units the default parser recognizes: paired start and end markers for
 * namespaces, classes, methods, properties, accessors, blocks and enums, plus standalone kinds
 * such as imports, fields and statements.
 */
namespace ElleRen.SourceCodeParsing.DefaultParser
{
    /// <summary>
    /// Code unit type enumeration
    /// </summary>
    public enum CodeUnitType
    {
        /// <summary>
        /// Unknown is -1, so default(CodeUnitType) is NamespaceStart, not Unknown.
        /// </summary>
        Unknown = -1,
        NamespaceStart = 0,
        NamespaceEnd = 1,
        ClassStart = 2,
        ClassEnd = 3,
        MethodStart = 4,
        MethodEnd = 5,
        PropertyStart = 6,
        PropertyEnd = 7,
        PropertyGetStart = 8,
        PropertyGetEnd = 9,
        PropertySetStart = 10,
        PropertySetEnd = 11,
        FieldDefinition = 12,
        Import = 13,
        InheritanceDefinition = 14,
        BodyDefinition = 15,
        Statement = 16,
        BlockStart = 17,
        BlockEnd = 18,
        Namespace = 19,
        EnumStart = 20,
        EnumEnd = 21,
        EnumItem = 22
    }
}
