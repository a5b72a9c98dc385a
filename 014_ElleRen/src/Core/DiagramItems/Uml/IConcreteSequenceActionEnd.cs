using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using GarreTix.Common.Cloning;
using ElleRen.Core.Commands.Mementos;
using ElleRen.Core.DiagramItems.Stereotyping;
using ElleRen.Core.DiagramItems.Uml.Interfaces;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Span;
using ElleRen.Core.Projecting.Styles;
using ElleRen.Core.Projecting.Validation;
using ElleRen.Core.Properties;
using ElleRen.Synchro.Synchronization;

namespace ElleRen.Core.DiagramItems.Uml
{
    /// <summary>
    /// Defines the behaviors of a
    /// concrete message end diagram element
    /// </summary>
    public interface IConcreteSequenceActionEnd : IConcreteDiagramElement, ISynchronizable 
    {
        #region Properties

        /// <summary>
        /// Gets all <see cref="ConcreteUmlSequenceAction"/> diagram element associated with this message end
        /// </summary>
        IEnumerable<ConcreteUmlSequenceAction> AssociatedActions { get; }

        /// <summary>
        /// Gets the total number of associated <see cref="ConcreteUmlSequenceAction"/> diagram element.
        /// </summary>
        int AssociatedActionCount { get; }

        /// <summary>
        /// Gets the model element this diagram element represents
        /// </summary>
        new ISequenceActionEnd ActionModelItem { get; }
        #endregion

        #region Methods

        /// <summary>
        /// Moves the message end up or down by the given step; the sign of the step sets the
        /// direction.
        /// </summary>
        void MoveVertically(int step);

        /// <summary>
        /// Sets the new bounds of the concrete message end
        /// </summary>
        /// <param name="bounds"></param>
        void SetBounds(RectangleF bounds);

        /// <summary>
        /// Update the bounds of the message end to line up with
        /// the x-coordinate of the lifeline underneath it
        /// </summary>
        void UpdateBounds();

        /// <summary>
        /// Grows the bounds so they take in the given point, and by default also adjusts the
        /// lifelines connected to this end.
        /// </summary>
        void EnlargeToInclude(PointF point, bool adjustConnectedLifelines = true);

        /// <summary>
        /// Brings the lifelines connected to this message end into line with its current bounds.
        /// </summary>
        void AdjustConnectedLifelines();

        /// <summary>
        /// Returns the concrete lifeline this message end sits on.
        /// </summary>
        ConcreteUmlBaseLifeline GetLifeline();

        /// <summary>
        /// Applies the layout restrictions of a message end to its current bounds.
        /// </summary>
        void ApplyRestrictions();

        /// <summary>
        /// Lets the end know a message now starts or ends on it, and that one no longer does.
        /// </summary>
        void AddAssociatedAction(ConcreteUmlSequenceAction action);

        void RemoveAssociatedAction(ConcreteUmlSequenceAction action);

        #endregion
    }
}
