/*
 * Compares two models by their diagrams and then by their nested models, building one result with
 * a detail entry for each compared item. Diagrams and nested models are matched between the two
 * sides by a key chosen from the comparison method: Uid for Exact, and Name for ByName and
 * ByCustomId. Matched diagrams go through DiagramComparer. Unmatched ones are compared against an
 * empty unbound diagram and marked OnlyLeft or OnlyRight. The overall result is Identical only
 * when both parts report no difference.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ElleRen.Core.Projecting;
using ElleRen.Core.Common;

namespace ElleRen.Core.Comparison
{
	public class ModelComparer
	{
		private ComparisonMethod method;
		private Model leftModel;
		private Model rightModel;


		public ComparisonMethod Method
		{
			get { return method; }
			set { method = value; }
		}
		public Model LeftModel
		{
			get { return leftModel; }
			set { leftModel = value; }
		}

		public Model RightModel
		{
			get { return rightModel; }
			set { rightModel = value; }
		}


		public ModelComparer(Model leftModel, Model rightModel, ComparisonMethod method)
		{
			this.leftModel = leftModel;
			this.rightModel = rightModel;
			this.method = method;
		}

		public ComparisonResult Compare()
		{
			var result = new ComparisonResult();
			var details = new List<ComparedItem>();
			result.Details = details;
			bool identical = true;

			identical &= CompareDiagrams(result, details);

			// Nested models are handed to ProjectComparer as keyed dictionaries, and its details
			// follow the diagram details in the same list.
			var result2 = ProjectComparer.CompareModels(method, GetModels(leftModel), GetModels(rightModel));
			identical &= result2.OverallResult == ComparisonResultType.Identical;
			result.Details.AddRange(result2.Details);


			result.OverallResult = identical ? ComparisonResultType.Identical : ComparisonResultType.Different;
			return result;
		}

        /// <summary>
        /// Any unlisted method gives an empty dictionary, so no nested models are compared.
        /// ToDictionary throws on duplicate keys, for example when two nested models share one name
        /// under ByName.
        /// </summary>
        private Dictionary<string, Model> GetModels(Model model)
        {
            switch (method)
            {
                case ComparisonMethod.Exact:
                    return model.NestedModels.ToDictionary(x => x.Uid);
                case ComparisonMethod.ByName:
                    return model.NestedModels.ToDictionary(x => x.Name);
                case ComparisonMethod.ByCustomId:
                    return model.NestedModels.ToDictionary(x => x.Name);
                default:
                    return new Dictionary<string, Model>();
            }
        }

		private bool CompareDiagrams(ComparisonResult result, List<ComparedItem> details)
		{
			bool identical = true;

			var leftItems = GetItems(leftModel);
			var rightItems = GetItems(rightModel);


			foreach (var item in leftItems)
			{
				if (rightItems.ContainsKey(item.Key))
				{
					Diagram rightItem = rightItems[item.Key];
					var comparer = new DiagramComparer(item.Value, rightItem, method);
					var compareResult = comparer.Compare();
					if (compareResult.OverallResult == ComparisonResultType.Identical)
					{
						details.Add(new ComparedItem(ComparedItemType.Diagram, ComparisonResultType.Identical, item.Value.Name, item.Value, compareResult.Details));
					}
					else
					{
						details.Add(new ComparedItem(ComparedItemType.Diagram, ComparisonResultType.Different, item.Value.Name, item.Value, compareResult.Details));
						identical = false;
					}
				}
				else
				{
					// Comparing against an empty diagram still yields details for everything the
					// left-only diagram holds.
					var comparer = new DiagramComparer(item.Value, Diagram.GetEmptyUnboundDiagram(), method);
					var compareResult = comparer.Compare();
					details.Add(new ComparedItem(ComparedItemType.Diagram, ComparisonResultType.OnlyLeft, item.Value.Name, item.Value, compareResult.Details));
					identical = false;
				}
				// Removing each left key leaves only right-only diagrams in rightItems. For
				// example, left {A,B} and right {B,C} leave {C}, so A is OnlyLeft, B is compared
				// and C is OnlyRight.
				rightItems.Remove(item.Key);
			}

			if (rightItems.Count > 0)
			{
				identical = false;
				foreach (var item in rightItems)
				{
					var comparer = new DiagramComparer(Diagram.GetEmptyUnboundDiagram(), item.Value, method);
					var compareResult = comparer.Compare();
					details.Add(new ComparedItem(ComparedItemType.Diagram, ComparisonResultType.OnlyRight, item.Value.Name, item.Value, compareResult.Details));
				}
			}

			return identical;
		}


        /// <summary>
        /// Uses the same keying as GetModels, but for the model's diagrams; duplicate keys make
        /// ToDictionary throw.
        /// </summary>
        private Dictionary<string, Diagram> GetItems(Model model)
        {
            switch (method)
            {
                case ComparisonMethod.Exact:
                    return model.Diagrams.ToDictionary(x => x.Uid);
                case ComparisonMethod.ByName:
                    return model.Diagrams.ToDictionary(x => x.Name);
                case ComparisonMethod.ByCustomId:
                    return model.Diagrams.ToDictionary(x => x.Name);
                default:
                    return new Dictionary<string, Diagram>();
            }
        }
	}
}
