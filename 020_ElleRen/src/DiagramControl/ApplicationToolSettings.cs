using System;
using ElleRen.Core.DiagramItems;
using ElleRen.Core.Diagramming;
using ElleRen.Core.Projecting;
using ElleRen.Core.Diagramming.Tools.Settings;

namespace ElleRen.DiagramControl
{
    /// <summary>
    /// Every property reads and writes the application's Properties.Settings.Default directly, so
    /// this class holds no state and all instances share the same values.
    /// </summary>
    public class ApplicationToolSettings : ICommonToolSettings
    {
        /// <summary>
        /// Single shared instance for callers; a new instance would behave identically since
        /// nothing is stored here.
        /// </summary>
        static readonly ApplicationToolSettings _default = new ApplicationToolSettings();
        public static ApplicationToolSettings Default
        {
            get { return _default; }
        }

        #region ICommonToolSettings Members

        public AddingToContainerType AddingToContainerType
        {
            get { return Properties.Settings.Default.AddingToContainer; }
            // Setters only change the in-memory settings; the values are persisted only when the
            // settings are saved elsewhere.
            set { Properties.Settings.Default.AddingToContainer = value; }
        }

        public ElementProjectVisibility DefaultElementProjectVisibility
        {
            get { return Properties.Settings.Default.DefaultElementProjectVisibility; }
            set { Properties.Settings.Default.DefaultElementProjectVisibility = value; }
        }

        public LineStyle DefaultLineStyle
        {
            get { return Properties.Settings.Default.DefaultLineStyle; }
            set { Properties.Settings.Default.DefaultLineStyle = value; }
        }

        /// <summary>
        /// The role visibility to use when creating a new role name on a relationship.
        /// </summary>
        /// <remarks>
        /// This is a string and not an enum so that it may be null.
        /// </remarks>
        public string DefaultRoleVisibility
        {
            // The underlying setting name is spelled DefaultRoleVisibilty; renaming it would stop
            // existing stored user values from loading.
            get { return Properties.Settings.Default.DefaultRoleVisibilty; }
            set { Properties.Settings.Default.DefaultRoleVisibilty = value; }
        }

        /// <summary>
        /// Gets the use case numbering pattern to use for new diagrams.
        /// </summary>
        /// <remarks>
        /// A <see cref="String"/> to allow this to be null.
        /// </remarks>
        public string DefaultUseCaseNumbering
        {
            get { return Properties.Settings.Default.DefaultUseCaseNumbering; }
            set { Properties.Settings.Default.DefaultUseCaseNumbering = value; }
        }

        /// <summary>
        /// Gets or sets the minimum number of pixels the mouse must be moved to initiate
        /// dragging the whole container at once.
        /// </summary>
        public int MoveThreshold
        {
            // The setter accepts any int, including zero or negative values, without range checks.
            get { return Properties.Settings.Default.ElementWholeAreaMovingThreshold; }
            set { Properties.Settings.Default.ElementWholeAreaMovingThreshold = value; }
        }

        /// <summary>
        /// Paired with MoveThreshold: both map to the ElementWholeAreaMoving settings, one enabling
        /// the feature and one setting its pixel threshold.
        /// </summary>
        public bool MovingFromInsideAreaEnabled
        {
            get
            {
                return Properties.Settings.Default.ElementWholeAreaMovingEnabled;
            }
            set
            {
                Properties.Settings.Default.ElementWholeAreaMovingEnabled = value;
            }
        }

        public bool PreferSelectionOverMoveInsideContainers
        {
            get
            {
                return Properties.Settings.Default.PreferSelectionOverMoveInsideContainers;
            }
            set
            {
                Properties.Settings.Default.PreferSelectionOverMoveInsideContainers = value;
            }
        }

        public bool RelationsAlwaysOnTop
        {
            get
            {
                return Properties.Settings.Default.RelationsAlwaysOnTop;
            }
            set
            {
                Properties.Settings.Default.RelationsAlwaysOnTop = value;
            }
        }

        #endregion
    }
}
