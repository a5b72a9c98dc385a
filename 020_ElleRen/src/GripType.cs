/*
 * Enumerates the handles a user can grab on a selected item: moving, the eight resize edges and
 * corners, relation end and bend points, and the relation labels.
 */
using System;
using System.Drawing;
using ElleRen.Projecting.Settings;
using System.Drawing.Text;
using ElleRen.Properties;
using ElleRen.Alignment;
using ElleRen.Visualisation;
using ElleRen.Utils;

namespace ElleRen {
    /// <summary>
    /// Grip Type
    /// </summary>
    public enum GripType {
        /// <summary>
        /// None is -1 so that Move can take 0.
        /// </summary>
        None = -1,
        Move = 0,
        LeftSize,
        TopSize,
        RightSize,
        BottomSize,
        LeftTopSize,
        RightTopSize,
        LeftBottomSize,
        RightBottomSize,
        StartPointMove,
        EndPointMove,
        Point,
        NewPoint,
        /// <summary>
        /// These label grips use the same names as SpecialPosition.
        /// </summary>
        StartMultiplicity,
        EndMultiplicity,
        StartRole,
        EndRole,
        Name
    }
}
