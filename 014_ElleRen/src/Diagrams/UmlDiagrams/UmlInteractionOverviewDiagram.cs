using System;

using ElleRen.Core.Projecting;

namespace ElleRen.Diagrams.UmlDiagrams
{
    /// <summary>
    /// Class which represents a UML interaction overview diagram.
    /// </summary>
    [Serializable]
    public class UmlInteractionOverviewDiagram : UmlDiagram
    {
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
        /// <param name="model">The model which owns this diagram.</param>
        public UmlInteractionOverviewDiagram(Model model)
            : base(model)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="UmlInteractionOverviewDiagram"/> class.
        /// </summary>
        /// <param name="model">The model which owns this diagram.</param>
        /// <param name="id">The diagram Id.</param>
        public UmlInteractionOverviewDiagram(Model model, string id)
            : base(model, id)
        {
        }
    }
}
