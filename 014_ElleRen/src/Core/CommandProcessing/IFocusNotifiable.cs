/*
 * Callbacks for a sender of type T that gains or loses focus or changes its selected inline
 * object.
 */
using GarreTix.Common.TextRendering;

namespace ElleRen.Core.CommandProcessing
{
    public interface IFocusNotifiable<T>
    {
        void NotifyEnter(T sender);
        void NotifyLeave(T sender);

        void NotifySelectedObjectChange(T sender, InlineObject selectedObject);
    }
}
