/*
 * Enumerates the basic outlines a shape item can take: rectangle, ellipse, triangle, and arrows
 * pointing in four directions, numbered from zero.
 */
using System;
using System.Drawing;
using ElleRen.Projecting;
using ElleRen.Visualisation;
using ElleRen.Projecting.Logging;
using ElleRen.Utils;
using System.Drawing.Drawing2D;
using ElleRen.DiagramItems.Drawing.ShapeItems;
using System.Drawing.Imaging;

namespace ElleRen.DiagramItems.Drawing {
    /// <summary>
    /// ShapeType
    /// </summary>
    [Serializable]
    public enum ShapeType {
        Rectangle = 0,
        Ellipse,
        Triangle,
        ArrowLeft,
        ArrowRight,
        ArrowDown,
        ArrowUp
    }
}
