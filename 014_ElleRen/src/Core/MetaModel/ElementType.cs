using System;
using System.Collections.Generic;
using System.Linq;

namespace ElleRen.Core.MetaModel
{
    /// <summary>
    /// A kind of model element that the meta model knows: its id (as the project file and the
    /// diagram types name it), its display name, the model element class and the diagram element
    /// classes that show it.
    /// </summary>
    public class ElementType
    {
        public ElementType(string id, string name, Type type, IEnumerable<Type> concreteTypes, bool canBeContainer)
        {
            Id = id;
            Name = name;
            Type = type;
            ConcreteTypes = concreteTypes?.ToList() ?? new List<Type>();
            CanBeContainer = canBeContainer;
        }

        /// <summary>The kind of no model element: what is asked for where none is known.</summary>
        public static readonly ElementType Unknown = new ElementType("Unknown", "Unknown", null, null, false);

        public string Id { get; }

        public string Name { get; }

        /// <summary>The model element class.</summary>
        public Type Type { get; }

        /// <summary>The diagram element classes that can show an element of this kind.</summary>
        public List<Type> ConcreteTypes { get; }

        /// <summary>True when an element of this kind can hold other elements on a diagram.</summary>
        public bool CanBeContainer { get; }

        /// <summary>The key of the element kind's icon in the icon lists: the model element class's name.</summary>
        public string IconKey
        {
            get { return Type?.Name; }
        }

        /// <summary>The name that new elements of this kind start from (numbered after it); null for the class's name.</summary>
        public string DefaultName { get; set; }

        /// <summary>The custom ID that new elements of this kind start from; null for none.</summary>
        public string DefaultID { get; set; }

        /// <summary>The diagram types whose allowed elements hold this kind.</summary>
        public List<DiagramType> AllowedInDiagrams { get; } = new List<DiagramType>();

        public override string ToString()
        {
            return Name;
        }
    }
}
