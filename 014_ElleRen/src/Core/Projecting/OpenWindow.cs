namespace ElleRen.Core.Projecting
{
    /// <summary>
    /// A window that was open on the project when it was saved: its kind, the diagram or folder
    /// it showed, and whether it was the active one. Kept in the project file ("open-windows")
    /// when the windows are saved into it.
    /// </summary>
    public class OpenWindow
    {
        public WindowType Type { get; set; }

        public string ResourceId { get; set; }

        public bool IsActive { get; set; }
    }
}
