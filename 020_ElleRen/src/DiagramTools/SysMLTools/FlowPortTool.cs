/*
 * Palette tool that creates SysML flow ports of a chosen port type. CreateNewEntity names the new
 * element through the project and wraps it in its concrete item. It attaches the stereotype when
 * one is set, writes PortType onto the underlying model element, and then gives the item its
 * default size.
 */
using System;
using ElleRen.Core;
using ElleRen.Core.Projecting;
using ElleRen.Core.Commands;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramItems.SysML;
namespace ElleRen.DiagramTools.SysMLTools
{
    internal class FlowPortTool : DiagramTools.BaseTools.EntityTool
    {
        /// <summary>
        /// Only the FlowPortType constructor or the PortType setter changes this; otherwise it
        /// keeps the enum's default value.
        /// </summary>
        private FlowPortType portType;
        public FlowPortType PortType
        {
            get
            {
                return portType;
            }
            set
            {
                portType = value;
            }
        }
        public FlowPortTool(SimDiagramControl control)
            : base(control)
        {
        }
        public FlowPortTool(SimDiagramControl control, FlowPortType type)
            : base(control)
        {
            this.portType = type;
        }
        public FlowPortTool(SimDiagramControl control, string stereotype)
            : base(control)
        {
            this.stereotype = stereotype;
        }

        public override ConcreteEntity CreateNewEntity()
        {
            ConcreteEntity item = new SysMLFlowPort(Control.Project, Control.Project.GetDefaultName(typeof(SysMLFlowPort), stereotype)).GetConcreteItem();
            if (!string.IsNullOrEmpty(stereotype))
            {
                item.Stereotypes.Add(Stereotype);
            }
            ((SysMLFlowPort)item.ModelElement).PortType = portType;
            // Called last, after the stereotype and port type are already on the element.
            item.SetDefaultSize();
            return item;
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
