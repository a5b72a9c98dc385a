/*
 * Changes a SysML flow port's type as an undoable step. Execution saves the port's current type
 * and then assigns the new one, undo writes the saved type back, and redo assigns the new type
 * again.
 */
using ElleRen.Core.DiagramItems.SysML;
using System;

using ElleRen.Core.Commands.BaseCommands;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Commands.SysML
{
    [Obsolete]
    public class SetSysMLFlowPortTypeCommand : ChangeTrackedCommand
    {
        private FlowPortType oldType, newType;
        private SysMLFlowPort flowPort;
        public SysMLFlowPort FlowPort { get { return flowPort; } }




        public SetSysMLFlowPortTypeCommand(SysMLFlowPort flowPort, FlowPortType type)
            : base(flowPort)
        {
            this.flowPort = flowPort;
            this.newType = type;
        }

        protected override void SpecificExecute()
        {
            // The old type is read when the command runs, not when it is built, so undo restores
            // whatever the port held at execution time.
            oldType = FlowPort.PortType;
            FlowPort.PortType = newType;
        }

        protected override void SpecificUndo()
        {
            FlowPort.PortType = oldType;
        }

        protected override void SpecificRedo()
        {
            FlowPort.PortType = newType;
        }
    }
}
