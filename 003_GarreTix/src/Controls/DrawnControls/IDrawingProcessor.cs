namespace GarreTix.Controls.DrawnControls;

/// <summary>
/// Interface for objects that influence how other drawing controls are rendered.
/// </summary>
public interface IDrawingProcessor
{
    /// <summary>
    /// Dots per inch of the device drawing is performed on.
    /// </summary>
    int Dpi { get; }
}
