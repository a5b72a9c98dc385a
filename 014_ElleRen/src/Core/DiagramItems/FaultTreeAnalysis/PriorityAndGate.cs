/*
 * A fault-tree model element for a priority AND gate. It reports its type name, creates its
 * ConcretePriorityAndGate shape, and saves or reads no extra details. Its probability is the
 * product of the first two fault-tree inputs connected to it.
 */
using ElleRen.Core.Projecting;
using ElleRen.ProjectXml;
using System;
using System.Drawing;
using System.Linq;
using System.Xml.Linq;

namespace ElleRen.Core.DiagramItems.FaultTreeAnalysis
{
    [Serializable]
    public class PriorityAndGate : ModelElement<ConcretePriorityAndGate>, IFtaElement
    {
        public override string TypeName
        {
            get
            {
                return "fta-priority-and-gate";
            }
        }

        protected PriorityAndGate()
        {
        }

        public PriorityAndGate(Project project, string name) : base(project, name)
        {
        }

        public PriorityAndGate(Project project, string name, string id) : base(project, name, id)
        {
        }

        public override ConcretePriorityAndGate CreateTypedDiagramElement(RectangleF bounds)
        {
            return new ConcretePriorityAndGate(this, bounds);
        }

        public override void SaveDetail(System.Xml.XmlTextWriter xw)
        {
        }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
        {
        }

        /// <summary>
        /// Inputs are relations ending at this gate whose source is an IFtaElement, taken in
        /// Relations order. Only the first two count, and a missing one counts as 1. Example: 0.2
        /// and 0.5 give 0.1, a single 0.3 gives 0.3, and no inputs give 1. Each input computes its
        /// own probability recursively.
        /// </summary>
        public decimal CalculateProbability()
        {
            var inputs = Relations.Where(x => x.ToItem == this && x.FromItem is IFtaElement)
                .Select(x => (IFtaElement)x.FromItem)
                .ToList();

            decimal p1 = inputs.ElementAtOrDefault(0)?.CalculateProbability() ?? 1;
            decimal p2 = inputs.ElementAtOrDefault(1)?.CalculateProbability() ?? 1;

            return p1 * p2;
        }

    }
}
