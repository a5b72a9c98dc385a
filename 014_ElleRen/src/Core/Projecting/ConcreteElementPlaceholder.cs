/*
 * Stands in for a diagram element held only as raw XML: Save writes that XML back verbatim,
 * LoadPlaceholderElement parses it into a real element later, and Dispose drops it, after which
 * Save writes nothing.
 */
using ElleRen.Core.ProjectXml;
using ElleRen.ProjectXml;
using System;
using System.Xml.Linq;

namespace ElleRen.Core.Projecting
{
    public class ConcreteElementPlaceholder : ConcreteDiagramElementBase, IDisposable
    {
        XElement xElement;

        /// <summary>
        /// No specification exists yet; the cast selects the base constructor overload taking
        /// IConcreteDiagramElement.
        /// </summary>
        public ConcreteElementPlaceholder(XElement xElement) : base((IConcreteDiagramElement)null)
        {
            this.xElement = xElement;
        }

        public override void Save(SimXmlWriter sxw)
        {
            if (xElement != null)
                xElement.WriteTo(sxw.Writer);
        }

        public IConcreteDiagramElement LoadPlaceholderElement(SimXmlReader xr, Diagram diagram)
        {
            ConcreteDiagramElementBase baseElement = ConcreteDiagramElementBase.Load(xr, diagram, xElement);
            if (baseElement == null)
                return null;
            return baseElement.Specification;
        }

        public void Dispose()
        {
            xElement = null;
        }
    }
}
