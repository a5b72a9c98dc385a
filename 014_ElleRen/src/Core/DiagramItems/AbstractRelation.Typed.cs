using System;
using System.Collections.Generic;
using System.Drawing;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.DiagramItems
{
    /// <summary>
    /// A relation between two model elements, shown on diagrams by lines of type T.
    /// </summary>
    [Serializable]
    public abstract class AbstractRelation<T> : AbstractRelation where T : class, IConcreteDiagramElement
    {
        protected AbstractRelation() { }

        public AbstractRelation(Project project, string name) : base(project, name) { }

        public AbstractRelation(Project project, string name, string id) : base(project, name, id) { }

        public abstract T CreateTypedDiagramElement(RectangleF bounds);

        /// <summary>The relation's diagram element; its path comes from the ends it is connected to.</summary>
        public T CreateTypedDiagramElement()
        {
            return CreateTypedDiagramElement(RectangleF.Empty);
        }

        public override IConcreteDiagramElement CreateDiagramElement(RectangleF bounds)
        {
            return CreateTypedDiagramElement(bounds);
        }

        public override List<Type> GetConcreteDiagramElementTypes()
        {
            return new List<Type> { typeof(T) };
        }
    }
}
