/*
 * Hosts a TableCreationPopup in a fixed-size tool strip drop-down and turns a click on its grid
 * into a TableChanged event. The popup stores its selection and then closes this drop-down with
 * the ItemClicked reason. OnClosed reacts only to that reason and reads SelectedSize back from the
 * popup, so closing any other way raises nothing.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ElleRen.Controls.TableCreationMenu
{
    class PopupWindow: ToolStripDropDown 
    {
        ToolStripControlHost host;

        TableCreationPopup content;

        public Size SelectedSize
        {
            get { return content.SelectedSize; }
        }

        // Don't permit null argument.
        public PopupWindow(TableCreationPopup content)
        {
            if (content == null) throw new ArgumentNullException("content");

            this.content = content;

            AutoSize = false;
            DoubleBuffered = true;
            ResizeRedraw = true;

            host = new ToolStripControlHost(content);

            // Zeroing padding and margins on both the host and the drop-down makes the hosted
            // control sit flush at the drop-down's top-left corner.
            host.Padding = this.Margin = this.Padding = host.Margin = Padding.Empty;
            
            MinimumSize = content.MinimumSize;
            content.MinimumSize = content.Size;

            // The drop-down and its content are both pinned to the content size plus one pixel
            // each way, so neither can grow past it.
            MaximumSize = new Size(content.Size.Width + 1, content.Size.Height + 1);
            content.MaximumSize = new Size(content.Size.Width + 1, content.Size.Height + 1);

            Size = new Size(content.Size.Width + 1, content.Size.Height + 1);

            content.Location = Point.Empty;

            this.Items.Add(host);
        }

        public event TableChangedHandler TableChanged;

        protected override void OnClosed(ToolStripDropDownClosedEventArgs e)
        {
            if(e.CloseReason == ToolStripDropDownCloseReason.ItemClicked && TableChanged != null)
                TableChanged(this, new TableChangeArgs(this.SelectedSize.Width, this.SelectedSize.Height));
        }
    }

    public class TableChangeArgs : EventArgs
    {
        int rows, columns;

        public int Rows
        {
            get { return rows; }
            set { rows = value; }
        }

        public int Columns
        {
            get { return columns; }
            set { columns = value; }
        }

        /// <summary>
        /// Columns come first, then rows; the popup passes SelectedSize.Width as columns and Height
        /// as rows.
        /// </summary>
        public TableChangeArgs(int columns, int rows)
        {
            this.rows = rows;
            this.columns = columns;
        }
    }
}
