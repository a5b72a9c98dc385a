using ElleRen.Core.ChangeTracking;
using ElleRen.Core.Commands.Mementos;
using ElleRen.Core.DiagramItems.Uml.Interfaces;
using ElleRen.Core.Projecting.Types;

namespace ElleRen.Core.DiagramItems.Uml
{
    /// <summary>
    /// Defines the behaviors of a typed element.
    /// </summary>
    public interface IUmlTypedElement : IChangeTrackable, IUmlNamedElement
    {
        #region Properties

        /// <summary>
        /// Gets or sets the data type to which this element belongs.
        /// </summary>
        UmlType Type { get; set; }
        #endregion

        #region Methods
        /// <summary>
        /// Changes the underlying data type to match the specified new type.
        /// </summary>
        /// <param name="newType"></param>
        /// <returns></returns>
        BasicMemento ChangeType(UmlType newType);
        #endregion
    }
}
