/*
 * Holds two application-wide settings, a rendering quality that starts at Best and a
 * string-to-string dictionary, each as a plain read-write property over a field.
 */
using ElleRen.Projecting.Types;
using System.Collections.Generic;
using System.Windows.Forms;
using ElleRen.Projecting;

namespace ElleRen.Projecting.Settings
{
    /// <summary>
    /// Global application settings.
    /// </summary>
    public class GlobalSettings
    {
        RenderingQuality renderingQuality = RenderingQuality.Best;
        /// <summary>
        /// Rendering quality.
        /// </summary>
        public RenderingQuality RenderingQuality
        {
            get { return renderingQuality; }
            set { renderingQuality = value; }
        }


        /// <summary>
        /// Starts empty rather than null, and setting Strings swaps in the caller's dictionary as a
        /// whole instead of merging entries.
        /// </summary>
        Dictionary<string, string> strings = new Dictionary<string, string>();
        /// <summary>
        /// Localization strings.
        /// </summary>
        public Dictionary<string, string> Strings
        {
            get { return strings; }
            set { strings = value; }
        }
    }
}
