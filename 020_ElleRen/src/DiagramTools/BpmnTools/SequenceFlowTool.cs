/*
 * Tool that creates BPMN sequence flows between diagram items. CreateRelationship builds a
 * BpmnSequenceFlow with an empty name, adds the tool's stereotype if one is set and returns its
 * concrete relation. The type getters report ConcreteBpmnSequenceFlow and BpmnSequenceFlow.
 */
using System;
using ElleRen.DiagramTools.BaseTools;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Visualisation;
using ElleRen.Core.Projecting;
using ElleRen.Core.DiagramItems.UmlObjects;
using ElleRen.Core.DiagramItems;
using ElleRen.Core.Commands;
using ElleRen.Core.Utils;
using ElleRen.Core.Layouts.Lines;
using ElleRen.Drawing;
using ElleRen.Core.DiagramItems.Bpmn;

namespace ElleRen.DiagramTools.BpmnTools
{
    public class SequenceFlowTool : RelationTool
    {
        /// <summary>
        /// Returns false, as the message flow tool does; the comment connector tool returns true.
        /// </summary>
        public override bool IsSymmetric()
        {
            return false;
        }
        public SequenceFlowTool(SimDiagramControl control)
            : base(control)
        {
        }


        public override ConcreteRelation CreateRelationship()
        {
            BpmnSequenceFlow sequenceFlow = new BpmnSequenceFlow(Control.Project, "");

            // The stereotype is added only when it is non-empty.
            if (!String.IsNullOrEmpty(Stereotype))
            {
                sequenceFlow.Stereotypes.Add(Stereotype);
            }

            ConcreteRelation item = sequenceFlow.GetConcreteItem() as ConcreteRelation;
            return item;

        }

        public override Type GetConcreteElementType()
        {
            return typeof(ConcreteBpmnSequenceFlow);
        }

        public override Type GetElementType()
        {
            return typeof(BpmnSequenceFlow);
        }
    }
}
