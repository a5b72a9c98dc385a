/*
 * Declares the ERD entity model: an entity's attributes with primary-key, foreign-key, key and
 * non-key views, a primary key constraint name, lists of added, removed and changed attributes,
 * and its relationships; a concrete entity links back to its model entity and tells whether field
 * descriptions are displayed.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using GarreTix;
using ElleRen.Core.Projecting.Viewing;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.ERD;
using ElleRen.Core.Projecting.Styles;
using ElleRen.Core.Projecting.Information;
using ElleRen.Core.DiagramItems.Fields;
using ElleRen.Core.Diagramming;
using ElleRen.Core.DiagramItems.Common;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.Commands;
using ElleRen.Core.Projecting.Organizing;
using ElleRen.Core.CloningObjects;
using ElleRen.Core.Commands.Mementos;
using ElleRen.Core.Helpers;
using ElleRen.Core.DiagramItems.Labels;
using ElleRen.Core.Styling.Marshalling;
using ElleRen.Core.LogicalVersions;
using ElleRen.Core.Projecting.Documenting;
using ElleRen.Core.DiagramItems.Primitive;
using ElleRen.Core.Projecting.Extensibility;
using ElleRen.Core.Commands.Initializings;
using CreateObjectCommand = ElleRen.Core.Commands.CreateObjectCommand;
using DeleteObjectCommand = ElleRen.Core.Commands.DeleteObjectCommand;
using GarreTix.Collections;

namespace ElleRen.Core.DiagramItems.Erd
{
    /// <summary>
    /// Backed by int, with Ascending as 0 and so the default.
    /// </summary>
    public enum ErdEntityIndexAttributeSortType : int { Ascending = 0, Descending }

    public interface IConcreteErdEntity
    {
        IErdEntity BaseErdEntity { get; }

        bool IsFieldDescriptionDisplayed { get; }
    }

    /// <summary>
    /// Through IElementWithAnyAttributes an entity also carries change tracking, an identity, a
    /// project owner, a name and a list of extra typed fields.
    /// </summary>
    public interface IErdEntity : IModelElement, IElementWithAnyAttributes
    {
        /// <summary>
        /// Exposed as a ReadOnlyCollection, so callers change attributes through ClearAttributes,
        /// AddAttribute, RemoveAttribute and InsertAttribute instead.
        /// </summary>
        ReadOnlyCollection<ErdEntityAttribute> Attributes { get; }
        IList<ErdEntityAttribute> PrimaryKeys { get; }
        IList<ErdEntityAttribute> ForeignKeys { get; }
        IList<ErdEntityAttribute> Keys { get; }
        IList<ErdEntityAttribute> NonKeys { get; }
        string PrimaryKeyConstraintName { get; set; }
        string Description { get; set; }

        void ClearAttributes();
        void AddAttribute(ErdEntityAttribute attribute);
        void RemoveAttribute(ErdEntityAttribute attribute);
        /// <summary>
        /// Unlike the other attribute mutators, this one returns a bool result.
        /// </summary>
        bool InsertAttribute(int index, ErdEntityAttribute attribute);
        int GetIndexOf(ErdEntityAttribute attribute);
        List<ErdEntityAttribute> GetAddedAttributes();
        List<ErdEntityAttribute> GetRemovedAttributes();
        List<ErdEntityAttribute> GetChangedAttributes();
        /// <summary>
        /// Returns ItemChange&lt;ErdEntityAttribute&gt; values rather than the bare attributes
        /// given by the three lists above.
        /// </summary>
        List<ItemChange<ErdEntityAttribute>> GetAttributeChanges();

        List<IErdRelationship> Relationships { get; }
    }
}
