/*
 * Classifies a drawing by analysing its strokes into a definition and comparing it with every
 * stored definition. Each of the ten difference values is a separate vote, won by the definition
 * with the lowest value. The votes are weighted, and the element type with the highest total is
 * returned. A single lazily created instance holds the default database reference. AddDefinition
 * trains it by analysing new strokes and appending them to that database.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using ElleRen.Drawing;
using ElleRen.Core.DiagramItems;
using ElleRen.Core.MetaModel;

namespace ElleRen.HandwritingRecognition
{
	public class StandardRecognizer
	{
		static readonly Object padlock = new Object();
        
		/// <summary>
		/// Captured once when the singleton is created. A later call to LoadDefaultDatabase
		/// replaces the static instance but is not seen here.
		/// </summary>
		private DefinitionDatabase definitions = DefinitionDatabase.DefaultDatabase;

		private static StandardRecognizer instance;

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

		StandardRecognizer()
		{
		}

        public StereotypedType Recognize(StrokeCollection strokes)
		{
			// With no stored definitions there is nothing to vote on, and First() below would fail
			// on an empty result list.
			if (definitions.Definitions.Count == 0) return null;

			ElementDefinition def = new ElementDefinition(strokes);
			def.AnalyzeStrokes();

			List<KeyValuePair<StereotypedType, List<double>>> finalResult = new List<KeyValuePair<StereotypedType, List<double>>>();

			foreach (ElementDefinition ped in definitions.Definitions)
			{
				finalResult.Add(new KeyValuePair<StereotypedType, List<double>>(ped.ElementType, ped.GetDifference(def)));
			}

			List<StereotypedType> names = new List<StereotypedType>();
			Dictionary<StereotypedType, int> scores = new Dictionary<StereotypedType, int>();

			// One weight per difference index. Example: type A wins indexes 0, 1 and 8 for 10 + 10
			// + 20 = 40. Type B wins the other seven for 11 * 4 + 12 * 2 + 15 = 83, so B is
			// returned.
			int[] weights = new int[] { 10, 10, 11, 11, 11, 11, 12, 12, 20, 15 };

			for (int i = 0; i < finalResult.First().Value.Count; ++i)
			{
				// The lowest difference wins each index. OrderBy is stable, so ties go to the
				// definition that comes first in the database.
				var highest = (from x in finalResult
							  orderby x.Value[i] ascending
							  select x.Key).FirstOrDefault();

				names.Add(highest);

				if (scores.ContainsKey(highest))
				{
					scores[highest] += weights[i];
				}
				else
				{
					scores.Add(highest, weights[i]);
				}
			}

			var winner = (from x in scores
						 orderby x.Value descending
						 select x).FirstOrDefault();

			return winner.Key;
		}

        public void AddDefinition(StereotypedType entityType, StrokeCollection strokes)
		{
			ElementDefinition def = new ElementDefinition();
			def.ElementType = entityType;
			def.Strokes = strokes;

			def.AnalyzeStrokes();

			// Appended to the shared database in memory only. Nothing reaches the file until
			// DefinitionDatabase.Save is called.
			definitions.AddDefinition(def);
		}
	}
}
