/*
 * Model element for a data-flow process. It reports the type name "dfd-process" and builds a
 * ConcreteDfdProcess for the bounds it is given. Its detail save and load hooks do nothing, so it
 * writes no extra XML for this type.
 */
using System;
using System.Xml;
using System.Drawing;
using System.Xml.Linq;

#pragma warning disable 1591
using ElleRen.Core.Projecting;
using ElleRen.Core.ProjectXml;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.Commands.Mementos;
using GarreTix.Common.Drawing;

namespace ElleRen.Core.DiagramItems.DataFlow
{
    [Serializable]
    public class DfdProcess : ModelElement<ConcreteDfdProcess>, IDfdEntity
    {
        public override string TypeName
        {
            get
            {
                return "dfd-process";
            }
        }


        protected DfdProcess() { }

        public DfdProcess(Project project, string name)
            : base(project, name)
        {
        }
        public DfdProcess(Project project, string name, string id) : base(project, name, id) { }

        /// <summary>
        /// Each call builds a new diagram element tied to this model element, and nothing is cached
        /// between calls.
        /// </summary>
        public override ConcreteDfdProcess CreateTypedDiagramElement(RectangleF bounds)
        {
            return new ConcreteDfdProcess(this, bounds);
        }

        public override void SaveDetail(XmlTextWriter xw)
        {
            //empty
        }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
        {
            //empty
        }
    }
}
#pragma warning restore 1591
