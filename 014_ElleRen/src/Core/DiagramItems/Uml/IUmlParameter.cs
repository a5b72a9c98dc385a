using ElleRen.Core.DiagramItems.Fields;

namespace ElleRen.Core.DiagramItems.Uml
{
    /// <summary>
    /// Defines the behaviors of a method parameter.
    /// </summary>
    public interface IUmlParameter : IUmlTypedElement, IUmlMultiplicityElement
    {
        #region Properties

        /// <summary>
        /// Gets or sets the default literal value for the parameter involved.
        /// </summary>
        string DefaultValue { get; set; }

        /// <summary>
        /// Gets or sets the direction type of the parameter.
        /// </summary>
        ParameterDirectionType Direction { get; set; }
        #endregion
    }
}
