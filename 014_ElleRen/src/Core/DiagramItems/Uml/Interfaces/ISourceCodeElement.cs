using System.Collections.Generic;

namespace ElleRen.Core.DiagramItems.Uml.Interfaces
{
    /// <summary>
    /// Defines an element that holds source code.
    /// </summary>
    public interface ISourceCodeElement
    {
        /// <summary>
        /// Gets or sets the source code of this element.
        /// </summary>
        IDictionary<string, string> SourceCodeBody { get; set; }
    }
}
