/*
 * Creates SysML flow port elements on a canvas. Each new port gets the project's default name for
 * SysMLFlowPort and the current stereotype, the stereotype as a tag when one is set, the tool's
 * current port type, and a default size.
 */
using System;
using ElleRen.Canvas;
using ElleRen.DiagramTools.Base;
using ElleRen.Core.Projecting;
using ElleRen.Core.DiagramItems.SysML;
using ElleRen.Core.Diagrams.BdDiagrams;

namespace ElleRen.DiagramTools.SysML
{
    class FlowPortTool : EntityTool<ConcreteSysMLFlowPort>
    {
        /// <summary>
        /// Read on every CreateNewEntity call, so setting PortType affects only the ports created
        /// afterwards. The constructors without a type argument leave it at the enum's default
        /// value.
        /// </summary>
        private FlowPortType portType;
        public FlowPortType PortType
        {
            get { return portType; }
            set { portType = value; }
        }

        public FlowPortTool(CanvasProcessor canvas) : base(canvas) { }

        public FlowPortTool(CanvasProcessor canvas, FlowPortType type)
            : base(canvas)
        {
            portType = type;
        }

        public FlowPortTool(CanvasProcessor canvas, String stereotype)
            : base(canvas)
        {
            this.stereotype = stereotype;
        }

        public override ConcreteSysMLFlowPort CreateNewEntity()
        {
            ConcreteSysMLFlowPort entity = (ConcreteSysMLFlowPort)new SysMLFlowPort(
                Canvas.Project,
                Canvas.Project.GetDefaultName(typeof(SysMLFlowPort), stereotype)).CreateTypedDiagramElement();

            // A null or empty stereotype adds no tag but is still passed to GetDefaultName.
            if (!String.IsNullOrEmpty(this.stereotype))
            {
                entity.AddStereotype(Stereotype);
            }

            entity.ModelElement.PortType = portType;
            // Sizing comes last, after the stereotype and port type are set on the element.
            entity.SetDefaultSize();

            return entity;
        }

        public override Type GetConcreteElementType()
        {
            return typeof(ConcreteSysMLFlowPort);
        }

        public override Type GetElementType()
        {
            return typeof(SysMLFlowPort);
        }
    }
}
