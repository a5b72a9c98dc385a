/*
 * Models a SysML test case as a model element that adds nothing of its own. It names its type
 * "sysml-test-case" and creates its diagram shape from given bounds.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Linq;
using ElleRen.Core.Commands.Mementos;
using ElleRen.Core.DiagramItems.Fields;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Comparison;
using ElleRen.Core.Diagrams.Traversal;
using ElleRen.ProjectXml;
using GarreTix.Common.Extensions;
using GarreTix.Common.Utils;
using ElleRen.Common;
using ElleRen.Resources;

namespace ElleRen.Core.DiagramItems.SysML
{
    [System.Serializable]
    [Obsolete]
    public class SysMLTestCase : ModelElement<ConcreteSysMLTestCase>, ISysMLEntity
    {
        public override string TypeName
        {
            get { return "sysml-test-case"; }
        }


        protected SysMLTestCase()
        {
        }

        public SysMLTestCase(Project project, string name)
            : base(project, name)
        {
        }

        public SysMLTestCase(Project project, string name, string id)
            : base(project, name, id)
        {
        }

        public override ConcreteSysMLTestCase CreateTypedDiagramElement(RectangleF bounds)
        {
            return (ConcreteSysMLTestCase)new ConcreteSysMLTestCase(this, bounds);
        }


        /// <summary>
        /// The test case has no detail of its own, so nothing is written here.
        /// </summary>
        public override void SaveDetail(XmlTextWriter xw)
        {
        }

        /// <summary>
        /// Reads nothing, to match SaveDetail, which writes no detail.
        /// </summary>
        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
        {
        }
    }
}
