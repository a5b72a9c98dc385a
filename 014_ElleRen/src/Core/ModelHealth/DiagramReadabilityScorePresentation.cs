/*
 * Turns a diagram readability score into a rating with a level, label, description and two colors.
 * It uses the same bands and colors as HealthScorePresentation, with wording about how easy the
 * diagram is to read. The score is first clamped with HealthScorePresentation.Clamp and then
 * tested from the highest band down, so the first threshold it meets decides the result. Each call
 * returns a new rating object.
 */
using System.Drawing;

namespace ElleRen.Core.ModelHealth
{
    public static class DiagramReadabilityScorePresentation
    {
        public static HealthScoreRating GetRating(int score)
        {
            score = HealthScorePresentation.Clamp(score);

            // Only an exact 100 reaches Perfect; 99 falls through to Excellent.
            if (score == 100)
                return new HealthScoreRating
                {
                    Level = HealthScoreLevel.Perfect,
                    Text = "Spotless",
                    Description = "The diagram is clean and easy to read.",
                    AccentColor = Color.FromArgb(34, 160, 107),
                    BackColor = Color.FromArgb(230, 247, 240)
                };

            if (score >= 90)
                return new HealthScoreRating
                {
                    Level = HealthScoreLevel.Excellent,
                    Text = "Excellent",
                    Description = "The diagram has only minor readability suggestions.",
                    AccentColor = Color.FromArgb(47, 133, 90),
                    BackColor = Color.FromArgb(232, 246, 238)
                };

            // By this point the score is known to be below 90, so this band covers 75 to 89.
            if (score >= 75)
                return new HealthScoreRating
                {
                    Level = HealthScoreLevel.Good,
                    Text = "Clear",
                    Description = "The diagram is generally readable.",
                    AccentColor = Color.FromArgb(59, 130, 246),
                    BackColor = Color.FromArgb(232, 240, 255)
                };

            if (score >= 60)
                return new HealthScoreRating
                {
                    Level = HealthScoreLevel.Fair,
                    Text = "Readable",
                    Description = "The diagram is understandable, but could be cleaner.",
                    AccentColor = Color.FromArgb(217, 119, 6),
                    BackColor = Color.FromArgb(255, 244, 224)
                };

            // The bands are 100, 90–99, 75–89, 60–74 and 40–59, with everything lower falling
            // through; a score of 59 rates "Cluttered".
            if (score >= 40)
                return new HealthScoreRating
                {
                    Level = HealthScoreLevel.Poor,
                    Text = "Cluttered",
                    Description = "The diagram is harder to read.",
                    AccentColor = Color.FromArgb(220, 90, 40),
                    BackColor = Color.FromArgb(255, 236, 228)
                };

            // Reached for clamped scores from 0 to 39.
            return new HealthScoreRating
            {
                Level = HealthScoreLevel.Critical,
                Text = "Hard to read",
                Description = "The diagram needs visual cleanup.",
                AccentColor = Color.FromArgb(190, 18, 60),
                BackColor = Color.FromArgb(255, 230, 235)
            };
        }
    }
}
