/*
 * Grid cell value that paints one task's row of a GanttChart. Bars are drawn grey, with a blue
 * overlay whose width matches the task's Progress percentage. Horizontal positions are scaled by
 * the column's BasicWidth, and vertical ones by the cell height. Clipping is lifted while
 * dependency arrows are drawn, so that an arrow from a predecessor row above can reach into this
 * cell. The clip and transform are then restored for the other cells.
 */
using System;
using System.Linq;
using System.Drawing;
using GarreTix.Controls.FastGrid;

namespace ElleRen.Forms.ProjectManagement
{
    public class GanttChartCell : IRenderableCellValue
    {
        private GanttChart chart;
        private Core.Projecting.Management.Task task;

        public GanttChart Chart
        {
            get { return chart; }
            set { chart = value; }
        }

        public Core.Projecting.Management.Task Task
        {
            get { return task; }
            set { task = value; }
        }

        public GanttChartCell(GanttChart chart, Core.Projecting.Management.Task task)
        {
            this.chart = chart;
            this.task = task;
        }

        public void Draw(Graphics g, Rectangle cellBounds, GridColumn column, int rowIndex)
        {
            // A task with no chart row leaves the cell untouched, not even cleared.
            if (chart.Rows.ContainsKey(task))
            {
                g.FillRectangle(Brushes.White, cellBounds);
                var state = g.Save();
                // Drawing after this point uses coordinates relative to the cell's top-left
                // corner.
                g.TranslateTransform(cellBounds.X, cellBounds.Y);

                var row = chart.Rows[task];
                var scale = column.BasicWidth;
                foreach (var bar in row.Bars)
                {
                    var barBounds = new Rectangle((int)(bar.Bounds.X * scale),
                                    (int)(bar.Bounds.Y * cellBounds.Height),
                                    (int)(bar.Bounds.Width * scale),
                                    (int)(bar.Bounds.Height * cellBounds.Height));
                    g.FillRectangle(Brushes.LightGray, barBounds);
                    g.DrawRectangle(Pens.Gray, barBounds);
                    // Example: a bar 4 units wide at 50% progress with scale 10 gives 20 pixels.
                    var progressWidth = (int)(bar.Bounds.Width * (task.Progress / 100.0) * scale);
                    var progressBounds = new Rectangle(barBounds.X, barBounds.Y, progressWidth, barBounds.Height);
                    g.FillRectangle(Brushes.SkyBlue, progressBounds);
                    g.DrawRectangle(Pens.DodgerBlue, progressBounds);
                }

                var clip = g.Clip;
                // Without this, arrows that start in rows above would be clipped to this cell.
                g.ResetClip();

                var dependencies = row.Dependencies;
                foreach (var dependency in dependencies)
                {
                    var fromRow = column.Grid.Rows.FirstOrDefault(x => x.Tag == dependency.PredecessorTask);
                    // Middle of the predecessor's grid row, measured from this cell's top, so rows
                    // above give a negative value.
                    var fromY = fromRow.Y - cellBounds.Y + fromRow.Height / 2;
                    var toY = 0;
                    // Arrows are drawn only when the predecessor row lies above. They end at this
                    // cell's top edge (toY 0), 5 pixels right of the dependency's X.
                    if (fromY < toY)
                    {
                        g.DrawLines(new Pen(Color.Red, 3) { EndCap = System.Drawing.Drawing2D.LineCap.ArrowAnchor },
                               new PointF[]
                               {
                                   new PointF(chart.Rows[dependency.PredecessorTask].Bars.Last().Bounds.Right * scale, fromY),
                                   new PointF(dependency.X * scale + 5, fromY),
                                   new PointF(dependency.X * scale + 5, toY),
                               });
                    }
                }

                g.Clip = clip;
                // Restores the transform saved before drawing, after the clip has been put back.
                g.Restore(state);
            }
        }

        public override string ToString()
        {
            // Empty text, because the cell's content comes only from Draw.
            return "";
        }
    }
}
