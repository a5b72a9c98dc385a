/*
 * Declares the contract for a model element holding an ordered list of resource fields. It exposes
 * a read-only view, index lookup, single and bulk add, removal, insertion at an index and full
 * replacement.
 */
using System.Collections.Generic;

using System.Collections.ObjectModel;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.DiagramItems.Upn
{
    #region Interface IElementWithResources
	
	/// <summary>
	/// Provides an interface for element with resources
	/// </summary>
	public interface IElementWithResources : IModelElement
	{
		ReadOnlyCollection<UpnResourceField> Resources { get; }

		int GetIndexOf(UpnResourceField field);

		void AddResourceField(UpnResourceField field);

		void AddResourceFields(IEnumerable<UpnResourceField> fields);

		void RemoveResourceField(UpnResourceField field);

		/// <summary>
		/// Insertion is the only change here that reports an outcome, as a bool.
		/// </summary>
		bool InsertResourceField(int index, UpnResourceField field);

		void SetResourceFields(IEnumerable<UpnResourceField> fields);
	}
	
    #endregion
}
