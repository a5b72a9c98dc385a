using System;

using ElleRen.Core.Projecting;

namespace ElleRen.Core.Diagrams.UmlDiagrams
{
    /// <summary>
    /// Class which represents a UML object diagram.
    /// </summary>
    [Serializable]
    public class UmlObjectDiagram : UmlDiagram
    {
        protected UmlObjectDiagram()
        {
        }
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
        /// <param name="owner">The model.</param>
        public UmlObjectDiagram(IDiagramOwner owner)
            : base(owner)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="UmlObjectDiagram"/> class.
        /// </summary>
        /// <param name="owner">The model.</param>
        /// <param name="id">The id.</param>
        public UmlObjectDiagram(IDiagramOwner owner, string id)
            : base(owner, id)
        {
        }
    }
}
