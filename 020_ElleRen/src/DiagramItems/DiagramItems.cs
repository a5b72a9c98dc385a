/*
 * Declares shared diagram item contracts: a classifier with a read-only Uid and a settable Name,
 * and an internal contract exposing stereotypes. Also defines the serializable styles for relation
 * lines.
 */
using System;
using System.Collections.Generic;
using ElleRen.DiagramItems;
using ElleRen.Projecting;
using ElleRen.Utils;
namespace ElleRen.DiagramItems {
    /// <summary>
    /// IClassifier
    /// </summary>
    public interface IClassifier {
        // Properties

        string Uid {
            get;
        }

        string Name {
            get;
            set;
        }
    }

    /// <summary>
    /// RelationsStyle
    /// </summary>
    [Serializable]
    public enum RelationStyle {
        Straight = 0,
        BrokenLine,
        Perpendicular,
        Curve
    }

    /// <summary>
    /// IStereotypable
    /// </summary>
    internal interface IStereotypable {
        // Properties

        List<string> Stereotypes {
            // There is no setter, so callers change stereotypes through the returned list.
            get;
        }
    }
}
