/*
 * A static registry of named Numbering objects with two predefined multi-level schemes. Each
 * scheme adds itself to the dictionary through the Numbering(set, name) constructor while its
 * static field is being initialised. The object initialiser then sets IsMultiLevel and Levels on
 * that same registered instance. The dictionary field is declared first, so it already exists when
 * those initialisers run.
 */
using System.Collections.Generic;

namespace GarreTix.Common.TextRendering
{
    public static class NumberingSet
    {
        static Dictionary<string, Numbering> numberings = new Dictionary<string, Numbering>();

        /// <summary>
        /// Returns null for an unknown name; a null name makes ContainsKey throw.
        /// </summary>
        public static Numbering? GetNumbering(string name)
        {
            if(numberings.ContainsKey(name))
            {
                return numberings[name];
            }
            return null;
        }

        /// <summary>
        /// Heading numbers without a trailing dot for levels 0 to 6; level 2 uses "{0}.{1}.{2}",
        /// giving e.g. "1.2.3". The levels have no styles, so GetLevelStyle supplies default
        /// indents.
        /// </summary>
        public static Numbering MultiLevelHeadingNumbering = new Numbering(numberings, "HeadingMultiLevel")
        {
            IsMultiLevel = true,
            Levels = new List<NumberingLevel>() { new NumberingLevel(NumberingType.Numbers, "{0}", 0),
                                                    new NumberingLevel(NumberingType.Numbers, "{0}.{1}", 1),
                                                    new NumberingLevel(NumberingType.Numbers, "{0}.{1}.{2}", 2),
                                                    new NumberingLevel(NumberingType.Numbers, "{0}.{1}.{2}.{3}", 3),
                                                    new NumberingLevel(NumberingType.Numbers, "{0}.{1}.{2}.{3}.{4}", 4),
                                                    new NumberingLevel(NumberingType.Numbers, "{0}.{1}.{2}.{3}.{4}.{5}", 5),
                                                    new NumberingLevel(NumberingType.Numbers, "{0}.{1}.{2}.{3}.{4}.{5}.{6}", 6)}
        };

        /// <summary>
        /// List numbers end with a dot, and each level carries its own indentation. Both indents
        /// grow with depth: level 3 has a first-line indent of 15 and a left indent of 30.
        /// </summary>
        public static Numbering MultiLevelListNumbering = new Numbering(numberings, "ListMultiLevel")
        {
            IsMultiLevel = true,
            Levels = new List<NumberingLevel>()
            {
                new NumberingLevel(NumberingType.Numbers, "{0}.", 0, new ParagraphStyle(){FirstLineIndent = 0, LeftIndent = 10}),
                new NumberingLevel(NumberingType.Numbers, "{0}.{1}.", 1, new ParagraphStyle(){FirstLineIndent = 5, LeftIndent = 15}),
                new NumberingLevel(NumberingType.Numbers, "{0}.{1}.{2}.", 2, new ParagraphStyle(){FirstLineIndent = 10, LeftIndent = 20}),
                new NumberingLevel(NumberingType.Numbers, "{0}.{1}.{2}.{3}.", 3, new ParagraphStyle(){FirstLineIndent = 15, LeftIndent = 30}),
                new NumberingLevel(NumberingType.Numbers, "{0}.{1}.{2}.{3}.{4}.", 4, new ParagraphStyle(){FirstLineIndent = 20, LeftIndent = 35}),
                new NumberingLevel(NumberingType.Numbers, "{0}.{1}.{2}.{3}.{4}.{5}.", 5, new ParagraphStyle(){FirstLineIndent = 25, LeftIndent = 40}),
                new NumberingLevel(NumberingType.Numbers, "{0}.{1}.{2}.{3}.{4}.{5}.{6}.", 6, new ParagraphStyle(){FirstLineIndent = 30, LeftIndent = 50})
            }
        };
    }
}
