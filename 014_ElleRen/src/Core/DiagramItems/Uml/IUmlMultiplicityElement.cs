using ElleRen.Core.ChangeTracking;
using ElleRen.Core.DiagramItems.Fields;

namespace ElleRen.Core.DiagramItems.Uml
{
    /// <summary>
    /// Defines the behaviors of a model that can contain multiplicity rules.
    /// </summary>
    public interface IUmlMultiplicityElement : IChangeTrackable
    {
        #region Properties

        /// <summary>
        /// Gets or sets the specifications of the rules of multiplicity
        /// for this element.
        /// </summary>
        string Multiplicity { get; set; }       

        /// <summary>
        /// Gets or sets whether the elements within a multiple-instance property
        /// must be in <see cref="Ordering.Ordered"/> or <see cref="Ordering.Unordered"/> order.
        /// </summary>
        Ordering Ordered { get; set; }

        /// <summary>
        /// Gets or sets whether the elements within a multiple-instance property
        /// must each have <see cref="Uniqueness.Unique"/> or <see cref="Uniqueness.NotUnique"/> 
        /// values.
        /// </summary>
        Uniqueness Uniqueness { get; set; }
        #endregion
    }
}
