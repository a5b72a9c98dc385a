/*
 * A fault-tree transfer-out element. It reports its type name and creates its ConcreteTransferOut
 * shape. It stores no extra details and always reports a probability of 0.
 */
using ElleRen.Core.Projecting;
using ElleRen.ProjectXml;
using System;
using System.Drawing;
using System.Xml.Linq;

namespace ElleRen.Core.DiagramItems.FaultTreeAnalysis
{
    [Serializable]
    public class TransferOut : ModelElement<ConcreteTransferOut>, IFtaElement
    {
        public override string TypeName
        {
            get
            {
                return "fta-transfer-out";
            }
        }

        protected TransferOut()
        {
        }

        public TransferOut(Project project, string name) : base(project, name)
        {
        }

        public TransferOut(Project project, string name, string id) : base(project, name, id)
        {
        }

        public override ConcreteTransferOut CreateTypedDiagramElement(RectangleF bounds)
        {
            // The shape keeps a reference to this model element.
            return new ConcreteTransferOut(this, bounds);
        }

        public override void SaveDetail(System.Xml.XmlTextWriter xw)
        {
        }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
        {
        }

        /// <summary>
        /// Constant 0, so a PriorityAndGate fed by this element also yields 0.
        /// </summary>
        public decimal CalculateProbability()
        {
            return 0;
        }
    }
}
