using System;

namespace ElleRen.Core.Diagramming
{
    #region Enum AddingToContainerType

    /// <summary>
    /// Defines the behavior of the setting diagram element to be a part of a container.
    /// </summary>
    public enum AddingToContainerType
    {
        /// <summary>
        /// Adding to container is being done only when an element is partially overlapped by a container.
        /// </summary>
        PartiallyOverlapped,
        /// <summary>
        /// Adding to container is being done only when an element is fully overlapped by a container.
        /// </summary>
        FullyOverlapped,
        /// <summary>
        /// Adding to container is being done only when a container is under cursor when moving an element.
        /// </summary>
        WhenCursorOverContainer,

        // The names the options dialogs give to the choices above
        AtPartialOverlap = PartiallyOverlapped,
        PartiallyNoContainers = PartiallyOverlapped,
        AtFullOverlap = FullyOverlapped,
        FullyNoContainers = FullyOverlapped,
        AtCursorOverContainer = WhenCursorOverContainer
    }
    #endregion
}
