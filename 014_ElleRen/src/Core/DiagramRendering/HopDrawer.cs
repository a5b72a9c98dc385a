namespace ElleRen.Core.DiagramRendering
{
    /// <summary>
    /// Draws the hops of connectors over the crossings that <see cref="IntersectionResolver"/>
    /// finds; the drawer holds one for the connectors it draws.
    /// </summary>
    public class HopDrawer
    {
    }
}
