/*
 * Splits SVG path data into a flat list of command and coordinate parts, with PathPart as the
 * common base and ParseParts as the place that creates both kinds.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Text.RegularExpressions;

namespace RenneTo.Svg
{
    /// <summary>
    /// Represents Command or Coordinate Part.
    /// </summary>
    public abstract class PathPart
    {
        public static List<PathPart> ParseParts(string data)
        {
            if (string.IsNullOrEmpty(data)) return new List<PathPart>();

            var parts = new List<PathPart>();
            // Each match is either a single letter or a signed decimal, and the numeric branch can
            // also match an empty string, which the loop skips. For "M10-5.5" the matches are "M",
            // "10" and "-5.5", giving one command and two coordinates.
            var regex = new Regex(@"([a-zA-Z]|-?\d*(\.\d+)?)");
            var matches = regex.Matches(data);
            foreach (Match match in matches)
            {
                if (!string.IsNullOrEmpty(match.Value))
                {
                    double result = 0;
                    // A match that parses as a number becomes a coordinate; any other non-empty
                    // match is kept as a command.
                    if (double.TryParse(match.Value, NumberStyles.Any, NumberFormatInfo.InvariantInfo, out result))
                    {
                        parts.Add(new PathCoordinatePart(result));
                    }
                    else
                    {
                        parts.Add(new PathCommandPart(match.Value));
                    }
                }
            }

            return parts;
        }
    }

}
