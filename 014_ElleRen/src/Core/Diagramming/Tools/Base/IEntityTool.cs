using System;
using ElleRen.Core.Diagramming.Canvas;

namespace ElleRen.Core.Diagramming.Tools.Base
{
    /// <summary>
    /// Defines methods for entity tools.
    /// </summary>
    public interface IEntityTool
    {
        /// <summary>
        /// Gets or sets the canvas object creating entity.
        /// </summary>
        CanvasProcessor Canvas { get; set; }

        /// <summary>
        /// Creates new entity.
        /// </summary>
        /// <returns>Creation result.</returns>
        ICreationResult CreateNewEntity();

        /// <summary>
        /// This is a second Type query, separate from GetElementType, so implementers must supply
        /// both.
        /// </summary>
        Type GetConcreteElementType();

        /// <summary>
        /// Gets the type of the element.
        /// </summary>
        /// <returns>Type creating by tool.</returns>
        Type GetElementType();

        /// <summary>
        /// Gets a value indicating whether created new entity or not.
        /// </summary>
        /// <value><c>true</c> if created new entity; otherwise, <c>false</c>.</value>
        bool CreatedNewEntity { get; }
    }
}
