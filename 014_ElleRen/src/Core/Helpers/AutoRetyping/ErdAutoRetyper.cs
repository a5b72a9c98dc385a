/*
 * Retypes an ERD entity attribute together with every attribute linked to it through relationship
 * attribute pairs, in either direction. It returns a memento of the prior types. Two mutually
 * recursive walks gather the linked set into one shared list, and that list also serves as the
 * visited set, so cycles end. After the types are set, each field's type size is set, cleared or
 * kept. The models that own the fields then have their layout invalidated.
 */
using ElleRen.Core.Commands.Mementos;
using ElleRen.Core.DiagramItems;
using ElleRen.Core.DiagramItems.Erd;
using ElleRen.Core.DiagramItems.Fields;
using ElleRen.Core.DiagramItems.Uml;
using ElleRen.Core.Helpers.AssociationRetyping;
using ElleRen.Core.Helpers.DiagramItems;
using ElleRen.Core.Projecting.Types;

namespace ElleRen.Core.Helpers.AutoRetyping
{
    public class ErdAutoRetyper
    {
        public static BasicMemento Retype(ErdEntityAttribute attribute, UmlType type, string typeSize)
        {
            // A null type becomes UmlType.Void, so type.DefaultSize below is never read through
            // null.
            if (type == null)
            {
                type = UmlType.Void;
            }
            var dependantFields = GetDependantFields(attribute);

            // The walks add only attributes reached from others, so the starting attribute is
            // absent unless a walk led back to it. In that case it is appended here.
            if (!dependantFields.Contains(attribute))
            {
                dependantFields.Add(attribute);
            }

            // Nulls are filtered out before the state is saved, so the memento and the loop cover
            // the same fields.
            var oldValues = dependantFields.Where(x => x != null).ToList();
            
            RetypingMemento memento = RetypingMemento.SaveState(oldValues);

            foreach (var item in oldValues)
            {
                item.Type = type;

                if (item.TypeSizeSupported)
                {
                    // If neither the type nor the caller gives a size, the size is cleared.
                    // Otherwise a given size, or the type's default, is applied when a size was
                    // passed or the field has none. For example, with default 50 and typeSize
                    // null, a field sized 100 keeps 100 and an unsized field gets 50.
                    if (string.IsNullOrWhiteSpace(type.DefaultSize) && string.IsNullOrWhiteSpace(typeSize))
                    {
                        item.TypeSize = null;
                    }
                    else if (!string.IsNullOrWhiteSpace(typeSize) || string.IsNullOrWhiteSpace(item.TypeSize))
                    {
                        item.TypeSize = typeSize ?? type.DefaultSize;
                    }
                }
            }
            // Collects the distinct non-null models that own BaseField entries, so that every
            // diagram instance of them is laid out again.
            var relationshipAttributesToResize = oldValues.OfType<BaseField>().Select(x => x.OwnerElement?.Model).Where(x => x != null).Distinct().ToList();
            relationshipAttributesToResize.ForEach(x => x.InvalidateLayoutOfAllInstances());


            return memento;
        }

        /// <summary>
        /// Walks outward from the attribute both ways. The result leaves out the attribute itself
        /// unless the walk returns to it.
        /// </summary>
        private static List<ITypedField> GetDependantFields(ErdEntityAttribute attribute)
        {
            var result = new List<ITypedField>();

            ResolveNextDependantFields(attribute, result);
            ResolvePreviousDependantFields(attribute, result);

            return result;
        }

        /// <summary>
        /// Follows relationships where this attribute is a pair's ToAttribute back to the paired
        /// FromAttribute, but only when the relationship's FromItem is an ErdEntity.
        /// </summary>
        private static void ResolveNextDependantFields(ErdEntityAttribute attribute, List<ITypedField> dependantFields)
        {
            if (attribute?.Owner?.Relationships != null)
            {
                var relationships = attribute.Owner.Relationships.Where(x => x.AttributePairs.Any(y => y.ToAttribute == attribute));

                if (relationships.Any())
                {
                    foreach (var rel in relationships)
                    {
                        if (rel.AttributePairs != null)
                        {
                            if (rel.FromItem is ErdEntity fromEntity)
                            {
                                var pairs = rel.AttributePairs.FirstOrDefault(y => y.ToAttribute == attribute);

                                ErdEntityAttribute fromEntityAttribute = null;

                                if (pairs != null)
                                {
                                    // Only the first pair naming this attribute is used per
                                    // relationship, and the paired attribute must still be among
                                    // the from entity's attributes.
                                    fromEntityAttribute = fromEntity.Attributes.FirstOrDefault(x => x == pairs.FromAttribute);
                                }

                                // The Contains check stops revisits, so a chain from A to B and
                                // back to A ends. Each new attribute is walked in both directions,
                                // so branches on either side are reached.
                                if (fromEntityAttribute != null && !dependantFields.Contains(fromEntityAttribute))
                                {
                                    dependantFields.Add(fromEntityAttribute);
                                    ResolveNextDependantFields(fromEntityAttribute, dependantFields);
                                    ResolvePreviousDependantFields(fromEntityAttribute, dependantFields);
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Mirrors the forward walk. It follows pairs where this attribute is the FromAttribute to
        /// the matching attribute in the relationship's ToItem entity.
        /// </summary>
        private static void ResolvePreviousDependantFields(ErdEntityAttribute attribute, List<ITypedField> dependantFields)
        {
            if (attribute?.Owner?.Relationships != null)
            {
                var relationships = attribute.Owner.Relationships.Where(x => x.AttributePairs.Any(y => y.FromAttribute == attribute));

                if (relationships.Any())
                {
                    foreach (var rel in relationships)
                    {
                        if (rel.AttributePairs != null)
                        {
                            if (rel.ToItem is ErdEntity toEntity)
                            {
                                var pairs = rel.AttributePairs.FirstOrDefault(y => y.FromAttribute == attribute);

                                ErdEntityAttribute toEntityAttribute = null;

                                if (pairs != null)
                                {
                                    toEntityAttribute = toEntity.Attributes.FirstOrDefault(x => x == pairs.ToAttribute);
                                }

                                if (toEntityAttribute != null && !dependantFields.Contains(toEntityAttribute))
                                {
                                    dependantFields.Add(toEntityAttribute);
                                    ResolveNextDependantFields(toEntityAttribute, dependantFields);
                                    ResolvePreviousDependantFields(toEntityAttribute, dependantFields);
                                }
                            }
                        }
                    }
                }
            }
        }
    }
}
