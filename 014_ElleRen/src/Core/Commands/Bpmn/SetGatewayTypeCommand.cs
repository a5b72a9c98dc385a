/*
 * An undoable command that sets a gateway's type: execute records the current type before applying
 * the new one, undo restores the recorded type, and redo reapplies the new one.
 */
using ElleRen.Core.Commands.BaseCommands;
using ElleRen.Core.DiagramItems.Bpmn;

namespace ElleRen.Core.Commands.Bpmn;

public class SetGatewayTypeCommand : ChangeTrackedCommand
{
    private BpmnGateway gateway;
    private GatewayType oldType;
    private GatewayType newType;

    public BpmnGateway Gateway
    {
        get { return gateway; }
    }

    public SetGatewayTypeCommand(BpmnGateway gateway, GatewayType type) : base (gateway)
    {
        this.gateway = gateway;
        this.newType = type;
    }

    protected override void SpecificExecute()
    {
        // The old type is captured when the command runs, not when it is built, so undo restores
        // the type that was actually replaced.
        this.oldType = Gateway.GatewayType;
        Gateway.GatewayType = newType;
    }

    protected override void SpecificUndo()
    {
        Gateway.GatewayType = oldType;
    }

    protected override void SpecificRedo()
    {
        Gateway.GatewayType = newType;
    }
}
