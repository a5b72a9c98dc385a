using System;

using ElleRen.Core.Projecting;

namespace ElleRen.Core.Diagrams.UmlDiagrams
{
    /// <summary>
    /// Class which represents a UML mixed diagram.
    /// </summary>
    [Serializable]
    public class UmlMixedDiagram : UmlDiagram
    {
        protected UmlMixedDiagram()
        {
        }
        /// <summary>
        /// Gets the type.
        /// </summary>
        public override string TypeName
        {
            // Type key for mixed UML diagrams, used to tell saved diagrams apart.
            get { return "uml-mixed"; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="UmlMixedDiagram"/> class.
        /// </summary>
        /// <param name="owner">The model which owns this diagram.</param>
        public UmlMixedDiagram(IDiagramOwner owner)
            : base(owner)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="UmlMixedDiagram"/> class.
        /// </summary>
        /// <param name="owner">The model which owns this diagram.</param>
        /// <param name="id">The diagram Id.</param>
        public UmlMixedDiagram(IDiagramOwner owner, string id)
            : base(owner, id)
        {
        }
    }
}
