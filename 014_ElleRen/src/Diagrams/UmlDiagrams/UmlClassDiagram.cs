using System;

using ElleRen.Core.Projecting;

namespace ElleRen.Core.Diagrams.UmlDiagrams
{
    /// <summary>
    /// Class which represents a UML class diagram.
    /// </summary>
    [Serializable]
    public class UmlClassDiagram : UmlDiagram
    {
        protected UmlClassDiagram()
        {
        }

        /// <summary>
        /// Gets the type of the diagram.
        /// </summary>
        public override string TypeName
        {
            // Type key for this kind of diagram. Changing it changes how saved diagrams are told
            // apart.
            get { return "uml-class"; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="UmlClassDiagram"/> class.
        /// </summary>
        /// <param name="owner">The model which owns this diagram.</param>
        public UmlClassDiagram(IDiagramOwner owner)
            : base(owner)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="UmlClassDiagram"/> class.
        /// </summary>
        /// <param name="owner">The model.</param>
        /// <param name="id">The id.</param>
        public UmlClassDiagram(IDiagramOwner owner, string id)
            : base(owner, id)
        {
        }
    }
}
