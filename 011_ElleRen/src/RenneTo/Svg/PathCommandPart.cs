/*
 * Holds one path command letter as a PathPart and interprets it: PathCommand maps the letter,
 * ignoring case, to an SvgPathCommand, and IsRelativePosition reports whether the letter is
 * written in lower case.
 */
namespace RenneTo.Svg
{
    /// <summary>
    /// Represents Command Part of Path.
    /// </summary>
    public class PathCommandPart : PathPart
    {
        public string Command { get; set; }

        public SvgPathCommand PathCommand
        {
            get
            {
                // Upper-casing first lets both "m" and "M" map to MoveTo; any other string,
                // including one with more than one character, falls to Unknown.
                switch (Command.ToUpper())
                {
                    case "M": return SvgPathCommand.MoveTo;
                    case "L": return SvgPathCommand.LineTo;
                    case "H": return SvgPathCommand.HorizontalLineTo;
                    case "V": return SvgPathCommand.VerticalLineTo;
                    case "C": return SvgPathCommand.CurveTo;
                    case "S": return SvgPathCommand.SmoothCurveTo;
                    case "Q": return SvgPathCommand.QuadraticBezierCurve;
                    case "T": return SvgPathCommand.SmoothQuadraticBezierCurveTo;
                    case "A": return SvgPathCommand.EllipticalArc;
                    case "Z": return SvgPathCommand.ClosePath;
                    default: return SvgPathCommand.Unknown;
                }
            }
        }

        /// <summary>
        /// True for "l" and false for "L", since a lowercase letter equals its own ToLower.
        /// </summary>
        public bool IsRelativePosition { get { return Command.ToLower() == Command; } }

        public PathCommandPart(string command)
        {
            Command = command;
        }

        public override string ToString()
        {
            return Command;
        }
    }
}
