using System;
using ElleRen.Core.Projecting;

namespace ElleRen.Diagrams.Other
{
    /// <summary>
    /// Class which represents class/responsibility/collaboration cards diagram.
    /// </summary>
    [Serializable]
    public class CrcCardDiagram : Diagram
    {
        /// <summary>
        /// Gets the type of the diagram.
        /// </summary>
        public override string TypeName
        {
            // Type key for CRC card diagrams.
            get { return "crc-cards"; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CrcCardDiagram"/> class.
        /// </summary>
        /// <param name="model">The model which owns this diagram.</param>
        public CrcCardDiagram(Model model)
            : base(model)
        {
            // The default name is asked for after the base constructor, because the project picks
            // it from this diagram.
            this.Name = model.Project.GetDefaultNameForDiagram(this);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CrcCardDiagram"/> class.
        /// </summary>
        /// <param name="model">The model which owns this diagram.</param>
        /// <param name="id">The diagram Id.</param>
        public CrcCardDiagram(Model model, string id)
            : base(model, id)
        {
            // A diagram created with a given id still gets the project's default name here.
            this.Name = model.Project.GetDefaultNameForDiagram(this);
        }
    }
}
