using System;
using System.Collections.Generic;
using System.Linq;

namespace ElleRen.Core.Projecting.Types
{
    /// <summary>
    /// The data types that a project's elements can be given: those of the type sets the project
    /// uses (one per language: C#, Java, SQL ...) and the project's own custom types, which a type
    /// that is named and found nowhere is added to.
    /// </summary>
    public class TypeManager
    {
        private readonly List<TypeSet> usedTypeSets = new List<TypeSet>();

        public TypeManager()
        {
            CustomTypes = new TypeSet("Custom");
        }

        public IReadOnlyList<TypeSet> UsedTypeSets { get { return usedTypeSets; } }

        public TypeSet CustomTypes { get; }

        /// <summary>The project whose elements the types may stand for.</summary>
        public Project Project { get; set; }

        /// <summary>Takes the other manager's type sets, custom types and project.</summary>
        public void CopyFrom(TypeManager other)
        {
            SetUsedTypeSets(other.UsedTypeSets.ToList());
            CustomTypes.SetFrom(other.CustomTypes);
            Project = other.Project;
        }

        public void AddUsedTypeSet(TypeSet typeSet)
        {
            if (typeSet != null && !usedTypeSets.Contains(typeSet))
                usedTypeSets.Add(typeSet);
        }

        public void SetUsedTypeSets(IEnumerable<TypeSet> typeSets)
        {
            usedTypeSets.Clear();
            foreach (TypeSet typeSet in typeSets) AddUsedTypeSet(typeSet);
        }

        public TypeSet GetTypeSet(string name)
        {
            return usedTypeSets.FirstOrDefault(x => x.Name == name);
        }

        /// <summary>The types of the used type sets, and with includeCustom the custom ones too.</summary>
        public List<UmlType> GetAllTypes(bool includeCustom = false)
        {
            IEnumerable<UmlType> types = usedTypeSets.SelectMany(x => x.Types);
            if (includeCustom) types = types.Concat(CustomTypes.Types);
            return types.ToList();
        }

        public UmlType GetTypeById(string id)
        {
            if (string.IsNullOrEmpty(id)) return null;
            return GetAllTypes(true).FirstOrDefault(x => x.Id == id);
        }

        /// <summary>The type of the name, or null when no type has it (no type is made).</summary>
        public UmlType GetTypeByName(string name)
        {
            return GetTypeByName(name, false);
        }

        /// <summary>
        /// The type that stands for the model element (a class, an enumeration ...); with
        /// createIfMissing, a new custom type of the element when there is none yet.
        /// </summary>
        public UmlType GetTypeForElement(IModelElement element, bool createIfMissing = true)
        {
            if (element == null) return null;
            UmlType type = GetAllTypes(true).FirstOrDefault(x => x.ReferencedElement == element || (x.ReferencedElement == null && x.ReferencedModelElementId == element.Uid));
            if (type == null && createIfMissing)
            {
                type = new UmlType(element);
                CustomTypes.AddType(type);
            }
            else if (type != null && type.ReferencedElement == null)
                type.ReferencedElement = element;
            return type;
        }

        /// <summary>
        /// The type of the name (the first type set first, custom types last); with
        /// createIfMissing, a name found nowhere becomes a new custom type. An empty name is Void.
        /// </summary>
        public UmlType GetTypeByName(string name, bool createIfMissing)
        {
            if (string.IsNullOrEmpty(name)) return UmlType.Void;
            UmlType type = GetAllTypes(true).FirstOrDefault(x => x.Name == name);
            if (type == null && createIfMissing)
            {
                type = new UmlType(name) { Id = Guid.NewGuid().ToString(), IsTemporary = true };
                CustomTypes.AddType(type);
            }
            return type;
        }

        /// <summary>The type of the id, else of the name; a custom type of both when neither is known.</summary>
        public UmlType GetTypeOrCreateNew(string id, string name)
        {
            UmlType type = GetTypeById(id);
            if (type != null) return type;
            if (string.IsNullOrEmpty(name)) return UmlType.Void;
            type = GetAllTypes(true).FirstOrDefault(x => x.Name == name);
            if (type != null) return type;
            type = new UmlType(name) { Id = string.IsNullOrEmpty(id) ? Guid.NewGuid().ToString() : id, IsTemporary = true };
            CustomTypes.AddType(type);
            return type;
        }

        /// <summary>
        /// The type of the used type sets (the first set first) that stands for the common type
        /// (CommonType.String ...); a custom type of that name when no set has one.
        /// </summary>
        public UmlType GetTypeByCommonId(string commonTypeId)
        {
            if (string.IsNullOrEmpty(commonTypeId)) return UmlType.Void;
            return GetAllTypes().FirstOrDefault(x => x.CommonTypeId == commonTypeId) ?? GetTypeByName(commonTypeId, true);
        }

        /// <summary>The type whose name is nearest to the name (case aside, then by edit distance).</summary>
        public UmlType FindMostSimilarType(string name, bool includeCustom)
        {
            if (string.IsNullOrEmpty(name)) return null;
            return GetAllTypes(includeCustom)
                .OrderBy(x => string.Equals(x.Name, name, StringComparison.OrdinalIgnoreCase) ? 0 : 1)
                .ThenBy(x => EditDistance(x.Name ?? "", name))
                .FirstOrDefault();
        }

        private static int EditDistance(string a, string b)
        {
            int[] previous = Enumerable.Range(0, b.Length + 1).ToArray();
            for (int i = 1; i <= a.Length; i++)
            {
                int[] current = new int[b.Length + 1];
                current[0] = i;
                for (int j = 1; j <= b.Length; j++)
                    current[j] = Math.Min(Math.Min(current[j - 1] + 1, previous[j] + 1), previous[j - 1] + (char.ToLowerInvariant(a[i - 1]) == char.ToLowerInvariant(b[j - 1]) ? 0 : 1));
                previous = current;
            }
            return previous[b.Length];
        }
    }
}
