/*
 * Declares what a change-trackable model element must offer to own an ordered list of attribute
 * fields. Implementers expose the list and edit it by replacing, inserting, removing, clearing or
 * adding. They also answer queries that return the element's own attributes, inherited ones,
 * association ones, and those added, changed or removed since tracking began.
 */
using System.Collections.Generic;
using ElleRen.Core.ChangeTracking;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.DiagramItems.Fields
{
    public interface IElementWithAttributes : IElementWithAnyAttributes, IChangeTrackable
    {
        IList<AttributeField> Attributes { get; }

        void SetAttributes(IEnumerable<AttributeField> attributes);

        void RemoveAttribute(AttributeField attribute);
        
        bool InsertAttribute(int index, AttributeField attribute);

        int GetIndexOf(AttributeField attribute);

        void ClearAttributes();

        void AddAttribute(AttributeField attribute);

        List<AttributeField> GetAllAttributesIncludingInherited();
        List<AttributeField> GetAllAttributes();
        List<AttributeField> GetInheritedAttributes();
        List<AttributeField> GetAssociationAttributes();
        List<AttributeField> GetAddedAttributes();
        List<AttributeField> GetChangedAttributes();
        List<AttributeField> GetRemovedAttributes();
    }
}
