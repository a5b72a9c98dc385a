using System;
using System.Collections.Generic;

namespace ElleRen.Core.MetaModel
{
    /// <summary>
    /// A kind of diagram that the meta model knows: its id (as the project file names it), its
    /// display name, the diagram class and the element types that it allows.
    /// </summary>
    public class DiagramType
    {
        public DiagramType(string id, string name, Type type)
        {
            Id = id;
            Name = name;
            Type = type;
        }

        public string Id { get; }

        public string Name { get; }

        /// <summary>The diagram class.</summary>
        public Type Type { get; }

        public List<ElementType> AllowedElements { get; } = new List<ElementType>();

        public override string ToString()
        {
            return Name;
        }
    }
}
