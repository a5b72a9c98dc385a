using System;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.DiagramItems.Uml
{
    /// <summary>
    /// A dependency of one model element (the client, at the start) on another (the supplier, at
    /// the end), shown on diagrams by elements of type T.
    /// </summary>
    [Serializable]
    public abstract class UmlDependency<T> : AbstractRelation<T> where T : class, IConcreteDiagramElement
    {
        protected UmlDependency() { }

        protected UmlDependency(Project project, string name) : base(project, name) { }

        protected UmlDependency(Project project, string name, string id) : base(project, name, id) { }
    }
}
