/*
 * Items exposing a settable change state and a reference to their previous state.
 */
namespace ElleRen.Core.ChangeTracking
{
    public interface IChangeTrackable
    {
        ChangeTrackingState ChangeTrackingState { get; set; }


        IChangeTrackingPrincipal PreviousState { get; set; }

        void MarkAsChanged();

        bool IsChangeOf(IChangeTrackable item);
    }
}
