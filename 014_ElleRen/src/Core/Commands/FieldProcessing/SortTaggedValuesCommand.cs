/*
 * Reorders a model element's tagged values as an undoable command. On execute it copies the
 * current list and sorts the values by name, by the text of their type or by their text, ascending
 * or descending. It then replaces the element's values with the sorted result and invalidates the
 * layout of every instance. Undo puts the copied list back, and redo runs the sort again, which
 * first takes a fresh copy.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Commands.FieldProcessing
{
	public class SortTaggedValuesCommand : ElleRen.Core.Commands.BaseCommands.ChangeTrackedCommand
	{
		private ElleRen.Core.Commands.FieldProcessing.SortType sortType;

		private ElleRen.Core.Commands.FieldProcessing.SortByFieldType sortBy;

		private List<ElleRen.Core.Projecting.TaggedValue> oldTaggedValues;

		private ElleRen.Core.Projecting.ModelElement element;

		private ElleRen.Core.Projecting.ModelElement Element
		{
			get
			{
				return element;
			}
		}

		public SortTaggedValuesCommand(ElleRen.Core.Projecting.ModelElement element, ElleRen.Core.Commands.FieldProcessing.SortByFieldType sortBy, ElleRen.Core.Commands.FieldProcessing.SortType sortType)
			: base(element)
		{
			this.element = element;
			this.sortType = sortType;
			this.sortBy = sortBy;
		}

		protected override void SpecificExecute()
		{
			// The values are copied into a new list so that undo can restore the order from before
			// this sort even after the element's values are cleared.
			oldTaggedValues = new List<ElleRen.Core.Projecting.TaggedValue>(Element.TaggedValues);
			IEnumerable<ElleRen.Core.Projecting.TaggedValue> source = null;
			// Values with equal keys keep their current relative order, because OrderBy and
			// OrderByDescending are stable sorts.
			if (sortType == ElleRen.Core.Commands.FieldProcessing.SortType.Ascending)
			{
				if (sortBy == ElleRen.Core.Commands.FieldProcessing.SortByFieldType.Name)
				{
					source = Element.TaggedValues.OrderBy((ElleRen.Core.Projecting.TaggedValue x) => x.Name);
				}
				else if (sortBy == SortByFieldType.Type)
				{
					// Type is compared by its string form, so the ordering follows that text and
					// not the type value itself.
					source = Element.TaggedValues.OrderBy((ElleRen.Core.Projecting.TaggedValue x) => x.Type.ToString());
				}
				else if (sortBy == SortByFieldType.Value)
				{
					source = Element.TaggedValues.OrderBy((ElleRen.Core.Projecting.TaggedValue x) => x.Text);
				}
			}
			else if (sortBy == SortByFieldType.Name)
			{
				source = Element.TaggedValues.OrderByDescending((ElleRen.Core.Projecting.TaggedValue x) => x.Name);
			}
			else if (sortBy == SortByFieldType.Type)
			{
				source = Element.TaggedValues.OrderByDescending((ElleRen.Core.Projecting.TaggedValue x) => x.Type.ToString());
			}
			else if (sortBy == SortByFieldType.Value)
			{
				source = Element.TaggedValues.OrderByDescending((ElleRen.Core.Projecting.TaggedValue x) => x.Text);
			}
			Element.ClearTaggedValues();
			Element.AddTaggedValues(source.ToList());
			InvalidateLayout();
		}

		private void InvalidateLayout()
		{
			if (Element != null)
			{
				((IIdentifiableProjectItem)Element).InvalidateLayoutOfAllInstances();
			}
		}

		protected override void SpecificUndo()
		{
			Element.ClearTaggedValues();
			Element.AddTaggedValues(oldTaggedValues);
			InvalidateLayout();
		}

		protected override void SpecificRedo()
		{
			SpecificExecute();
		}
	}
}
