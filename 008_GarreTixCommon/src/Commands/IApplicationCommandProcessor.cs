/*
 * Contract for a processor that editors notify when they are entered or left and when the
 * selection or selected object changes.
 */
namespace GarreTix.Common.Commands
{
    public interface IApplicationCommandProcessor
    {
        void EnterContextEditor(IContextEditor editor);
        void LeaveContextEditor(IContextEditor editor);
        void NotifySelectionChange();
        void NotifySelectedObjectChange(object sender, object selectedObject);
    }
}
