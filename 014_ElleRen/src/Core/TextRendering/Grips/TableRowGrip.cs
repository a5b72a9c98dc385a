/*
 * Grip for dragging a table row boundary, the vertical counterpart of the column grip. MoveStart
 * stores the boundary's RowSizes value. Move converts the vertical drag into a fraction of the
 * rendered height, clamps it between the neighbouring values and relayouts the cells. The grip is
 * a 4-pixel strip along the row's bottom that paints nothing.
 */
using System.Drawing;
using System.Windows.Forms;
using ElleRen.Core.TextRendering.Objects;
using ElleRen.Core.Utils;
using System;

namespace ElleRen.Core.TextRendering.Grips
{
    public class TableRowGrip : Grip
    {
        #region Properties

        private TableObject Table
        {
            get { return (TableObject)this.HandledObject; }
        }

        #endregion

        #region Member Variables

        private int rowIndex;

        /// <summary>
        /// RowSizes value at drag start; Move always works from it, so drag steps do not add up.
        /// </summary>
        private double originalRowSize;

        public int RowIndex
        {
            get { return this.rowIndex; }
            set { this.rowIndex = value; }
        }

        #endregion

        #region Constructors

        public TableRowGrip(TableObject obj, RenderedTextCache rendering, int rowIndex)
            : base(obj, rendering)
        {
            this.rowIndex = rowIndex;
        }

        #endregion

        public override void MoveStart(PointF position, Keys modifierKeys)
        {
            base.MoveStart(position,modifierKeys);

            if (this.Table != null)
            {
                // The row index must be valid for RowSizes, or this access fails.
                this.originalRowSize = this.Table.RowSizes[this.rowIndex];
            }
        }

        public override void Move(PointF position, Keys modifierKeys)
        {
            // The final entry stays fixed, and negative indices are skipped.
            if ((this.rowIndex >= 0) && (this.rowIndex < (this.Table.RowSizes.Count - 1)))
            {
                RenderedPart rp = this.Rendering.GetPartOfObject(this.HandledObject);

                double minimumHeight = 0;
                double maximumHeight = 1;

                // Vertical drag divided by the rendered height. Height 100, original 0.3 and a
                // 10-pixel drag give 0.4.
                this.Table.RowSizes[this.rowIndex] = this.originalRowSize + (position.Y - this.StartPosition.Y) / rp.Bounds.Height;

                if (this.rowIndex > 0)
                    minimumHeight = this.Table.RowSizes[this.rowIndex - 1] + 2f / rp.Bounds.Height;

                if (this.rowIndex < (this.Table.RowSizes.Count - 1))
                    maximumHeight = this.Table.RowSizes[this.rowIndex + 1] - 2f / rp.Bounds.Height;

                // Keeps the value 2 pixels from each neighbour. With the next value at 0.38 and
                // height 100, the 0.4 above clamps to 0.36.
                this.Table.RowSizes[this.rowIndex] = Math.Max(minimumHeight, Math.Min(maximumHeight, this.Table.RowSizes[this.rowIndex]));

                this.Table.CalculateCellsLayout();
            }
        }

        #region IGrip Members


        public override Cursor GetCursor()
        {
            return Cursors.SizeNS;
        }


        public override void UpdateBounds()
        {
            // With an out-of-range index, GripBounds keeps its previous value.
            if (this.rowIndex < this.Table.RowCount)
            {
                RenderedPart rp = this.Rendering.GetPartOfObject(this.HandledObject);

                this.GripBounds = new Rectangle(
                    (int)rp.Bounds.X, (int)(rp.Bounds.Y + this.Table.GetRowBottom(this.rowIndex) - 2f), 
                    (int)rp.Bounds.Width, 4);
            }
        }

        #endregion

        /// <summary>
        /// Draws nothing, so the grip shows only through its cursor.
        /// </summary>
        public override void Draw(Graphics g, bool isActive)
        {
        }
    }
}
