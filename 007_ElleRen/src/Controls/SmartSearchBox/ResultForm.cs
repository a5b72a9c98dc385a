using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using ElleRen.Core.Projecting;

using GarreTix.Controls.WindowsStyles;

namespace ElleRen.Controls.SmartSearchBox
{
    public class ResultForm : Form
    {
        private List<ResultGroup> groups = new List<ResultGroup>();
        private ResultList resultList;

        /// <summary>
        ///     Gets or sets the <see cref="ResultGroup" /> of this <see cref="ResultForm" />.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public List<ResultGroup> Groups
        {
            get => groups;
            set
            {
                groups = value;
                // The list may not exist yet while the designer is setting properties, so the
                // groups are passed on only once it does.
                if (resultList != null)
                    resultList.Groups = groups;
            }
        }

        /// <summary>
        ///     Gets or sets the sp <see cref="Project" /> of this <see cref="ResultForm" />.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Project Project { get; set; }

        /// <summary>
        ///     Gets or sets a value indicating whether to prevent closing.
        /// </summary>
        /// <value>
        ///     <c>true</c> if prevent closing; otherwise, <c>false</c>.
        /// </value>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public bool PreventClose { get; set; }


        /// <summary>
        /// The popup is shown without taking focus, so the search box keeps keyboard input while
        /// results are displayed.
        /// </summary>
        protected override bool ShowWithoutActivation
        {
            get { return true; }
        }

        public event ResultSelectedEventHandler ResultSelected;

        protected virtual void OnResultSelected(ResultEventArgs e)
        {
            if (ResultSelected != null) ResultSelected(this, e);
        }

        public delegate void ResultSelectedEventHandler(object sender, ResultEventArgs e);

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        ///     Initializes a new instance of the <see cref="ResultForm" /> class.
        /// </summary>
        /// <param name="project">The SPM project.</param>
        public ResultForm(Project project)
        {
            InitializeComponent();
            Project = project;
            Initialize();
            Win11Styles.SetRoundBorders(this);
        }

        /// <summary>
        ///     Initializes this instance.
        /// </summary>
        private void Initialize()
        {
            // This runs after InitializeComponent, because resultList is created there.
            resultList.SetProject(Project);
            resultList.Groups = groups;
        }

        /// <summary>
        ///     Raises the <see cref="E:System.Windows.Forms.Form.Closing" /> event.
        /// </summary>
        /// <param name="e">A <see cref="T:System.ComponentModel.CancelEventArgs" /> that contains the event data.</param>
        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            base.OnClosing(e);
            // While PreventClose is set, every close request is cancelled, including the one from
            // resultList_ResultSelected.
            if (PreventClose)
            {
                // Prevent from closing.
                e.Cancel = true;
            }
        }

        /// <summary>
        ///     Handles the ResultSelected event of the resultList control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="ResultEventArgs" /> instance containing the event data.</param>
        private void resultList_ResultSelected(object sender, ResultEventArgs e)
        {
            // The list is disabled first so that a second click cannot choose another result while
            // the form is closing.
            resultList.Enabled = false;
            Close();
            // Subscribers are notified after Close has been called, so the popup is already
            // closing, or refused to close, by the time the action runs.
            OnResultSelected(e);
        }

        /// <summary>
        ///     Searches for the specified search text.
        /// </summary>
        /// <param name="text">Last text.</param>
        public void SetSearchText(string text)
        {
            resultList.SearchResultsFor(text);
        }


        protected override CreateParams CreateParams
        {
            get
            {
                const int WS_EX_NOACTIVATE = 0x08000000;
                const int WS_EX_TOOLWINDOW = 0x00000080;

                var cp = base.CreateParams;
                // Apply extended styles
                cp.ExStyle = cp.ExStyle | WS_EX_NOACTIVATE | WS_EX_TOOLWINDOW;
                return cp;
            }
        }

        protected override void WndProc(ref Message m)
        {
            const int WM_MOUSEACTIVATE = 0x0021;
            const int MA_NOACTIVATE = 3;

            // If Windows is asking whether to activate us, say no
            if (m.Msg == WM_MOUSEACTIVATE)
            {
                // Mouse clicks are still delivered to the list, but the window itself never
                // becomes active.
                m.Result = (IntPtr)MA_NOACTIVATE;
                return;
            }

            base.WndProc(ref m);
        }

        /// <summary>
        ///     Makes the <see cref="ResultList" /> select and scroll to the previous item.
        /// </summary>
        internal void SelectPrevious()
        {
            resultList.SelectPrevious();
        }

        /// <summary>
        ///     Makes the <see cref="ResultList" /> select and scroll to the next item.
        /// </summary>
        internal void SelectNext()
        {
            resultList.SelectNext();
        }
        /// <summary>
        ///     Confirms the currently selected item as the user's choice.
        /// </summary>
        internal void ConfirmChoice()
        {
            resultList.ConfirmChoice();
        }

        public int GetPreferredHeight(int deviceDpi)
        {
            return resultList.GetPreferredHeight(deviceDpi);
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            resultList = new ResultList();
            SuspendLayout();
            // 
            // resultList
            // 
            resultList.BackColor = System.Drawing.Color.White;
            resultList.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resultList.Dock = System.Windows.Forms.DockStyle.Fill;
            resultList.ForeColor = System.Drawing.Color.Black;
            resultList.ItemHeight = 36;
            resultList.Location = new System.Drawing.Point(0, 0);
            resultList.Name = "resultList";
            resultList.ScrollBarY = 0;
            resultList.Size = new System.Drawing.Size(284, 262);
            resultList.TabIndex = 0;
            resultList.TitleHeight = 17;
            resultList.ResultSelected += resultList_ResultSelected;
            // 
            // ResultForm
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            ClientSize = new System.Drawing.Size(284, 262);
            Controls.Add(resultList);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "ResultForm";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            Text = "ResultForm";
            ResumeLayout(false);
        }
    }
}
