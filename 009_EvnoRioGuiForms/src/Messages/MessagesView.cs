/*
 * Lists, for each user, a message count and the time of the last message, and lets the user delete
 * messages using a date picked in DeleteOldMessagesForm. As in the licenses view,
 * ApplyLocalization must run before InitializeGrid so the grid gets a non-null localizer. Client
 * must be set before Refresh or delete is used. Deleting does not rebind the grid; the rows change
 * only when Refresh calls UpdateView.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using ElleRen.Core.Client;
using GarreTix.Controls;
using GarreTix.Controls.FastGrid;
using GarreTix.Localization;

namespace EvnoRio.Gui.Forms.Messages
{
	public class MessagesView : UserControl, ILocalizable
	{
		#region Fields

		private SpecializedLocalizer localizer;

        private GridColumn userColumn;
        private GridColumn messageCountColumn;
        private GridColumn lastMessageSentColumn;
    
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
        private ToolStrip toolStrip;
        private ToolStripButton refreshToolStripButton;
        private FastGrid messageGrid;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripButton deleteOldMessagesToolStripButton;
        /// <summary>
        /// Set by the owner through Client; BindData and the delete handler dereference it, so it
        /// must be assigned first.
        /// </summary>
        private GarreTixClient client;
		#endregion

		#region Constructors

		public MessagesView()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// Runs before InitializeGrid, which passes localizer on to the grid.
			ApplyLocalization();

            toolStrip.Renderer = ApplicationDefaults.DefaultToolStripRenderer;
            InitializeGrid();
		}

		#endregion

		#region ILocalizable Members

		public string LocalizedFormName
		{
			get
			{
				return "MessagesView";
			}
		}

        public GarreTixClient Client
        {
            get { return client; }
            set { client = value; }
        }

        public SpecializedLocalizer ApplyLocalization()
		{
			localizer = Localizer.Instance.GetLocalizer(this);
			localizer.AutoLocalizeControl(this);

			return localizer;
		}

		#endregion

		#region Public Methods

		public void UpdateView()
		{
			BindData();
		}

		#endregion

		#region Private Methods

        private void BindData()
        {
            // The clear and the refill both happen between BeginUpdate and EndUpdate, so they are
            // applied as one update.
            messageGrid.BeginUpdate();
            messageGrid.ClearNonFixedRows();
            foreach (UserMessageInfo userMessageInfo in client.GetMessageInfos())
            {
                // The null fills the fixed first column; the next three values match the User,
                // MessageCount and LastMessageSent columns, and a missing LastMessageSent stays
                // null rather than being converted to local time.
                GridRow row = messageGrid.AddRow(new object[] { null, userMessageInfo.UserName, userMessageInfo.MessageCount, userMessageInfo.LastMessageSent?.ToDateTime().ToLocalTime() });
                row.Tag = userMessageInfo;
            }
            messageGrid.EndUpdate();
        }

		/// <summary>
		/// Column 0 is the 20-pixel fixed column; all three data columns are read-only even though
		/// the grid itself allows editing.
		/// </summary>
		public void InitializeGrid()
		{
            messageGrid.Data.FixedColumns = 1;
            messageGrid.Data.Columns[0].BasicWidth = 20;
            messageGrid.Localizer = this.localizer;
            
            userColumn = messageGrid.AddColumn("User", "User");
            userColumn.IsEditable = false;

            messageCountColumn = messageGrid.AddColumn("MessageCount", "MessageCount");
            messageCountColumn.IsEditable = false;

            lastMessageSentColumn = messageGrid.AddColumn("LastMessageSent", "LastMessageSent");
            lastMessageSentColumn.IsEditable = false;
		}

		#endregion

		#region Event Handling

        /// <summary>
        /// The using block disposes the form; only OK calls DeleteMessages with the form's
        /// SelectedDate, and the grid keeps its old rows until refreshed.
        /// </summary>
        private void deleteOldMessagesToolStripButton_Click(object sender, EventArgs e)
        {
            using (DeleteOldMessagesForm deleteOldMessagesForm = new DeleteOldMessagesForm())
            {
                if (deleteOldMessagesForm.ShowDialog(this) == DialogResult.OK)
                {
                    client.DeleteMessages(deleteOldMessagesForm.SelectedDate);
                }
            }
        }

        private void refreshToolStripButton_Click(object sender, EventArgs e)
        {
            UpdateView();
        }

		#endregion

		#region Dispose

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Designer components are disposed only on an explicit Dispose, not when called from a
			// finalizer.
			if (disposing )
			{
				if (components != null)
				{
					components.Dispose();
				}
			}

			base.Dispose(disposing );
		}
		#endregion

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.toolStrip = new System.Windows.Forms.ToolStrip();
            this.refreshToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.deleteOldMessagesToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.messageGrid = new GarreTix.Controls.FastGrid.FastGrid();
            this.toolStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStrip
            // 
            this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.refreshToolStripButton,
            this.toolStripSeparator1,
            this.deleteOldMessagesToolStripButton});
            this.toolStrip.Location = new System.Drawing.Point(0, 0);
            this.toolStrip.Name = "toolStrip";
            this.toolStrip.Size = new System.Drawing.Size(437, 25);
            this.toolStrip.TabIndex = 4;
            this.toolStrip.Text = "toolStrip1";
            // 
            // refreshToolStripButton
            // 
            this.refreshToolStripButton.Image = global::EvnoRio.Gui.Properties.Resources.Refresh;
            this.refreshToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.refreshToolStripButton.Name = "refreshToolStripButton";
            this.refreshToolStripButton.Size = new System.Drawing.Size(80, 22);
            this.refreshToolStripButton.Text = "##Refresh";
            this.refreshToolStripButton.Click += new System.EventHandler(this.refreshToolStripButton_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // deleteOldMessagesToolStripButton
            // 
            this.deleteOldMessagesToolStripButton.Image = global::EvnoRio.Gui.Properties.Resources.Delete;
            this.deleteOldMessagesToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.deleteOldMessagesToolStripButton.Name = "deleteOldMessagesToolStripButton";
            this.deleteOldMessagesToolStripButton.Size = new System.Drawing.Size(144, 22);
            this.deleteOldMessagesToolStripButton.Text = "##DeleteOldMessages";
            this.deleteOldMessagesToolStripButton.Click += new System.EventHandler(this.deleteOldMessagesToolStripButton_Click);
            // 
            // messageGrid
            // 
            this.messageGrid.AllowAddNewRow = false;
            this.messageGrid.AllowColumnDrag = false;
            this.messageGrid.AllowEditing = true;
            this.messageGrid.AllowMultiSelect = false;
            this.messageGrid.AllowRowDrag = false;
            this.messageGrid.AllowRowResizing = false;
            this.messageGrid.AllowSort = true;
            this.messageGrid.BackColor = System.Drawing.SystemColors.Window;
            this.messageGrid.ColumnAutoSize = false;
            this.messageGrid.DefaultRowHeight = 20;
            this.messageGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.messageGrid.EditStyle = GarreTix.Controls.FastGrid.EditStyle.OnDoubleClick;
            this.messageGrid.ExtendLastColumn = false;
            this.messageGrid.FixedCellEditStyle = GarreTix.Controls.FastGrid.EditStyle.Disabled;
            this.messageGrid.FixedColumns = 1;
            this.messageGrid.FixedRows = 1;
            this.messageGrid.Location = new System.Drawing.Point(0, 25);
            this.messageGrid.Name = "messageGrid";
            this.messageGrid.OffsetOnlyTreeColumn = false;
            this.messageGrid.ShowColumnLines = true;
            this.messageGrid.ShowRowLines = true;
            this.messageGrid.Size = new System.Drawing.Size(437, 388);
            this.messageGrid.TabIndex = 5;
            this.messageGrid.VerticalTextInColumns = false;
            // 
            // MessagesView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.messageGrid);
            this.Controls.Add(this.toolStrip);
            this.Name = "MessagesView";
            this.Size = new System.Drawing.Size(437, 413);
            this.toolStrip.ResumeLayout(false);
            this.toolStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
		}
		#endregion
    }
}
