/*
 * Declares an element that can move to the next, previous or first action of a presentation.
 */
using ElleRen.Core;

namespace ElleRen.Core.DiagramItems.Presentation
{
    public interface IPresentationActiveElement
    {
        bool JumpToNextAction();
        bool JumpToPreviousAction();
        void JumpToFirstAction();
    }
}
