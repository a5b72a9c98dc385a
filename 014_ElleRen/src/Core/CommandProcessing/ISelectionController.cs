/*
 * Controls the current selection of diagram elements and fields. It selects single or many
 * elements, moves to the previous or next one, and clears or inverts the selection. It can also
 * select all, or all of one type, and undo and redo selections. Listeners learn of changes through
 * the SelectionChanged event.
 */
using System;
using GarreTix.Common.TextRendering;
using ElleRen.Core.DiagramItems;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramItems.Fields;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Fields;
using System.Collections.Generic;

namespace ElleRen.Core.CommandProcessing
{
	/// <summary>
	/// Same signature as the standard EventHandler, so any handler taking (object, EventArgs) fits.
	/// </summary>
	public delegate void SelectionChangedEventHandler(object sender, EventArgs e);

    public interface ISelectionController
	{
		bool IsAnyFieldSelected { get; }
		bool IsAnyStandaloneFieldSelected { get; }

		void SelectPreviousElement();
		void SelectNextElement();

		bool IsAnyElementSelected { get; }
		bool IsEmpty();

		IProjectSelection Selection { get; }

		void SelectElement(IConcreteDiagramElement concreteDiagramElement);

		List<IModelElement> GetSelectedModelElements();
		IEnumerable<IConcreteDiagramElement> Elements { get; }
		void Clear();
		int ElementCount { get; }
		IEnumerable<ConcreteDiagramElementBase> ElementBases { get; }
		IEnumerable<IModelElement> ModelElements { get; }
		IEnumerable<ModelElementBase> ModelElementBases { get; }
		IModelElement ModelElement { get; }
		IConcreteDiagramElement Element { get; }
		void SelectElements(IEnumerable<IConcreteDiagramElement> elements);

		IEnumerable<ConcreteField> ConcreteFields { get; }
		IEnumerable<IElementField> Fields { get; }
		ElementGroup Group { get; }

		event SelectionChangedEventHandler SelectionChanged;

		List<ConcreteRelation> GetSelectedRelations();
		void Redo();
		void Invert();
		void UpdateSelection();
		void Undo();
		void SelectAll();
		void SelectAllFields();

		void SelectAllOfSameType();

		void ClearFields();

		/// <summary>
		/// Takes the same IProjectSelection type that the Selection property returns, so a caller
		/// can keep Selection and later put it back.
		/// </summary>
		void RestoreSelection(IProjectSelection savedSelection);
	}
}
