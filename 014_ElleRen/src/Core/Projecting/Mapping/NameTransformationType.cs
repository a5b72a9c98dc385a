/*
 * Ways a mapping turns a source name into a target name: another name, the same name, a case or
 * separator change, or a custom change.
 */
namespace ElleRen.Core.Projecting.Mapping;

    public enum NameTransformationType
    {
        /// <summary>
        /// Values count up from zero, and the aliases below share them, so both names cast to the
        /// same number and ToString on a shared value may return either name.
        /// </summary>
        OtherName,
        SameName,
        ChangeToPascalCase,
        ChangeToCamelCase,
        ChangeToUnderscored,
        ChangeToSpaced,
        ChangeToHypheneted,
        CapitalizeFirstLetter,
        ChangeToLowerCase,
        ChangeToUpperCase,
        RemoveWhiteSpaces,
        CustomModification,
        // the names the mapping definition form uses
        Other = OtherName,
        Same = SameName,
        PascalCase = ChangeToPascalCase,
        CamelCase = ChangeToCamelCase,
        Underscored = ChangeToUnderscored,
        Spaced = ChangeToSpaced,
        LowerCase = ChangeToLowerCase,
        UpperCase = ChangeToUpperCase,
        Custom = CustomModification
    }
