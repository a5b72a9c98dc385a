namespace ElleRen.Core.DiagramItems.Drawing
{
    /// <summary>
    /// A model element of the drawing shapes (the free shapes of drawings and infographics).
    /// </summary>
    public interface IDrawingElement
    {
    }
}
