/*
 * Defines ERD relation kinds and the standard multiplicity strings written at relation ends, in
 * dotted range notation where * means unbounded.
 */
using System;
using ElleRen.DiagramItems;
using ElleRen.Properties;

namespace ElleRen.DiagramItems.ErdItems {
    /// <summary>
    /// relation types
    /// </summary>
    [Serializable]
    public enum ErdRelationType {
        /// <summary>
        /// No values are given, so the members count from zero with Custom at 0.
        /// </summary>
        Custom,
        Association,
        Identifying
    }

    /// <summary>
    /// ERD defined standart multiplicity
    /// </summary>
    public static class ErdRelationMultiplicities {
        public const string One = "1";
        public const string ZeroOrOne = "0..1";
        public const string ZeroOrMore = "0..*";
        public const string OneOrMore = "1..*";
        public const string More = "*";
    }
}
