/*
 * Models an exception handler as a relation with the type name "exception-handler". Its diagram
 * element is built from the model alone, so the bounds passed to CreateTypedDiagramElement are not
 * used, and SaveDetail writes no detail.
 */
using System;
using System.Drawing;
using System.Xml;
using ElleRen.Core.AppModelling;
using ElleRen.Core.Projecting;
using ElleRen.ProjectXml;

namespace ElleRen.Core.DiagramItems.UmlObjects
{
    [Serializable]
    public class UmlExceptionHandler : AbstractRelation<ConcreteUmlExceptionHandler>
    {
        public override string TypeName
        {
            get { return "exception-handler"; }
        }

        protected UmlExceptionHandler() { }

        public UmlExceptionHandler(Project project, string name) : base(project, name) { }

        public UmlExceptionHandler(Project project, string name, string id) : base(project, name, id) { }

        public override ConcreteUmlExceptionHandler CreateTypedDiagramElement(RectangleF bounds)
        {
            return new ConcreteUmlExceptionHandler(this);
        }

        public override void SaveDetail(System.Xml.XmlTextWriter xw)
        {
        }
    }
}
