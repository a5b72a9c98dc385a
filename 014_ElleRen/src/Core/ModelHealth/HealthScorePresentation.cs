/*
 * Turns an overall model health score into a rating with a level, label, description and accent
 * and background colors. The score is clamped to 0–100, then compared against descending
 * thresholds, so the first band it meets wins. Clamp is public and also used by
 * DiagramReadabilityScorePresentation, which shares these bands and colors.
 */
using System.Drawing;

namespace ElleRen.Core.ModelHealth
{
    public static class HealthScorePresentation
    {
        /// <summary>
        /// Each call builds a new HealthScoreRating, so callers get their own object.
        /// </summary>
        public static HealthScoreRating GetRating(int score)
        {
            // Clamping first means every int maps to one of the six bands, with no error case.
            score = Clamp(score);

            // Only an exact 100 counts as Perfect; a score of 99 is Excellent.
            if (score == 100)
                return new HealthScoreRating
                {
                    Level = HealthScoreLevel.Perfect,
                    Text = "Perfect",
                    Description = "No issues found.",
                    AccentColor = Color.FromArgb(34, 160, 107),
                    BackColor = Color.FromArgb(230, 247, 240)
                };

            if (score >= 90)
                return new HealthScoreRating
                {
                    Level = HealthScoreLevel.Excellent,
                    Text = "Excellent",
                    Description = "Only minor issues were found.",
                    AccentColor = Color.FromArgb(47, 133, 90),
                    BackColor = Color.FromArgb(232, 246, 238)
                };

            if (score >= 75)
                return new HealthScoreRating
                {
                    Level = HealthScoreLevel.Good,
                    Text = "Good",
                    Description = "The model is mostly healthy.",
                    AccentColor = Color.FromArgb(59, 130, 246),
                    BackColor = Color.FromArgb(232, 240, 255)
                };

            // By this point the score is 60 to 74; for example 74 rates "Fair" and 75 would have
            // rated "Good".
            if (score >= 60)
                return new HealthScoreRating
                {
                    Level = HealthScoreLevel.Fair,
                    Text = "Fair",
                    Description = "Some issues should be reviewed.",
                    AccentColor = Color.FromArgb(217, 119, 6),
                    BackColor = Color.FromArgb(255, 244, 224)
                };

            if (score >= 40)
                return new HealthScoreRating
                {
                    Level = HealthScoreLevel.Poor,
                    Text = "Poor",
                    Description = "Several important issues were found.",
                    AccentColor = Color.FromArgb(220, 90, 40),
                    BackColor = Color.FromArgb(255, 236, 228)
                };

            // Reached for clamped scores from 0 to 39, including any negative input.
            return new HealthScoreRating
            {
                Level = HealthScoreLevel.Critical,
                Text = "Critical",
                Description = "The model needs attention.",
                AccentColor = Color.FromArgb(190, 18, 60),
                BackColor = Color.FromArgb(255, 230, 235)
            };
        }

        /// <summary>
        /// Limits a score to 0–100: -20 gives 0, 150 gives 100, and 42 stays 42. Changing this
        /// range also changes the diagram readability ratings, which call this method.
        /// </summary>
        public static int Clamp(int score)
        {
            if (score < 0)
                return 0;

            if (score > 100)
                return 100;

            return score;
        }
    }
}
