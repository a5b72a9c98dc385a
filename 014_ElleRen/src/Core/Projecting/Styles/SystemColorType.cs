using System;
using System.Drawing;
using System.Linq;

namespace ElleRen.Core.Projecting.Styles
{
    /// <summary>
    /// The names of the system colours (those of System.Drawing.SystemColors) that a style set may
    /// give a colour of its own.
    /// </summary>
    public static class SystemColorType
    {
        public static readonly string[] Colors = Enum.GetValues(typeof(KnownColor)).Cast<KnownColor>()
            .Where(x => Color.FromKnownColor(x).IsSystemColor).Select(x => x.ToString()).Distinct().ToArray();
    }
}
