/*
 * Names the three UML association kinds: plain, aggregation and composition.
 */
namespace ElleRen.Core.DiagramItems.UmlObjects
{
    public enum UmlAssociationType
    {
        /// <summary>
        /// Being first, this is the enum's default value, zero.
        /// </summary>
        Association,
        Aggregation,
        Composition,
    }
}
