/*
 * Holds grid spacing plus visibility and snap flags, and rounds rectangles and points to the
 * nearest multiple of the spacing on each axis. ApplyOnlyForLocation and ApplyOnlyForSize honour
 * DisableAnySnapping and pass their result on to the snap lines or the preferred sizes. The Apply
 * overloads only round to the grid.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace ElleRen.Core.Projecting.Settings
{
    /// <summary>
    /// Grid spacing and snapping options; the grid applies only when SnapToGrid is set, the snap
    /// lines and preferred sizes (GridSettings.Snapping.cs) when there are any.
    /// </summary>
    public partial class GridSettings
    {
        /// <summary>
        /// Spacing defaults to 10 on both axes. Every rounding below divides by it, so it must be
        /// non-zero.
        /// </summary>
        private int verticalSpacing = 10;

        public int VerticalSpacing
        {
            get { return verticalSpacing; }
            set { verticalSpacing = value; }
        }

        private int horizontalSpacing = 10;

        public int HorizontalSpacing
        {
            get { return horizontalSpacing; }
            set { horizontalSpacing = value; }
        }
        private bool visibleGrid = false;

        public bool VisibleGrid
        {
            get { return visibleGrid; }
            set { visibleGrid = value; }
        }
        private bool snapToGrid = false;

        public bool SnapToGrid
        {
            get { return snapToGrid; }
            set { snapToGrid = value; }
        }

        public GridSettings()
        {
        }

        /// <summary>
        /// Settings for a canvas of the given dpi; the snapping distance grows with it.
        /// </summary>
        public GridSettings(int dpi)
        {
            this.Dpi = dpi;
        }

        /// <summary>
        /// A copy of the settings for a canvas of another dpi.
        /// </summary>
        public GridSettings(GridSettings settings, int dpi) : this(settings)
        {
            // The copy constructor runs first, so this line overrides the Dpi that was copied.
            this.Dpi = dpi;
        }

        /// <summary>
        /// One spacing value sets both axes; Dpi and the snapping options are left unset here.
        /// </summary>
        public GridSettings(bool visibleGrid, bool snapToGrid, int spacing)
        {
            this.visibleGrid = visibleGrid;
            this.snapToGrid = snapToGrid;
            this.verticalSpacing = spacing;
            this.horizontalSpacing = spacing;
        }

        /// <summary>
        /// The preferred sizes and snap lines are copied into new lists, so adding to or removing
        /// from the copy's lists leaves the source unchanged. The source lists must not be null.
        /// </summary>
        public GridSettings(GridSettings settings)
        {
            this.snapToGrid = settings.snapToGrid;
            this.verticalSpacing = settings.verticalSpacing;
            this.horizontalSpacing = settings.horizontalSpacing;
            this.visibleGrid = settings.visibleGrid;
            this.Dpi = settings.Dpi;
            this.GridType = settings.GridType;
            this.SnapToBorders = settings.SnapToBorders;
            this.SnapToCenter = settings.SnapToCenter;
            this.SnapToPreferredSizes = settings.SnapToPreferredSizes;
            this.SnapToPreferredDistance = settings.SnapToPreferredDistance;
            this.SnapToBorderSnapPoints = settings.SnapToBorderSnapPoints;
            this.PreferredWidths = new List<int>(settings.PreferredWidths);
            this.PreferredHeights = new List<int>(settings.PreferredHeights);
            this.SnapLines = new List<SnapLine>(settings.SnapLines);
        }

        public void SetSpacing(int value)
        {
            this.verticalSpacing = value;
            this.horizontalSpacing = value;
        }

        public void SetSpacing(int horizontal, int vertical)
        {
            this.verticalSpacing = vertical;
            this.horizontalSpacing = horizontal;
        }

        /// <summary>
        /// Moves the rectangle so its top-left corner sits on the grid while width and height stay
        /// the same. Snap lines are applied afterwards whether or not grid snapping is on.
        /// </summary>
        public RectangleF ApplyOnlyForLocation(RectangleF bounds)
        {
            if (DisableAnySnapping)
            {
                return bounds;
            }
            if (snapToGrid)
            {
                // Math.Round sends halves to the even integer. With spacing 10, X 23 gives 2.3,
                // rounded to 2, so 20; X 25 gives 2.5, rounded to 2, so 20; X 35 gives 3.5,
                // rounded to 4, so 40.
                float left = (float)Math.Round((double)bounds.X / horizontalSpacing) * horizontalSpacing;
                float top = (float)Math.Round((double)bounds.Y / verticalSpacing) * verticalSpacing;
                bounds = new RectangleF(left, top, bounds.Width, bounds.Height);
            }
            return ApplySnapLines(bounds);
        }

        /// <summary>
        /// Keeps the top-left corner and rounds the right and bottom edges, so the size changes. X
        /// 20 with width 37 gives right 57; 5.7 rounds to 6, so right is 60 and width is 40.
        /// Preferred sizes are applied afterwards.
        /// </summary>
        public RectangleF ApplyOnlyForSize(RectangleF bounds)
        {
            if (DisableAnySnapping)
            {
                return bounds;
            }
            if (snapToGrid)
            {
                bounds = RectangleF.FromLTRB(bounds.X, bounds.Y, (float)Math.Round((double)bounds.Right / horizontalSpacing) * horizontalSpacing, (float)Math.Round((double)bounds.Bottom / verticalSpacing) * verticalSpacing);
            }
            return ApplyPreferredSize(bounds);
        }

        /// <summary>
        /// Rounds all four edges independently and ignores DisableAnySnapping, snap lines and
        /// preferred sizes. A small width can round to zero: X 20 with width 4 gives right 24, 2.4
        /// rounds to 2, so right is 20 and width is 0.
        /// </summary>
        public RectangleF Apply(RectangleF bounds)
        {
            if (snapToGrid)
            {
                return RectangleF.FromLTRB((float)Math.Round((double)bounds.X / horizontalSpacing) * horizontalSpacing, (float)Math.Round((double)bounds.Y / verticalSpacing) * verticalSpacing,
                    (float)Math.Round((double)bounds.Right / horizontalSpacing) * horizontalSpacing, (float)Math.Round((double)bounds.Bottom / verticalSpacing) * verticalSpacing);
            }
            else
            {
                return bounds;
            }
        }

        /// <summary>
        /// The rounded quotient is cast to int before it is multiplied, so every result is an exact
        /// integer multiple of the spacing.
        /// </summary>
        public Rectangle Apply(Rectangle bounds)
        {
            if (snapToGrid)
            {
                return Rectangle.FromLTRB((int)Math.Round((double)bounds.X / horizontalSpacing) * horizontalSpacing, (int)Math.Round((double)bounds.Y / verticalSpacing) * verticalSpacing,
                    (int)Math.Round((double)bounds.Right / horizontalSpacing) * horizontalSpacing, (int)Math.Round((double)bounds.Bottom / verticalSpacing) * verticalSpacing);
            }
            else
            {
                return bounds;
            }
        }

        public PointF Apply(PointF point)
        {
            if (snapToGrid)
            {
                return new PointF((float)Math.Round((double)point.X / horizontalSpacing) * horizontalSpacing, (float)Math.Round((double)point.Y / verticalSpacing) * verticalSpacing);
            }
            else
            {
                return point;
            }
        }

        public Point Apply(Point point)
        {
            if (snapToGrid)
            {
                return new Point((int)Math.Round((double)point.X / horizontalSpacing) * horizontalSpacing, (int)Math.Round((double)point.Y / verticalSpacing) * verticalSpacing);
            }
            else
            {
                return point;
            }
        }
    }
}
