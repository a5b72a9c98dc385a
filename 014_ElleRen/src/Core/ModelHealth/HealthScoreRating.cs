/*
 * Holds a rating's level, display text, description and accent and background colors in init-only
 * properties, which the presentation classes fill when they create it.
 */
using System.Drawing;

namespace ElleRen.Core.ModelHealth
{
    public class HealthScoreRating
    {
        public HealthScoreLevel Level { get; init; }

        public string Text { get; init; }

        public string Description { get; init; }

        public Color AccentColor { get; init; }

        public Color BackColor { get; init; }
    }
}
