using System;
using System.Xml;
using System.Xml.Linq;
using ElleRen.Core.Projecting;
using ElleRen.ProjectXml;

namespace ElleRen.Core.DiagramItems.UmlObjects
{
    /// <summary>
    /// The shared base of class-like elements (the class itself, nodes), shown on diagrams by
    /// elements of type T.
    /// </summary>
    [Serializable]
    public abstract class UmlClass<T> : UmlClassifier<T> where T : class, IConcreteDiagramElement
    {
        protected UmlClass() { }

        protected UmlClass(Project project, string name) : base(project, name) { }

        protected UmlClass(Project project, string name, string id) : base(project, name, id) { }
    }
}
