/*
 * Grip for dragging a table column boundary. MoveStart stores the boundary's current value from
 * ColumnSizes. Move converts the horizontal drag distance into a fraction of the table's rendered
 * width, clamps it between the neighbouring values and then relayouts the cells. The grip is a
 * 4-pixel strip on the column's right edge that paints nothing.
 */
using System.Drawing;
using System.Windows.Forms;
using ElleRen.Core.TextRendering.Objects;
using ElleRen.Core.Utils;
using System;

namespace ElleRen.Core.TextRendering.Grips
{
    public class TableColumnGrip : Grip
    {
        #region Properties

        private TableObject Table
        {
            get { return (TableObject)this.HandledObject; }
        }

        #endregion

        #region Member Variables

        private int columnIndex;

        /// <summary>
        /// ColumnSizes value at drag start; Move always adds to this, not to the current value, so
        /// drag steps do not add up.
        /// </summary>
        private double originalColumnSize;

        public int ColumnIndex
        {
            get { return this.columnIndex; }
            set { this.columnIndex = value; }
        }

        #endregion

        #region Constructors


        public TableColumnGrip(TableObject obj, RenderedTextCache rendering, int columnIndex)
            : base(obj, rendering)
        {
            this.columnIndex = columnIndex;
        }
        #endregion

        public override void MoveStart(PointF position, Keys modifierKeys)
        {
            base.MoveStart(position, modifierKeys);

            if (this.Table != null)
            {
                // The index must be valid for ColumnSizes, or this indexer access fails.
                this.originalColumnSize = this.Table.ColumnSizes[columnIndex];
            }
        }

        public override void Move(PointF position, Keys modifierKeys)
        {
            // The last entry is never moved, and negative indices are ignored.
            if ((this.columnIndex >= 0) && (this.columnIndex < (this.Table.ColumnSizes.Count - 1)))
            {
                RenderedPart rp = this.Rendering.GetPartOfObject(this.HandledObject);

                double minimumWidth = 0;
                double maximumWidth = 1;

                // Drag distance divided by the rendered width. With width 200, original 0.5 and a
                // 20-pixel drag, the new value is 0.6.
                this.Table.ColumnSizes[this.columnIndex] = this.originalColumnSize + (position.X - this.StartPosition.X) / rp.Bounds.Width;

                if (this.columnIndex > 0)
                    minimumWidth = this.Table.ColumnSizes[this.columnIndex - 1] + 2f / rp.Bounds.Width;

                if (this.columnIndex < (this.Table.ColumnSizes.Count - 1))
                    maximumWidth = this.Table.ColumnSizes[this.columnIndex + 1] - 2f / rp.Bounds.Width;

                // Keeps the value at least 2 pixels from each neighbour. If the next value is 0.55
                // at width 200, the 0.6 above becomes 0.55-0.01=0.54.
                this.Table.ColumnSizes[this.columnIndex] = Math.Max(minimumWidth, Math.Min(maximumWidth, this.Table.ColumnSizes[this.columnIndex]));

                this.Table.CalculateCellsLayout();
            }
        }

        #region IGrip Members


        public override Cursor GetCursor()
        {
            return Cursors.SizeWE;
        }


        public override void UpdateBounds()
        {
            // With an out-of-range index, GripBounds keeps its old value.
            if (this.columnIndex < this.Table.ColumnCount)
            {
                RenderedPart rp = this.Rendering.GetPartOfObject(this.HandledObject);

                this.GripBounds = new Rectangle(
                    (int)(rp.Bounds.X + this.Table.GetColumnRight(this.columnIndex) - 2f), (int)rp.Bounds.Y,
                    4, (int)rp.Bounds.Height);
            }
        }

        #endregion

        /// <summary>
        /// Draws nothing: the base gloss box is suppressed and only the cursor shows the grip.
        /// </summary>
        public override void Draw(Graphics g, bool isActive)
        {
        }
    }
}
