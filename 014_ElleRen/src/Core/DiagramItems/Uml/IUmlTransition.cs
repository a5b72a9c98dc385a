using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing.Drawing2D;
using ElleRen.Core.DiagramItems.Uml.Interfaces;

namespace ElleRen.Core.DiagramItems.Uml
{
    /// <summary>
    /// Defines the behaviors of a UML transition.
    /// </summary>
    public interface IUmlTransition : IAbstractRelation, IUmlNamespace, IUmlRedefinableElement
    {
        #region Properties

        /// <summary>
        /// Gets or sets the behavior of the transition.
        /// </summary>
        string BehaviorExpression { get; set; }

        /// <summary>
        /// Gets or sets the guard expression required to 
        /// allow the transition to execute.
        /// </summary>
        string Guard { get; set; }

        /// <summary>
        /// Gets a list of the triggers of the transition.
        /// </summary>
        ReadOnlyCollection<UmlTrigger> Triggers { get; }
        #endregion

        #region Methods

        /// <summary>
        /// Adds one trigger to the transition.
        /// </summary>
        void AddTrigger(UmlTrigger trigger);

        /// <summary>
        /// Adds each of the given triggers in turn.
        /// </summary>
        void AddTriggers(IEnumerable<UmlTrigger> triggers);

        /// <summary>
        /// Removes every trigger from the transition.
        /// </summary>
        void ClearTriggers();

        /// <summary>
        /// Removes the given trigger from the transition.
        /// </summary>
        void RemoveTrigger(UmlTrigger trigger);

        /// <summary>
        /// Replaces the current triggers with the given set.
        /// </summary>
        void SetTriggers(IEnumerable<UmlTrigger> triggers);
        #endregion
    }
}
