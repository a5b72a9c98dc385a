/*
 * Gathers UML enumerations for relation kinds, association kinds, navigability, fork and join
 * orientation, sequence actions and parameter direction. Also declares the drawing contract for
 * lifeline items.
 */
using System;
using ElleRen.DiagramItems;
using ElleRen.Projecting.Logging;
using ElleRen.Utils;
using System.Drawing.Drawing2D;
using ElleRen.Utils.Gdi;
using ElleRen.Projecting;
using ElleRen.Properties;
using ElleRen.Visualisation;

namespace ElleRen.DiagramItems.UmlObjects {
    /// <summary>
    /// UMLRelationsType
    /// </summary>
    [Serializable]
    public enum UmlRelationType {
        /// <summary>
        /// Custom is 0, so a default relation type is Custom.
        /// </summary>
        Custom = 0,
        Association,
        UniAssociation,
        BiAssociation,
        Aggregation,
        Composition,
        Generalization,
        Realization,
        Transition,
        Include,
        Extend,
        CommunicationMessage,
        Dependency
    }

    public enum UmlAssociationType {
        /// <summary>
        /// Aggregation and Composition share names with UmlRelationType but not numbers:
        /// Aggregation is 4 there and 1 here, so casting between the two enums does not map them.
        /// </summary>
        Association = 0,
        Aggregation,
        Composition
    }

    /// <summary>
    /// UMLRelationshipNavigability
    /// </summary>
    public enum UmlRelationshipNavigability {
        /// <summary>
        /// Unspecified is 0, so a default value claims neither navigability nor its absence.
        /// </summary>
        Unspecified = 0,
        Navigable,
        Unnavigable
    }

    /// <summary>
    /// ForkAndJoin Orientation
    /// </summary>
    [Serializable]
    public enum ForkJoinOrientation {
        Horizontal = 0,
        Vertical
    }

    /// <summary>
    /// UML Sequence Action
    /// </summary>
    [Serializable]
    public enum UmlSequenceActionType {
        Call = 0,
        Return,
        Send,
        Create,
        Destroy
    }

    /// <summary>
    /// UMLParameterInOutType
    /// </summary>
    public enum UmlParameterInOutType {
        In = 0,
        Out,
    }

    /// <summary>
    /// IUmlLifelineItem
    /// </summary>
    public interface IUmlLifelineItem {
        /// <summary>
        /// Implementers render themselves through the given drawer and parameters, with the same
        /// signature as the Draw override on diagram items.
        /// </summary>
        void Draw( DiagramDrawer drawer, DrawingParameters param );
    }
}
