using System;

using ElleRen.Core.Projecting;

namespace ElleRen.Core.Diagrams.UmlDiagrams
{
    /// <summary>
    /// Class which represents a UML use case diagram.
    /// </summary>
    [Serializable]
    public class UmlUseCaseDiagram : UmlDiagram
    {
        protected UmlUseCaseDiagram()
        {
        }
        /// <summary>
        /// Gets the type of the diagram.
        /// </summary>
        public override string TypeName
        {
            // Type key for UML use case diagrams, used to tell saved diagrams apart.
            get { return "uml-usecase"; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="UmlUseCaseDiagram"/> class.
        /// </summary>
        /// <param name="owner">The model which owns this diagram.</param>
        public UmlUseCaseDiagram(IDiagramOwner owner)
            : base(owner)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="UmlUseCaseDiagram"/> class.
        /// </summary>
        /// <param name="owner">The model which owns this diagram.</param>
        /// <param name="id">The diagram Id.</param>
        public UmlUseCaseDiagram(IDiagramOwner owner, string id)
            : base(owner, id)
        {
        }

    }
}
