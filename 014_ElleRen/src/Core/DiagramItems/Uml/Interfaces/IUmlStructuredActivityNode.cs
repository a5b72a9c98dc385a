#region Using directives


using ElleRen.Core.Projecting;

#endregion

namespace ElleRen.Core.DiagramItems.Uml.Interfaces
{
    #region Interface IUmlStructuredActivityNode

    /// <summary>
    /// Provides an interface for a UML structured activity node.
    /// </summary>
    public interface IUmlStructuredActivityNode : IUmlNamespace
    {
        /// <summary>
        /// Gets or sets a value indicating whether must isolate.
        /// </summary>
        /// <value>
        /// <c>true</c> if must isolate; otherwise, <c>false</c>.
        /// </value>
        bool MustIsolate { get; set; }
    }

    #endregion
}
