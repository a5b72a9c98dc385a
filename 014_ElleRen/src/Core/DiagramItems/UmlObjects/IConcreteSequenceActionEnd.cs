/*
 * Declares a drawn end point for sequence actions: an identifier, a placeholder flag, current and
 * preferred bounds, its container and the model end it shows. It holds associated actions that
 * callers add and remove, and its bounds can be set, recomputed or moved vertically.
 */
using System.Collections.Generic;
using System.Drawing;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.DiagramItems.UmlObjects
{
    public interface IConcreteSequenceActionEnd
    {
        string Uid { get; }
        bool IsPlaceholder { get; }
        RectangleF Bounds { get; }
        RectangleF PreferredBounds { get; }
        IConcreteDiagramElement Container { get; }

        IEnumerable<ConcreteUmlSequenceAction> AssociatedActions { get; }
        int AssociatedActionCount { get; }

        ISequenceActionEnd ActionModelItem { get; }

        void MoveVertically(int step);
        void SetBounds(RectangleF bounds);
        void UpdateBounds();
        void RemoveAssociatedAction(ConcreteUmlSequenceAction action);
        void AddAssociatedAction(ConcreteUmlSequenceAction action);
    }
}
