namespace ElleRen.Core.Diagrams.Wireframing;

/// <summary>
/// A diagram of screens whose width may vary between a minimum and a maximum; the GUI simulation
/// runs the screens of such diagrams.
/// </summary>
public interface IWireframingDiagram
{
    /// <summary>
    /// The narrowest width the screen is laid out for.
    /// </summary>
    int MinimumWidth { get; set; }

    /// <summary>
    /// The widest width the screen is laid out for.
    /// </summary>
    int MaximumWidth { get; set; }
}
