using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using ElleRen.Core.CustomGraphics;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Stereotypes;
using GarreTix.Localization;

namespace ElleRen.Core.MetaModel
{
    /// <summary>
    /// The kinds of model elements and of diagrams that the program knows, built once from the
    /// tables of AllTypes (class and id of each kind, the diagram element classes of each model
    /// element class); their names come from the localization ("Global.ElementNames" and
    /// "Global.DiagramNames", keyed by id), or are the class names where it has none.
    /// </summary>
    public class MetaModel
    {
        private static MetaModel instance;
        private readonly Dictionary<Type, ElementType> elementTypesByType = new Dictionary<Type, ElementType>();
        private readonly Dictionary<string, ElementType> elementTypesById = new Dictionary<string, ElementType>(StringComparer.Ordinal);

        private MetaModel()
        {
            Dictionary<Type, Type[]> concreteTypes = AllTypes.GetConcreteTypes();
            foreach (KeyValuePair<Type, string> pair in AllTypes.GetElementTypes())
            {
                concreteTypes.TryGetValue(pair.Key, out Type[] concrete);
                var elementType = new ElementType(pair.Value, GetName("ElementNames", pair.Value, pair.Key), pair.Key, concrete, IsContainer(pair.Key));
                ElementTypes.Add(elementType);
                elementTypesByType[pair.Key] = elementType;
                if (!elementTypesById.ContainsKey(pair.Value)) elementTypesById.Add(pair.Value, elementType);
            }
            foreach (KeyValuePair<Type, string> pair in AllTypes.GetDiagramTypes())
            {
                if (!DiagramTypes.ContainsKey(pair.Value))
                    DiagramTypes.Add(pair.Value, new DiagramType(pair.Value, GetName("DiagramNames", pair.Value, pair.Key), pair.Key));
            }
        }

        /// <summary>Registers the element and diagram types at start, before the tool catalogs name them.</summary>
        public static void Initialize()
        {
            _ = Instance;
        }

        public static MetaModel Instance
        {
            get { return instance ??= new MetaModel(); }
        }

        public List<ElementType> ElementTypes { get; } = new List<ElementType>();

        /// <summary>The diagram types by id.</summary>
        public Dictionary<string, DiagramType> DiagramTypes { get; } = new Dictionary<string, DiagramType>(StringComparer.Ordinal);

        /// <summary>Whether elements of the class hold others: what the class's IsContainer answers.</summary>
        private static bool IsContainer(Type type)
        {
            if (type.IsAbstract || !typeof(IModelElement).IsAssignableFrom(type)) return false;
            try
            {
                return ((IModelElement)FormatterServices.GetUninitializedObject(type)).IsContainer;
            }
            catch (Exception)
            {
                return false;
            }
        }

        private static string GetName(string group, string id, Type type)
        {
            return Localizer.Instance.GetLocalized("Global", group, id, false) ?? type.Name;
        }

        /// <summary>The element type of the object's class (or of the nearest base class the meta model knows).</summary>
        public ElementType GetElementType(object element)
        {
            return element == null ? null : GetElementType(element.GetType());
        }

        public ElementType GetElementType(Type type)
        {
            return GetElementType(type, false, true);
        }

        /// <summary>
        /// The element type of the class; with searchBaseClasses, of the nearest base class the
        /// meta model knows where the class itself is none.
        /// </summary>
        /// <exception cref="KeyNotFoundException">throwIfMissing is set and no element type is found.</exception>
        public ElementType GetElementType(Type type, bool throwIfMissing, bool searchBaseClasses)
        {
            for (Type current = type; current != null; current = searchBaseClasses ? current.BaseType : null)
            {
                if (elementTypesByType.TryGetValue(current, out ElementType result)) return result;
            }
            if (throwIfMissing) throw new KeyNotFoundException("No element type for " + type);
            return null;
        }

        public ElementType GetElementTypeById(string id)
        {
            if (id == null) return null;
            elementTypesById.TryGetValue(id, out ElementType result);
            return result;
        }

        /// <summary>The element types whose id or name is one of the comma-separated names.</summary>
        public IEnumerable<ElementType> GetElementTypesByNames(string names)
        {
            var wanted = new HashSet<string>((names ?? "").Split(',').Select(x => x.Trim()).Where(x => x.Length > 0), StringComparer.OrdinalIgnoreCase);
            return ElementTypes.Where(x => wanted.Contains(x.Id) || wanted.Contains(x.Name));
        }

        /// <summary>The element type that the diagram element class shows.</summary>
        public ElementType GetElementTypeForDiagramElement(Type concreteType)
        {
            return ElementTypes.FirstOrDefault(x => x.ConcreteTypes.Contains(concreteType));
        }

        public DiagramType GetDiagramType(string id)
        {
            if (id == null) return null;
            DiagramTypes.TryGetValue(id, out DiagramType result);
            return result;
        }

        public DiagramType GetDiagramType(Diagram diagram)
        {
            return diagram == null ? null : DiagramTypes.Values.FirstOrDefault(x => x.Type == diagram.GetType());
        }

        /// <summary>
        /// The definition of a stereotype that is shown as an icon: the graphic of the graphics
        /// library named after the stereotype; null where the library has none.
        /// </summary>
        public StereotypeDefinition GetStereotype(string typeName, Stereotype stereotype)
        {
            string name = stereotype?.Name;
            if (string.IsNullOrEmpty(name) || Graphic.LoadById(name) == null) return null;
            return new StereotypeDefinition(name) { ShapeId = name };
        }
    }
}
