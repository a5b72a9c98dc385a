/*
 * Lists the states of a load of class data, one for each piece read. Sections lie at multiples of
 * 100. Each piece takes its section's number plus a small count, so a value over 100 shows both
 * its section and its piece. For example, FieldName is 0xce, which is 206: the sixth piece of
 * Fields.
 */
namespace ElleRen.Core.Importing.Net4Assembly
{
    internal enum DataLoadState
    {
        None = 0x0,
        /// <summary>
        /// The sections are Class 100, Fields 200, Methods 300 and MethodParameters 400, and the
        /// pieces of Class run from 101 to 104.
        /// </summary>
        Class = 0x64,
        Fields = 0xc8,
        Methods = 0x12c,
        MethodParameters = 0x190,
        ClassName = 0x65,
        ClassFullName = 0x66,
        ClassIsEnumeration = 0x67,
        ClassNamespace = 0x68,
        FieldIsStatic = 0xc9,
        FieldIsPublic = 0xca,
        FieldIsPrivate = 0xcb,
        FieldIsFamily = 0xcc,
        FieldIsAssembly = 0xcd,
        FieldName = 0xce,
        FieldType = 0xcf,
        MethodIsStatic = 0x12d,
        MethodIsAbstract = 0x12e,
        MethodIsVirtual = 0x12f,
        MethodIsPublic = 0x130,
        MethodIsPrivate = 0x131,
        MethodIsFinal = 0x132,
        MethodIsFamily = 0x133,
        MethodIsConstructor = 0x134,
        MethodIsAssembly = 0x135,
        MethodName = 0x136,
        MethodReturnType = 0x137,
        MethodParametersCount = 0x138,
        MethodParameterName = 0x191,
        MethodParameterType = 0x192,
        MethodParameterIsIn = 0x193,
        MethodParameterIsOut = 0x194,
        MethodParameterIsRetval = 0x195,
        MethodParameterIsOptional = 0x196,
        /// <summary>
        /// Exit is -1, below every section, while None is 0.
        /// </summary>
        Exit = -1
    }
}
