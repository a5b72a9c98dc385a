/*
 * Presents a diagram as a project item placed under a given parent. Uid, Name and Project are read
 * straight from the wrapped diagram, and renaming writes through to it. Only the parent link is
 * held by the wrapper itself, and both references are fixed at construction.
 */
using ElleRen.Core.Projecting;

namespace ElleRen.FormLayoutCreators
{
    /// <summary>
    /// Wraps a diagram and describes its parent item within the project tree
    /// </summary>
    public class NestedDiagram : IProjectItem
    {
        private IProjectItem parentItem;
        private Diagram diagram;

        public string Uid
        {
            get
            {
                return this.diagram.Uid;
            }
        }

        public string Name
        {
            get
            {
                return this.diagram.Name;
            }
            set
            {
                // Renaming the wrapper renames the underlying diagram, so the new name shows
                // wherever that diagram is used.
                this.diagram.Name = value;
            }
        }

        public Project Project
        {
            get
            {
                return this.diagram.Project;
            }
        }

        public IProjectItem ParentItem
        {
            get
            {
                return this.parentItem;
            }
        }

        public Diagram Diagram
        {
            get
            {
                return this.diagram;
            }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public NestedDiagram(Diagram diagram, IProjectItem parentItem)
        {
            this.diagram = diagram;
            this.parentItem = parentItem;
        }
    }
}
