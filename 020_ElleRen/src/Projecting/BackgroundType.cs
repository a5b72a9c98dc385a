/*
 * Enumerates how an item's background is filled: a solid color, or one of four linear gradient
 * directions.
 */
using System;
using System.Drawing.Drawing2D;
using ElleRen.Projecting.Settings;
using ElleRen.Utils;
using System.Drawing.Text;
using ElleRen.Properties;
using ElleRen.Projecting.Meta;
using ElleRen.Visualisation;
using ElleRen.Projecting;
using ElleRen.Projecting.Logging;

namespace ElleRen.Projecting {
    /// <summary>
    /// Item Background Type
    /// </summary>
    public enum BackgroundType {
        Solid = 0,
        VerticalLinearGradient,
        HorizontalLinearGradient,
        BackwardDiagonalGradient,
        ForwardDiagonalGradient
    }
}
