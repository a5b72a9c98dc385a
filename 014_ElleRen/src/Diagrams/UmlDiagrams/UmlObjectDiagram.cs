using System;

using ElleRen.Core.Projecting;

namespace ElleRen.Diagrams.UmlDiagrams
{
    /// <summary>
    /// Class which represents a UML object diagram.
    /// </summary>
    [Serializable]
    public class UmlObjectDiagram : UmlDiagram
    {
        /// <summary>
        /// Gets the type of the diagram.
        /// </summary>
        public override string TypeName
        {
            // Type key for UML object diagrams, used to tell saved diagrams apart.
            get { return "uml-object"; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="UmlObjectDiagram"/> class.
        /// </summary>
        /// <param name="model">The model.</param>
        public UmlObjectDiagram(Model model)
            : base(model)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="UmlObjectDiagram"/> class.
        /// </summary>
        /// <param name="model">The model.</param>
        /// <param name="id">The id.</param>
        public UmlObjectDiagram(Model model, string id)
            : base(model, id)
        {
        }
    }
}
