/*
 * Draws flow connectors between flowchart items. CreateRelationship builds an unnamed Flow, adds
 * the tool's stereotype when one is set, and returns the flow's concrete item. CanBeItemInRelation
 * accepts any element implementing IFlowChartItem as an end.
 */
using System;
using System.Drawing;
using System.Management;
using System.Windows.Forms;

using ElleRen.Core.Projecting;
using ElleRen.DiagramTools.BaseTools;
using ElleRen.Core.DiagramItems.Fields;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramItems;
using ElleRen.Core.Commands.DiagramCommands;
using ElleRen.Core.Commands;
using ElleRen.Core.Helpers;
using ElleRen.Core.DiagramItems.Flowchart;

namespace ElleRen.DiagramTools.FlowchartTools
{
    public class FlowTool : RelationTool
    {
        public FlowTool(SimDiagramControl control)
            : base(control)
        { }

        public override ConcreteRelation CreateRelationship()
        {
            Flow relationship = new Flow(Control.Project, "");
            // The stereotype is added to the model element before its concrete item is created; a
            // null or empty one adds nothing.
            if (!String.IsNullOrEmpty(Stereotype))
                relationship.Stereotypes.Add(Stereotype);
            ConcreteRelation relation = (ConcreteRelation)relationship.GetConcreteItem(RectangleF.Empty);
            return relation;
        }

        protected override bool CanBeItemInRelation(ModelElement item)
        {
            return item is IFlowChartItem;
        }

        /// <summary>
        /// Returns false for every flow, whatever its ends.
        /// </summary>
        public override bool IsSymmetric()
        {
            return false;
        }

        public override Type GetConcreteElementType()
        {
            return typeof(ConcreteFlow);
        }

        public override Type GetElementType()
        {
            return typeof(Flow);
        }
    }
}
