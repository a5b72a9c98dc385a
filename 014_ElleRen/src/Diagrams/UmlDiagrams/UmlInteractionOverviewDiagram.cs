using System;

using ElleRen.Core.Projecting;

namespace ElleRen.Core.Diagrams.UmlDiagrams
{
    /// <summary>
    /// Class which represents a UML interaction overview diagram.
    /// </summary>
    [Serializable]
    public class UmlInteractionOverviewDiagram : UmlDiagram
    {
        protected UmlInteractionOverviewDiagram()
        {
        }
        /// <summary>
        /// Gets the type of the diagram.
        /// </summary>
        public override string TypeName
        {
            // Type key for UML interaction overview diagrams, used to tell saved diagrams apart.
            get { return "uml-interaction-overview"; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="UmlInteractionOverviewDiagram"/> class.
        /// </summary>
        /// <param name="owner">The model which owns this diagram.</param>
        public UmlInteractionOverviewDiagram(IDiagramOwner owner)
            : base(owner)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="UmlInteractionOverviewDiagram"/> class.
        /// </summary>
        /// <param name="owner">The model which owns this diagram.</param>
        /// <param name="id">The diagram Id.</param>
        public UmlInteractionOverviewDiagram(IDiagramOwner owner, string id)
            : base(owner, id)
        {
        }
    }
}
