/*
 * Declares the read-write settings shared by drawing tools. They cover how elements join
 * containers, default project visibility, line style and connector auto-path, and default role
 * visibility and use case numbering, which are held as strings. They also include a move threshold
 * and several behaviour flags.
 */
using ElleRen.Core.DiagramItems;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Diagramming.Tools.Settings
{
    #region Interface ICommonToolSettings

    public interface ICommonToolSettings
    {

        AddingToContainerType AddingToContainerType
        {
            get;
            set;
        }

        ElementProjectVisibility DefaultElementProjectVisibility
        {
            get;
            set;
        }

        LineStyle DefaultLineStyle
        {
            get;
            set;
        }

        AutoPathType ConnectorsAutoPath
        {
            get;
            set;
        }

        string DefaultRoleVisibility
        {
            get;
            set;
        }

        string DefaultUseCaseNumbering
        {
            get;
            set;
        }

        /// <summary>
        /// MoveThreshold is a plain int, and the interface sets no range on it.
        /// </summary>
        int MoveThreshold
        {
            get;
            set;
        }

        bool MovingFromInsideAreaEnabled
        {
            get;
            set;
        }

        bool PreferSelectionOverMoveInsideContainers
        {
            get;
            set;
        }

        /// <summary>
        /// Despite the name, this holds a RelationshipRenderingOrder rather than a bool, so it can
        /// also choose background, per-model-element, deepest or hierarchical ordering.
        /// </summary>
        RelationshipRenderingOrder RelationsAlwaysOnTop
        {
            get;
            set;
        }

        bool PutStrokesToSeparateLayer
        {
            get;
            set;
        }

        bool SkipConnectorsInNavigation
        {
            get;
            set;
        }
    }
    #endregion
}
