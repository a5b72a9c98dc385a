/*
 * Declares Chen-notation ERD kinds for entities, relationships, attribute roles and participation,
 * each with its standard or mandatory member as 0.
 */
namespace ElleRen.Core.DiagramItems.ErdChen
{
    public enum ErdChenEntityType { Standard = 0, Weak }
    public enum ErdChenRelationshipType { Standard = 0, Weak, AssociativeEntity }
    public enum ErdChenParticipationType { Mandatory = 0, Optional, Total}		// for Cardinality Constraint
    public enum ErdChenAttributeType { Standard = 0, Key, WeakKey, Derived, MultiValue }
}
