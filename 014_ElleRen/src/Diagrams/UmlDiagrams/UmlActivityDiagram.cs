using System;

using ElleRen.Core.Projecting;

namespace ElleRen.Core.Diagrams.UmlDiagrams
{
    /// <summary>
    /// Class which represents a UML Activity diagram.
    /// </summary>
    [Serializable]
    public class UmlActivityDiagram : UmlDiagram
    {
        protected UmlActivityDiagram()
        {
        }
        /// <summary>
        /// Gets the type of the diagram.
        /// </summary>
        public override string TypeName
        {
            // Type key for UML activity diagrams. It is used to tell saved diagrams apart.
            get { return "uml-activity"; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="UmlActivityDiagram"/> class.
        /// </summary>
        /// <param name="owner">The model which owns this diagram.</param>
        public UmlActivityDiagram(IDiagramOwner owner)
            : base(owner)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="UmlActivityDiagram"/> class.
        /// </summary>
        /// <param name="owner">The model which owns this diagram.</param>
        /// <param name="id">The diagram Id.</param>
        public UmlActivityDiagram(IDiagramOwner owner, string id)
            : base(owner, id)
        {
        }
    }
}
