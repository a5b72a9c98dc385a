namespace GarreTix.Common.Utils
{
    /// <summary>
    /// A piece of a SpecialSplitter pattern: literal text, a named value or a group of values.
    /// </summary>
    internal interface IPatternItem
    {
    }
}
