using ElleRen.Core.DiagramItems.Fields;

namespace ElleRen.Core.DiagramItems.UserInterface
{
    #region Interface IReferencedModelElement

    /// <summary>
    /// Provides an interface for a referenced model element.
    /// </summary>
    public interface IReferencedModelElement : IBindableFromProject
    {
        /// <summary>
        /// Gets or sets the model.
        /// </summary>
        /// <value>The model.</value>
        IElementWithAnyAttributes Model { get; set; }
    }

    #endregion
}
