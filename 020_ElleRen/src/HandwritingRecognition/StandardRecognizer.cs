/*
 * Classifies a handwritten stroke set as one of the element types stored in the default definition
 * database, and adds new training definitions to it. Recognize analyzes the strokes, scores them
 * against every stored definition, and lets each of the ten scores vote with a fixed weight for
 * the type whose definition scored lowest. The type with the largest sum of votes wins.
 */
using System.Collections.Generic;
using System.Linq;
using ElleRen.Core.DiagramItems;
using ElleRen.Drawing;

namespace ElleRen.HandwritingRecognition
{
    public class StandardRecognizer
    {
        #region Singleton Pattern

        private StandardRecognizer()
        {

        }

        private static readonly object padlock = new object();
        static StandardRecognizer instance;

        /// <summary>
        /// Lazily creates the single instance under a lock, so concurrent first calls still produce
        /// one instance.
        /// </summary>
        public static StandardRecognizer Instance
        {
            get
            {
                lock (padlock)
                {
                    if (instance == null)
                    {
                        instance = new StandardRecognizer();
                    }

                    return instance;
                }
            }
        }

        #endregion

        /// <summary>
        /// Captured once when the instance is created, so DefinitionDatabase.LoadDefaultDatabase
        /// must run before the first Instance access.
        /// </summary>
        DefinitionDatabase definitions = DefinitionDatabase.DefaultDatabase;

        /// <summary>
        /// Returns null when the database holds no definitions.
        /// </summary>
        public StereotypedType Recognize(StrokeCollection strokes)
        {
            if (definitions.Definitions.Count == 0)
            {
                return null;
            }

            ElementDefinition def = new ElementDefinition(strokes);
            def.AnalyzeStrokes();

            var differences = new List<KeyValuePair<StereotypedType, List<double>>>();

            foreach (var definition in definitions.Definitions)
            {
                // Each stored definition is compared against the new one, giving ten scores per
                // stored definition.
                differences.Add(new KeyValuePair<StereotypedType, List<double>>(definition.ElementType, definition.GetDifference(def)));
            }

            var results = new List<StereotypedType>();
            var types = new Dictionary<StereotypedType, int>();
            // One weight per score index; the pixel score (20) and the total (15) count most. All
            // ten sum to 123.
            var weights = new int[] { 10, 10, 11, 11, 11, 11, 12, 12, 20, 15 };

            // For each score index, the stored definition with the smallest value casts that
            // index's weight for its type; on ties, the earlier definition in the database wins.
            // For example, if type A wins indices 0, 1, 8 and 9 (10 + 10 + 20 + 15 = 55) and B
            // wins the other six (68), B is returned.
            for(int i = 0;i<differences.First().Value.Count;i++)
            {
                StereotypedType result = differences
                    .OrderBy(x => x.Value[i])
                    .FirstOrDefault().Key;

                results.Add(result);

                if (types.ContainsKey(result))
                {
                    types[result] += weights[i];
                }
                else
                {
                    types.Add(result, weights[i]);
                }
            }

            var mostPopular = types
                .OrderByDescending(x => x.Value)
                .FirstOrDefault();

            return mostPopular.Key;
        }

        /// <summary>
        /// Analyzes the strokes right away so the stored definition carries its features; the
        /// database is changed in memory only, and is not saved here.
        /// </summary>
        public void AddDefinition(StereotypedType entityType, StrokeCollection strokes)
        {
            ElementDefinition definition = new ElementDefinition();
            definition.ElementType = entityType;
            definition.Strokes = strokes;
            definition.AnalyzeStrokes();
            definitions.AddDefinition(definition);
        }
    }
}
