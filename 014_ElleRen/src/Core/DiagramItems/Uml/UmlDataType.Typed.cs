using System;
using System.Xml;
using System.Xml.Linq;
using ElleRen.Core.Projecting;
using ElleRen.ProjectXml;

namespace ElleRen.Core.DiagramItems.Uml
{
    /// <summary>
    /// A data type, shown on diagrams by elements of type T.
    /// </summary>
    [Serializable]
    public abstract class UmlDataType<T> : UmlClassifier<T> where T : class, IConcreteDiagramElement
    {
        protected UmlDataType() { }

        protected UmlDataType(Project project, string name) : base(project, name) { }

        protected UmlDataType(Project project, string name, string id) : base(project, name, id) { }
    }
}
