/*
 * Tool that creates BPMN message flows between diagram items. CreateRelationship builds a
 * BpmnMessageFlow with an empty name, adds the tool's stereotype if one is set and returns the
 * concrete relation. The type getters report ConcreteBpmnMessageFlow and BpmnMessageFlow.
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
    public class MessageFlowTool : RelationTool
    {
        /// <summary>
        /// Returns false, whereas the comment connector tool returns true.
        /// </summary>
        public override bool IsSymmetric()
        {
            return false;
        }
        public MessageFlowTool(SimDiagramControl control)
            : base(control)
        {
        }


        public override ConcreteRelation CreateRelationship()
        {
            BpmnMessageFlow messageFlow = new BpmnMessageFlow(Control.Project, "");

            // A null or empty stereotype adds nothing, so the stereotype list stays unchanged.
            if (!String.IsNullOrEmpty(Stereotype))
            {
                messageFlow.Stereotypes.Add(Stereotype);
            }

            ConcreteRelation item = messageFlow.GetConcreteItem() as ConcreteRelation;
            return item;

        }

        public override Type GetConcreteElementType()
        {
            return typeof(ConcreteBpmnMessageFlow);
        }

        public override Type GetElementType()
        {
            return typeof(BpmnMessageFlow);
        }
    }
}
