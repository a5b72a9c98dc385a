/*
 * Connector styles between path items. None is 0, so it is the type's default.
 */
namespace ElleRen.Core.DiagramItems.Infographic
{
    public enum PathConnectorType
    {
        None,
        Line,
        Stripe,
        Triangle,
        ReverseTriangle,
        Arrow,
        ReverseArrow,
    }
}
