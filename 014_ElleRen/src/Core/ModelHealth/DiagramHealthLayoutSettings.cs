/*
 * Holds the tunable thresholds for the diagram readability rules as settable properties with
 * default values. The default rule set creates one instance and passes it to the readability rules
 * that take settings.
 */
namespace ElleRen.Core.ModelHealth
{
    public class DiagramHealthLayoutSettings
    {
        /// <summary>
        /// The element and relationship limits are whole counts, while the ratio is a double, so a
        /// fractional limit such as 2.5 is possible.
        /// </summary>
        public int MaxElementsPerDiagram { get; set; } = 60;
        public int MaxRelationshipsPerDiagram { get; set; } = 100;
        public double MaxRelationshipElementRatio { get; set; } = 2.5;

        public int MaxConnectorBendPoints { get; set; } = 6;
        /// <summary>
        /// There are two multipliers: 3.0 for general diagrams and 5.0 for mind maps. The mind-map
        /// minimum of 500 is a float length, not a count.
        /// </summary>
        public double LongConnectorMedianMultiplier { get; set; } = 3.0;
        public double MindMapLongConnectorMedianMultiplier { get; set; } = 5.0;
        public float MindMapMinimumLongConnectorLength { get; set; } = 500;

        public int MaxDistinctFillColors { get; set; } = 8;
        public int MaxDistinctFonts { get; set; } = 3;

        /// <summary>
        /// The minimum sizes are floats, with defaults of 20 wide and 16 high.
        /// </summary>
        public float MinimumElementWidth { get; set; } = 20;
        public float MinimumElementHeight { get; set; } = 16;
        public float OutsideAreaMultiplier { get; set; } = 3;

        public int MaxStyleClassesPerDiagram { get; set; } = 8;
        public int MaxStyleClassesPerElementType { get; set; } = 3;
        public double MaxLocalStyleOverrideRatio { get; set; } = 0.4;
        /// <summary>
        /// The large-text contrast minimum, 3.0, is lower than the normal one, 4.5.
        /// </summary>
        public double MinimumTextContrastRatio { get; set; } = 4.5;
        public double MinimumLargeTextContrastRatio { get; set; } = 3.0;
        public int MaxLowContrastIssuesPerDiagram { get; set; } = 40;
    }
}
