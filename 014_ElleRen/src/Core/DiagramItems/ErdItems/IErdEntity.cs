/*
 * Declares an ERD entity model element. On top of the many shared project interfaces it inherits,
 * it exposes its attributes read-only and grouped by key role. It also exposes its relationships,
 * primary key constraint name and description. Methods add, insert, remove and clear attributes,
 * look up an attribute's index, and list the attributes that were added, changed or removed.
 */
using System.Collections.Generic;
using ElleRen.Core.ChangeTracking;
using ElleRen.Core.Commands.Mementos;
using ElleRen.Core.DiagramItems.Uml.Interfaces;
using ElleRen.Core.DiagramItems.Stereotyping;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Styles;
using GarreTix.Common.TextRendering;

namespace ElleRen.Core.DiagramItems.Erd
{
	public interface IErdEntity : IModelElement, IMultiMementoOriginator, IStereotypableElement, IChangeTrackable, ITypedElement,
		Stereotyping.IStereotypable, IDocumentable, INamedItem, ITaggedValuableElement, ITaggedValuable, IStyleable, ILinkableObject,
		IIdentifiable, IChangeTrackingPrincipal, IIdentifiableProjectItem, IUmlFeature, IUmlRedefinableElement, IUmlNamedElement
	{
		/// <summary>
		/// The collection is read-only, so callers change attributes through AddAttribute,
		/// InsertAttribute, RemoveAttribute and ClearAttributes.
		/// </summary>
		System.Collections.ObjectModel.ReadOnlyCollection<ErdEntityAttribute> Attributes { get; }
		System.Collections.Generic.IList<ErdEntityAttribute> PrimaryKeys { get; }
		System.Collections.Generic.IList<ErdEntityAttribute> ForeignKeys { get; }
		System.Collections.Generic.IList<ErdEntityAttribute> Keys { get; }
		System.Collections.Generic.List<IErdRelationship> Relationships { get; }
		System.Collections.Generic.IList<ErdEntityAttribute> NonKeys { get; }
		string PrimaryKeyConstraintName { get; set; }
		string Description { get; set; }
		void AddAttribute(ErdEntityAttribute attribute);
		void ClearAttributes();
		System.Collections.Generic.List<ErdEntityAttribute> GetAddedAttributes();
		System.Collections.Generic.List<ErdEntityAttribute> GetChangedAttributes();
		int GetIndexOf(ErdEntityAttribute attribute);
		System.Collections.Generic.List<ErdEntityAttribute> GetRemovedAttributes();
		/// <summary>
		/// Unlike AddAttribute, the insert returns a bool result.
		/// </summary>
		bool InsertAttribute(int index, ErdEntityAttribute attribute);
		void RemoveAttribute(ErdEntityAttribute attribute);
	}
}
