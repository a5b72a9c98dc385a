using System;

using ElleRen.Core.Layouts;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Diagrams.Other
{
    /// <summary>
    /// Class which represents a mind map diagram.
    /// </summary>
    [Serializable]
    public class MindMap : Diagram
    {
        protected MindMap()
        {
        }
        /// <summary>
        /// Gets the type of the diagram.
        /// </summary>
        public override string TypeName
        {
            // Type key for mind maps. It is used to tell saved diagrams apart.
            get { return "mind-map"; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="MindMap"/> class.
        /// </summary>
        /// <param name="owner">The model that contains this diagram.</param>
        public MindMap(IDiagramOwner owner)
            : base(owner)
        {
            // The default name is asked for after the base constructor.
            this.Name = owner.Project.GetDefaultNameForDiagram(this);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="MindMap"/> class.
        /// </summary>
        /// <param name="owner">The model that contains this diagram.</param>
        /// <param name="id">The diagram id.</param>
        public MindMap(IDiagramOwner owner, string id)
            : base(owner, id)
        {
            // A map created with a given id still gets the project's default name here.
            this.Name = owner.Project.GetDefaultNameForDiagram(this);
        }

        /// <summary>
        /// Lays the map out with its layout maker, the nodes' siblings and levels apart (the
        /// commands that add nodes call this).
        /// </summary>
        public override void PerformAutoLayout(IConcreteDiagramElement lastMovedElement)
        {
            new MindMapLayoutMaker().ApplyLayout(this);
        }
    }
}
