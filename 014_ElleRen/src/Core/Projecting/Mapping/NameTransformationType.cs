namespace ElleRen.Core.Projecting.Mapping;

    /// <summary>
    /// How a name is transformed when mapping; OtherName is the first member.
    /// </summary>
    public enum NameTransformationType
    {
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
        /// <summary>
        /// Use CustomModification when none of the built-in transformations apply.
        /// </summary>
        CustomModification
    }
