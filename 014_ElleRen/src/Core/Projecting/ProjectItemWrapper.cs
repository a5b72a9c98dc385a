using System;

namespace ElleRen.Core.Projecting
{
    /// <summary>
    /// The drag-and-drop data of an item dragged from the project tree: the item and whether the
    /// right mouse button drags it (which asks what to do on the drop).
    /// </summary>
    [Serializable]
    public class ProjectItemWrapper
    {
        public ProjectItemWrapper(IIdentifiableProjectItem item, bool rightButtonDragging)
        {
            Item = item;
            RightButtonDragging = rightButtonDragging;
        }

        public IIdentifiableProjectItem Item { get; }

        public bool RightButtonDragging { get; }
    }
}
