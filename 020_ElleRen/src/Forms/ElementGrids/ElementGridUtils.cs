/*
 * Tracks deselection by adding, to a caller-owned list, items that are in the old selection but
 * not the new one, then taking back any that are selected again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ElleRen.Core.Projecting;

namespace ElleRen.Forms.ElementGrids
{
    public static class ElementGridUtils
	{
		public static List<IModelElement> UpdateElements(List<IModelElement> removedElements, List<IModelElement> oldSelectedElements, List<IModelElement> newSelectedElements)
		{
			foreach (IModelElement element in oldSelectedElements)
			{
				if (!newSelectedElements.Contains(element))
				{
					removedElements.Add(element);
				}
			}

			// This pass also removes items left from earlier calls, since the list carries over
			// between calls; Remove drops only the first equal entry.
			foreach (IModelElement element in newSelectedElements)
			{
				if (removedElements.Contains(element))
				{
					removedElements.Remove(element);
				}
			}

			// Returned as is; only removedElements is modified.
			return newSelectedElements;
		}

		/// <summary>
		/// Same two-pass update as UpdateElements, applied to diagrams.
		/// </summary>
		public static List<Diagram> UpdateDiagrams(List<Diagram> removedDiagrams, List<Diagram> oldSelectedDiagrams, List<Diagram> newSelectedDiagrams)
		{
			foreach (Diagram diagram in oldSelectedDiagrams)
			{
				if (!newSelectedDiagrams.Contains(diagram))
				{
					removedDiagrams.Add(diagram);
				}
			}

			foreach (Diagram diagram in newSelectedDiagrams)
			{
				if (removedDiagrams.Contains(diagram))
				{
					removedDiagrams.Remove(diagram);
				}
			}

			return newSelectedDiagrams;
		}
	}
}
