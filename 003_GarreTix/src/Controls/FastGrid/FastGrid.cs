using System.Windows.Forms;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms.VisualStyles;
using GarreTix.Common.TextRendering;
using GarreTix.Common.Gui.Scrollable;
using GarreTix.Common.Gui.Resizing;
using GarreTix.Common.Tables;
using ElleRen.Saving.Grid;
using GarreTix.Common.CommonInterfaces;
using System.Drawing.Printing;
using GarreTix.Common.Drawing;
using System.ComponentModel;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using GarreTix.Common.Gui.Rendering;
using System;
using System.Drawing.Imaging;
using GarreTix.Controls.ColorCombo;
using GarreTix.Controls.ThemedControls;
using ElleRen.Controls.MultiValueComboBoxControl;
using System.Linq;

namespace GarreTix.Controls.FastGrid
{
    public partial class FastGrid : UserControl, IGlobalScrollable, IZoomable, IThemable
    {
        private const int WM_MOUSEHWHEEL = 0x020E;

        public void Save()
        {
            using (SaveFileDialog dlg = new SaveFileDialog())
            {
                dlg.Filter = "Comma-separated values file|*.csv";
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    GridSaver gridSaver = null;
                    if (dlg.FilterIndex == 1)
                    {
                        gridSaver = new CsvGridSaver(data);
                    }
                    if (gridSaver == null)
                    {
                        return;
                    }
                    gridSaver.Save(dlg.FileName);
                }
            }
        }

        public void BeginEditing()
        {
            AdjustView();
            BeginEditing(EditSource.Called);
        }

        /// <summary>
        /// Returns the index at which a new row becomes the last descendant of the current row.
        /// </summary>
        public int GetIndexForAppendingTreeSubItem()
        {
            // The current row's subtree ends at the first later row whose level is not deeper than
            // its own. For example, with current level 1 and following levels 2, 2, 1, the result
            // is the index of that third row.
            for (int i = CurrentRowIndex + 1; i < Data.Rows.Count; i++)
            {
                if (Data.Rows[i].TreeData.Level <= CurrentRow.TreeData.Level)
                {
                    return Data.Rows[i].Index;
                }
            }

            // With no rows, the new row goes at index 0.
            if (data.Rows.Count == 0)
            {
                return 0;
            }

            // When the subtree reaches the end of the list, the new row is appended after the last
            // row.
            return data.Rows.Last().Index + 1;
        }

        void Data_DataChanged(object sender, EventArgs e)
        {
            // Any pending delayed-click rename is cancelled because the data it would edit has
            // changed.
            renamingTimer.Stop();
            // While redrawAfterChange is off, changes neither raise DataChanged nor repaint.
            if (redrawAfterChange)
            {
                OnDataChanged(e);
                Invalidate();
            }
        }

        /// <summary>
        /// With PreventFocus set, the base handler is bypassed so the click does not focus the
        /// grid, but the grid's own mouse-down handling still runs.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (!PreventFocus)
            {
                base.OnMouseDown(e);
            }
            else
            {
                FastGrid_MouseDown(this, e);
            }
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
            // Registers this control with the shared scroll filter so wheel messages reach the
            // grid under the pointer.
            ScrollMessageFilter.Instance.EnterControl(this);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            // -1 means no hovered cell, so no hover highlight is painted after the pointer leaves.
            hoverRowIndex = -1;
            hoverColumnIndex = -1;
            Invalidate();
            ScrollMessageFilter.Instance.LeaveControl(this);
        }

        public void ProcessMouseWheel(MouseEventArgs e)
        {
            ScrollMessageFilter.Instance.ScrollWith(this, verticalScrollBar, e, false);
        }

        /// <summary>
        /// Refreshes the scale factor and rebuilds the bold header font from the current Font,
        /// disposing the old one, then recomputes layout for the new size.
        /// </summary>
        public void UpdateScale(int dpi)
        {
            ScaleFactor = ApplicationRenderer.GetScaleFactor(this);

            if (headerFont != null)
            {
                headerFont.Dispose();
            }
            headerFont = new Font(this.Font, FontStyle.Bold);

            data.UpdateLayout();
        }

#if !MONO
        protected override void OnDpiChangedAfterParent(EventArgs e)
        {
            base.OnDpiChangedAfterParent(e);
            UpdateScale(DeviceDpi);
        }
#endif

        private void ComboBox_DrawItem(object sender, DrawItemEventArgs e)
        {
            // -1 is passed when the list has no item to draw.
            if (e.Index == -1)
            {
                return;
            }
            // Only items tagged with an icon are drawn here; other items get no custom drawing.
            if (comboBox.ListItems[e.Index].Tag is IIconEnumeration icon)
            {
                Graphics g = e.Graphics;

                g.InterpolationMode = InterpolationMode.HighQualityBicubic;
                using (StringFormat format = new StringFormat
                {
                    Alignment = StringAlignment.Near,
                    LineAlignment = StringAlignment.Center,
                    FormatFlags = StringFormatFlags.NoWrap
                })
                {
                    Rectangle iconRect = DrawingUtils.GetBoundsWithinBounds(new Size(1, 1), e.Bounds, true, System.Drawing.ContentAlignment.MiddleLeft);

                    g.DrawImage(icon.Icon, iconRect);

                    Rectangle textBounds = new Rectangle(iconRect.Right + 5, e.Bounds.Y, e.Bounds.Width - iconRect.Right - 5, e.Bounds.Height);
                    g.DrawString(icon.ToString(), e.Font, new SolidBrush(e.ForeColor), textBounds, format);
                }
            }
        }

        /// <summary>
        /// Returns one flag per row in row order. Rows without tree data store false so that
        /// indexes stay aligned with RestoreTreeCollapsing.
        /// </summary>
        public bool[] SaveTreeCollapsing()
        {
            List<bool> savedCollapsing = new List<bool>();
            foreach (GridRow row in this.data.Rows)
            {
                if (row.TreeData != null)
                {
                    savedCollapsing.Add(row.TreeData.IsCollapsed);
                }
                else
                {
                    savedCollapsing.Add(false);
                }
            }
            return savedCollapsing.ToArray();
        }

        /// <summary>
        /// Only the overlap between the saved array and the current rows is applied. Only rows
        /// whose state differs are collapsed or expanded, and layout is recomputed once at the end.
        /// </summary>
        public void RestoreTreeCollapsing(bool[] savedCollapsing)
        {
            for (int x = 0; x < Math.Min(savedCollapsing.Length, data.Rows.Count); x++)
            {
                if (data.Rows[x].TreeData != null && data.Rows[x].TreeData.IsCollapsed != savedCollapsing[x])
                {
                    if (savedCollapsing[x])
                    {
                        CollapseRow(data.Rows[x]);
                    }
                    else
                    {
                        ExpandRow(data.Rows[x]);
                    }

                }
            }
            Data.UpdateLayout();
        }

        public void SuppressEditorClose()
        {
            suppressedEditorClose = true;
        }

        public void AllowEditorClose()
        {
            suppressedEditorClose = false;
        }

        public Point GetScrollPosition()
        {
            return new Point(horizontalScrollBar.Value, verticalScrollBar.Value);
        }

        public void SetScrollPosition(Point position)
        {
            // The position is clamped to the range 0 through Maximum so that an out-of-range value
            // cannot make the scrollbar throw.
            horizontalScrollBar.Value = Math.Min(Math.Max(0, position.X), horizontalScrollBar.Maximum);
            verticalScrollBar.Value = Math.Min(Math.Max(0, position.Y), verticalScrollBar.Maximum);
        }

        /// <summary>
        /// Starts auto-scrolling when the pointer is within the scaled edge band at the top or
        /// bottom of the control.
        /// </summary>
        private void TryAutoScroll(MouseEventArgs e)
        {
            if (!autoscrollTimer.Enabled)
            {
                if (e.Y <= autoScrollAreaSize * scaleFactor)
                {
                    autoscrollTimer.Start();
                }
                else if (e.Y >= Height - (autoScrollAreaSize * scaleFactor))
                {
                    autoscrollTimer.Start();
                }
            }
        }

        private void autoscrollTimer_Tick(object sender, EventArgs e)
        {
            // Each tick scrolls by one SmallChange toward the edge the pointer is near. The timer
            // stops once the pointer leaves the band or the grid loses focus.
            if (ContainsFocus)
            {
                Rectangle clientScreenBounds = RectangleToScreen(ClientRectangle);
                Point mousePos = System.Windows.Forms.Cursor.Position;
                if (mousePos.Y <= clientScreenBounds.Y + (autoScrollAreaSize * scaleFactor))
                {
                    verticalScrollBar.Value = Math.Min(Math.Max(0, verticalScrollBar.Value - verticalScrollBar.SmallChange), verticalScrollBar.Maximum);
                }
                else if (mousePos.Y >= clientScreenBounds.Bottom - (autoScrollAreaSize * scaleFactor))
                {
                    verticalScrollBar.Value = Math.Min(Math.Max(0, verticalScrollBar.Value + verticalScrollBar.SmallChange), verticalScrollBar.Maximum);
                }
                else
                {
                    autoscrollTimer.Stop();
                }
            }
            else
            {
                autoscrollTimer.Stop();
            }
        }

        /// <summary>
        /// These selection methods do nothing in single-select mode, and they raise
        /// SelectionChanged once after all rows are updated.
        /// </summary>
        public void SelectAll()
        {
            if (allowMultiSelect)
            {
                foreach (GridRow row in data.Rows)
                {
                    row.IsSelected = true;
                }
                Invalidate();
                OnSelectionChanged(EventArgs.Empty);
            }
        }

        public void InvertSelection()
        {
            if (allowMultiSelect)
            {
                foreach (GridRow row in data.Rows)
                {
                    row.IsSelected = !row.IsSelected;
                }
                Invalidate();
                OnSelectionChanged(EventArgs.Empty);
            }
        }

        private void RenamingTimer_Tick(object sender, EventArgs e)
        {
            renamingTimer.Stop();
            // Editing begins only if the same cell is still current after the delay, so moving to
            // another cell cancels the rename.
            if (renamingRow == currentRowIndex && renamingColumn == currentColumnIndex)
            {
                BeginEditing(EditSource.DelayedSingleClick);
            }
        }

        /// <summary>
        /// Stores sort order, current row and scroll offsets for RestoreView.
        /// </summary>
        public void SaveView()
        {
            savedOrderByColumn = OrderedByColumn;
            savedOrderAscending = OrderedAscending;
            savedCurrentRowIndex = CurrentRowIndex;
            savedScrollY = verticalScrollBar.Value;
            savedScrollX = horizontalScrollBar.Value;
        }

        public void RestoreView()
        {
            // The saved column and row indexes can be out of range if the data shrank since
            // SaveView, so each is restored only when it still exists.
            if (savedOrderByColumn < this.Data.ColumnCount)
            {
                OrderByColumn(savedOrderByColumn, savedOrderAscending);
            }
            if (savedCurrentRowIndex < this.Data.Rows.Count)
            {
                this.CurrentRowIndex = savedCurrentRowIndex;
            }
            // A WinForms scrollbar can only reach Maximum - LargeChange + 1, so the value is
            // capped there. For example, Maximum 100 and LargeChange 10 allow at most 91.
            this.verticalScrollBar.Value = Math.Min(savedScrollY, this.verticalScrollBar.Maximum - this.verticalScrollBar.LargeChange + 1);
            this.horizontalScrollBar.Value = Math.Min(savedScrollX, this.horizontalScrollBar.Maximum - this.horizontalScrollBar.LargeChange + 1);
        }

        void Data_RowsAutoAdded(object sender, EventArgs e)
        {
            OnNewRowAdded(e);
        }

        public void AddRowWithNonFixedColumns(string[] values)
        {
            AddRowInternal(true, values);
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            if (Visible)
            {
                UpdateScale(this.DeviceDpi);
            }
        }

        protected override void WndProc(ref System.Windows.Forms.Message m)
        {
            if (ProcessHorizontalScroll(ref m))
            {
                return;
            }
            // While PreventFocus is set, a click must not activate the control or take focus from
            // whatever currently has it.
            if (m.Msg == WM_MOUSEACTIVATE && PreventFocus)
            {
                // 3 is MA_NOACTIVATE, which activates nothing and still delivers the mouse message
                // to the control.
                m.Result = (IntPtr)(3);
                return;
            }
            base.WndProc(ref m);
        }

        private bool ProcessHorizontalScroll(ref System.Windows.Forms.Message m)
        {
            if (m.Msg == WM_MOUSEHWHEEL)
            {
                // The high word of WParam holds the signed wheel delta; it is negated so the sign
                // matches the direction ScrollWith expects for horizontal scrolling.
                var value = -(short)(m.WParam.ToInt64() >> 16);
                if (value < 0)
                {
                    ScrollMessageFilter.Instance.ScrollWith(this, horizontalScrollBar, new MouseEventArgs(MouseButtons.None, 0, Cursor.Position.X, Cursor.Position.Y, value), false);
                }
                else
                {
                    ScrollMessageFilter.Instance.ScrollWith(this, horizontalScrollBar, new MouseEventArgs(MouseButtons.None, 0, Cursor.Position.X, Cursor.Position.Y, value), false);
                }
                // Returning true tells WndProc the message was handled, so it is not also passed
                // to the base handler.
                m.Result = IntPtr.Zero;
                return true;
            }
            return false;
        }

        public TextStyle GetDefaultTextStyleFor(GridColumn column, GridRow row)
        {
            // Scales the font by the ratio of the drawing DPI to the device DPI, so text keeps its
            // apparent size on the target surface.
            float zoomFactor = graphicsDpi / this.DeviceDpi;
            var core = GetFont(column, row);
            return new TextStyle(new Font(core.FontFamily, core.Size * zoomFactor, core.Style), this.ForeColor);
        }

        public bool IsActiveEditing
        {
            get
            {
                return editing;
            }
        }

        /// <summary>
        /// The Edited* members work only on text box and combo box editors. With any other editor,
        /// or none, getters return null or -1 and setters do nothing.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string EditedText
        {
            get
            {
                Control editor = GetActiveEditor();
                if (editor is ThemedTextBox)
                {
                    return editor.Text;
                }
                if (editor is ThemedComboBox)
                {
                    return editor.Text;
                }
                return null;
            }
            set
            {
                Control editor = GetActiveEditor();
                if (editor is ThemedTextBox)
                {
                    editor.Text = value;
                    return;
                }
                if (editor is ThemedComboBox)
                {
                    editor.Text = value;
                    return;
                }
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string EditedSelectedText
        {
            get
            {
                Control editor = GetActiveEditor();
                if (editor is ThemedTextBox)
                {
                    return ((ThemedTextBox)editor).SelectedText;
                }
                if (editor is ThemedComboBox)
                {
                    return ((ThemedComboBox)editor).SelectedText;
                }
                return null;
            }
            set
            {
                Control editor = GetActiveEditor();
                if (editor is ThemedTextBox)
                {
                    ((ThemedTextBox)editor).SelectedText = value;
                    return;
                }
                if (editor is ThemedComboBox)
                {
                    ((ThemedComboBox)editor).SelectedText = value;
                    return;
                }
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int EditedTextSelectionStart
        {
            get
            {
                Control editor = GetActiveEditor();
                if (editor is ThemedTextBox)
                {
                    return ((ThemedTextBox)editor).SelectionStart;
                }
                if (editor is ThemedComboBox)
                {
                    return ((ThemedComboBox)editor).SelectionStart;
                }
                return -1;
            }
            set
            {
                Control editor = GetActiveEditor();
                if (editor is ThemedTextBox)
                {
                    ((ThemedTextBox)editor).SelectionStart = value;
                    return;
                }
                if (editor is ThemedComboBox)
                {
                    ((ThemedComboBox)editor).SelectionStart = value;
                    return;
                }
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int EditedTextSelectionLength
        {
            get
            {
                Control editor = GetActiveEditor();
                if (editor is ThemedTextBox)
                {
                    return ((ThemedTextBox)editor).SelectionLength;
                }
                if (editor is ThemedComboBox)
                {
                    return ((ThemedComboBox)editor).SelectionLength;
                }
                return -1;
            }
            set
            {
                Control editor = GetActiveEditor();
                if (editor is ThemedTextBox)
                {
                    ((ThemedTextBox)editor).SelectionLength = value;
                    return;
                }
                if (editor is ThemedComboBox)
                {
                    ((ThemedComboBox)editor).SelectionLength = value;
                    return;
                }
            }
        }

        public bool IsColumnDefined(int columnIndex)
        {
            return data.IsColumnDefined(columnIndex);
        }

        public bool IsRowDefined(int rowIndex)
        {
            return data.IsRowDefined(rowIndex);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // The pen and brush are released only on explicit disposal, and each is set to null so
            // a second call skips it.
            if (disposing && components != null)
            {
                components.Dispose();
                if (cellSelectionPen != null)
                {
                    cellSelectionPen.Dispose();
                    cellSelectionPen = null;
                }

                if (textBrush != null)
                {
                    textBrush.Dispose();
                    textBrush = null;
                }
            }

            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FastGrid));
            this.horizontalScrollBar = new ThemedHScrollBar();
            this.verticalScrollBar = new ThemedVScrollBar();
            this.textBox = new ThemedTextBox();
            this.comboBox = new ThemedComboBox();
            this.multiComboBox = new MultiValueComboBox();
            this.dateTimePicker = new DateTimePicker();
            this.multiCheckEditor = new MultiCheckEditor();
            this.autoscrollTimer = new System.Windows.Forms.Timer(this.components);
            this.renamingTimer = new System.Windows.Forms.Timer(this.components);
            this.colorComboBox = new ColorComboBox();
            this.SuspendLayout();
            // 
            // horizontalScrollBar
            // 
            this.horizontalScrollBar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right));
            this.horizontalScrollBar.LargeChange = 1;
            this.horizontalScrollBar.Location = new System.Drawing.Point(1, 483);
            this.horizontalScrollBar.Maximum = 0;
            this.horizontalScrollBar.Name = "horizontalScrollBar";
            this.horizontalScrollBar.Size = new System.Drawing.Size(613, 17);
            this.horizontalScrollBar.TabIndex = 0;
            this.horizontalScrollBar.ThemedScroll += this.HorizontalScrollBar_Scroll;
            this.horizontalScrollBar.ValueChanged += this.HorizontalScrollBar_ValueChanged;
            // 
            // verticalScrollBar
            // 
            this.verticalScrollBar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Right));
            this.verticalScrollBar.LargeChange = 1;
            this.verticalScrollBar.Location = new System.Drawing.Point(613, 1);
            this.verticalScrollBar.Maximum = 0;
            this.verticalScrollBar.Name = "verticalScrollBar";
            this.verticalScrollBar.Size = new System.Drawing.Size(17, 482);
            this.verticalScrollBar.TabIndex = 1;
            this.verticalScrollBar.ThemedScroll += this.VerticalScrollBar_Scroll;
            this.verticalScrollBar.ValueChanged += this.VerticalScrollBar_ValueChanged;
            // 
            // textBox
            // 
            this.textBox.Location = new System.Drawing.Point(236, 248);
            this.textBox.MaxLength = 20000;
            this.textBox.Multiline = true;
            this.textBox.Name = "textBox";
            this.textBox.Size = new System.Drawing.Size(100, 20);
            this.textBox.TabIndex = 2;
            this.textBox.Visible = false;
            this.textBox.KeyDown += this.TextBox_KeyDown;
            // 
            // comboBox
            // 
            this.comboBox.Location = new System.Drawing.Point(215, 284);
            this.comboBox.MaxLength = 20000;
            this.comboBox.Name = "comboBox";
            this.comboBox.Size = new System.Drawing.Size(121, 21);
            this.comboBox.TabIndex = 3;
            this.comboBox.Visible = false;
            this.comboBox.AutoHeight = false;
            this.comboBox.DrawItem += this.ComboBox_DrawItem;
            // 
            // multiComboBox
            // 
            this.multiComboBox.Location = new System.Drawing.Point(215, 284);
            this.multiComboBox.Name = "multiComboBox";
            this.multiComboBox.Size = new System.Drawing.Size(121, 21);
            this.multiComboBox.TabIndex = 3;
            this.multiComboBox.Visible = false;
            // 
            // dateTimePicker
            // 
            this.dateTimePicker.Location = new System.Drawing.Point(135, 348);
            this.dateTimePicker.Name = "dateTimePicker";
            this.dateTimePicker.Size = new System.Drawing.Size(200, 20);
            this.dateTimePicker.TabIndex = 4;
            this.dateTimePicker.Visible = false;
            // 
            // multiCheckEditor
            // 
            this.multiCheckEditor.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.multiCheckEditor.CheckedIndices = ((System.Collections.Generic.List<int>)(resources.GetObject("multiCheckEditor.CheckedIndices")));
            this.multiCheckEditor.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.multiCheckEditor.Location = new System.Drawing.Point(375, 367);
            this.multiCheckEditor.Name = "multiCheckEditor";
            this.multiCheckEditor.Size = new System.Drawing.Size(204, 38);
            this.multiCheckEditor.TabIndex = 5;
            this.multiCheckEditor.Values = ((System.Collections.Generic.List<object>)(resources.GetObject("multiCheckEditor.Values")));
            this.multiCheckEditor.Visible = false;
            // 
            // autoscrollTimer
            // 
            this.autoscrollTimer.Interval = 90;
            this.autoscrollTimer.Tick += this.autoscrollTimer_Tick;
            // 
            // renamingTimer
            // 
            this.renamingTimer.Interval = 1000;
            this.renamingTimer.Tick += this.RenamingTimer_Tick;
            // 
            // colorComboBox
            // 
            this.colorComboBox.Location = new System.Drawing.Point(232, 204);
            this.colorComboBox.Name = "colorComboBox";
            this.colorComboBox.SelectedColor = System.Drawing.Color.Black;
            this.colorComboBox.Size = new System.Drawing.Size(103, 23);
            this.colorComboBox.TabIndex = 6;
            this.colorComboBox.Visible = false;
            // 
            // FastGrid
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.colorComboBox);
            this.Controls.Add(this.multiCheckEditor);
            this.Controls.Add(this.verticalScrollBar);
            this.Controls.Add(this.horizontalScrollBar);
            this.Controls.Add(this.dateTimePicker);
            this.Controls.Add(this.comboBox);
            this.Controls.Add(this.multiComboBox);
            this.Controls.Add(this.textBox);
            this.DoubleBuffered = true;
            this.Name = "FastGrid";
            this.Size = new System.Drawing.Size(631, 501);
            this.Load += this.FastGrid_Load;
            this.Paint += this.FastGrid_Paint;
            this.DoubleClick += this.FastGrid_DoubleClick;
            this.KeyDown += this.FastGrid_KeyDown;
            this.MouseDown += this.FastGrid_MouseDown;
            this.MouseLeave += this.FastGrid_MouseLeave;
            this.MouseMove += this.FastGrid_MouseMove;
            this.MouseUp += this.FastGrid_MouseUp;
            this.Resize += this.FastGrid_Resize;
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        // Custom Events
        public delegate void CellEditedEventHandler(object sender, CellEditedEventArgs e);

        public delegate void ColumnMovedEventHandler(object sender, ColumnMovedEventArgs e);

        public delegate void ColumnOrderedEventHandler(object sender, ColumnEventArgs e);

        public delegate void ColumnResizedEventHandler(object sender, ColumnEventArgs e);

        public delegate void CellEventHandler(object sender, CellEventArgs e);

        public delegate void DynamicItemsRetrievingEventHandler(object sender, ItemsEventArgs e);

        public delegate void EditorShowingEventHandler(object sender, CustomEditorEventArgs e);

        public delegate void EditorShownEventHandler(object sender, EditorEventArgs e);

        public delegate void NewRowEventHandler(object sender, NewRowEventArgs e);

        public delegate void RowDeletedEventHandler(object sender, RowEventArgs e);

        public delegate void RowMovedEventHandler(object sender, RowMovedEventArgs e);

        public delegate void RowResizedEventHandler(object sender, RowEventArgs e);

        public delegate void RowsMovedEventHandler(object sender, RowsMovedEventArgs e);

        public delegate void RowsAddedEventHandler(object sender, RowsAddedEventArgs e);

        public delegate void ConfirmEditingEventHandler(object sender, ConfirmEditingEventArgs e);

        public delegate void GridButtonEventHandler(object sender, GridButtonEventArgs e);
        #endregion

        void IThemable.Invalidate()
        {
            Invalidate();
        }
    }
}
