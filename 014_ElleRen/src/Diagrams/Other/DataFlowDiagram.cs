using System;

using ElleRen.Core.Projecting;

namespace ElleRen.Diagrams.Other
{
    /// <summary>
    /// Class which handles data flow diagrams.
    /// </summary>
    [Serializable]
    public class DataFlowDiagram : Diagram
    {
        /// <summary>
        /// Gets the type name of the diagram.
        /// </summary>
        public override string TypeName
        {
            // Type key for data flow diagrams. Changing it changes how saved diagrams are told
            // apart.
            get { return "data-flow"; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DataFlowDiagram"/> class.
        /// </summary>
        /// <param name="model">The model that contains this diagram.</param>
        public DataFlowDiagram(Model model)
            : base(model)
        {
            // The default name is asked for after the base constructor, because the project picks
            // it from this diagram.
            this.Name = model.Project.GetDefaultNameForDiagram(this);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DataFlowDiagram"/> class.
        /// </summary>
        /// <param name="model">The model that contains this diagram.</param>
        /// <param name="id">The diagram id.</param>
        public DataFlowDiagram(Model model, string id)
            : base(model, id)
        {
            // A diagram created with a given id still gets the project's default name here, so any
            // saved name has to be set afterwards.
            this.Name = model.Project.GetDefaultNameForDiagram(this);
        }
    }
}
