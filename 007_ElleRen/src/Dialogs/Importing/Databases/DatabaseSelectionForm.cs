/*
 * Lets the user pick a SQL Server database by choosing a server, typing or picking a database
 * name, and choosing whether to trust the server certificate. The constructor parses any starting
 * connection string into those controls. Entering the database box for a server not yet listed
 * starts a background worker; it fetches and sorts the database names off the UI thread, and its
 * completion handler fills the box. Pressing OK builds the final connection string from the
 * controls and stores it for callers to read through ConnectionString.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Data.SqlClient;

using GarreTix.Controls.Base;
using ElleRen.Core.CustomLists;
using ElleRen.Core;
using System.Linq;
using ElleRen.Core.Importing.Data;

namespace ElleRen.Dialogs.Importing.Databases
{
	/// <summary>
	/// Form for prompting the user to select a database
	/// </summary>
	public class DatabaseSelectionForm : DialogForm, IDatabaseSelectionForm
	{
		private IContainer components = null;

		private ConnectionString connectionString;
		/// <summary>
		/// Server name the database list was last loaded for; it starts null, so the first entry
		/// into the box loads the list unless no server name is set.
		/// </summary>
		private String lastDatabaseServer;

		private System.Windows.Forms.Button cancelButton;
		private System.Windows.Forms.Button okButton;
		private System.Windows.Forms.Label databaseNameLabel;
		private GarreTix.Controls.ThemedControls.ThemedComboBox databaseNameComboBox;
		private ServerSelectionControl serverSelectionControl;
		private System.ComponentModel.BackgroundWorker databasesBackgroundWorker;
		private System.Windows.Forms.CheckBox trustServerCertificateCheckBox;

		/// <summary>
		/// Gets or sets the connection string for the selected database
		/// </summary>
		/// <value>The connection string.</value>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ConnectionString ConnectionString
		{
			get
			{
				return this.connectionString;
			}
			set
			{
				this.connectionString = value;
			}
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="DatabaseSelectionForm"/> class.
		/// </summary>
		/// <param name="connectionString">The initial connection string.</param>
		public DatabaseSelectionForm(ConnectionString connectionString)
		{
			InitializeComponent();
			this.InitializeScalingAndTheme();
			// Minimum and maximum heights are both 290, so the user can resize only the width.
			this.SetMinimumSize(310, 290);
			this.SetMaximumSize(5000, 290);
			// Any failure while reading the starting connection string leaves the controls at
			// their defaults.
			try
			{
				if (!string.IsNullOrWhiteSpace(connectionString.FullString))
				{
					SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder(connectionString.GetConnectionStringWithPassword());
					// Integrated Security decides the mode; for example "Data
					// Source=srv;Integrated Security=True" gives Windows authentication with empty
					// user and password.
					this.serverSelectionControl.SelectedServer = new DatabaseServer(builder.DataSource, builder.IntegratedSecurity ? AuthenticationType.Windows : AuthenticationType.SqlServer, builder.UserID, builder.Password);
					this.databaseNameComboBox.Text = builder.InitialCatalog;
					this.trustServerCertificateCheckBox.Checked = builder.TrustServerCertificate;
				}
			}
			catch
			{
				// Would just ignore this exception
			}
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="DatabaseSelectionForm"/> class.
		/// </summary>
		public DatabaseSelectionForm() : this(null)
		{
		}

		#region Event Handlers

		private void OkButton_Click(object sender, EventArgs e)
		{
			// The string is built with the chosen database and stored here, where callers read it
			// after the dialog closes with OK.
			this.connectionString = this.GetCurrentConnectionString(true);
		}

		private ConnectionString GetCurrentConnectionString(bool withDatabase)
		{
			ConnectionString cs = this.serverSelectionControl.GetConnectionString(this.databaseNameComboBox.Text);
			cs.Type = ConnectionStringType.ConnectionString;
			// The certificate choice is kept in the connection string itself, where it is read back.
			cs.FullString = new SqlConnectionStringBuilder(cs.FullString) { TrustServerCertificate = this.trustServerCertificateCheckBox.Checked }.ConnectionString;
			return cs;
		}

		private void DatabaseNameComboBox_Enter(object sender, EventArgs e)
		{
			// Entering the box again with the same server does not query again, so the list and
			// any typed text stay as they are.
			if (this.lastDatabaseServer != this.serverSelectionControl.SelectedServerName)
			{
				this.lastDatabaseServer = this.serverSelectionControl.SelectedServerName;
				this.databaseNameComboBox.Clear();
				// No database is passed, so the listing connects without a catalog; the checkbox
				// value is passed so the listing connection uses the same certificate setting.
				ConnectionString cs = this.serverSelectionControl.GetConnectionString(null, this.trustServerCertificateCheckBox.Checked);
				if (!this.databasesBackgroundWorker.IsBusy)
				{
					this.databasesBackgroundWorker.RunWorkerAsync(cs);
				}
			}
		}

		#endregion

		/// <summary>
		/// Gets the name of the localized form.
		/// </summary>
		/// <value>The name of the localized form.</value>
		public override string LocalizedFormName
		{
			get
			{
				return "DatabaseSelectionForm";
			}
		}

		private void DatabaseNameComboBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			
		}

		private void DatabasesBackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
		{
			ConnectionString cs = (ConnectionString)e.Argument;
			var dbs = ServerHelper.GetDatabaseNames(cs.GetConnectionStringWithPassword());
			// Names are sorted with the default string comparer before they are handed to the
			// completion handler as an array.
			e.Result = dbs.OrderBy(x => x).ToArray();
		}

		private void DatabasesBackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			String[] items = (String[])e.Result;
			// The completion handler receives the sorted array from DoWork through e.Result and
			// puts it into the box.
			this.databaseNameComboBox.SetItems(items);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (this.components != null))
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.cancelButton = new System.Windows.Forms.Button();
			this.okButton = new System.Windows.Forms.Button();
			this.databaseNameLabel = new System.Windows.Forms.Label();
			this.databaseNameComboBox = new GarreTix.Controls.ThemedControls.ThemedComboBox();
			this.serverSelectionControl = new ElleRen.Dialogs.Importing.Databases.ServerSelectionControl();
			this.databasesBackgroundWorker = new System.ComponentModel.BackgroundWorker();
			this.trustServerCertificateCheckBox = new System.Windows.Forms.CheckBox();
			this.SuspendLayout();
			// 
			// cancelButton
			// 
			this.cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancelButton.Location = new System.Drawing.Point(304, 214);
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.Size = new System.Drawing.Size(75, 23);
			this.cancelButton.TabIndex = 4;
			this.cancelButton.Text = "%%Buttons.Cancel";
			this.cancelButton.UseVisualStyleBackColor = true;
			// 
			// okButton
			// 
			this.okButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.okButton.Location = new System.Drawing.Point(223, 214);
			this.okButton.Name = "okButton";
			this.okButton.Size = new System.Drawing.Size(75, 23);
			this.okButton.TabIndex = 3;
			this.okButton.Text = "%%Buttons.OK";
			this.okButton.UseVisualStyleBackColor = true;
			this.okButton.Click += new System.EventHandler(this.OkButton_Click);
			// 
			// databaseNameLabel
			// 
			this.databaseNameLabel.AutoSize = true;
			this.databaseNameLabel.Location = new System.Drawing.Point(12, 159);
			this.databaseNameLabel.Name = "databaseNameLabel";
			this.databaseNameLabel.Size = new System.Drawing.Size(101, 15);
			this.databaseNameLabel.TabIndex = 1;
			this.databaseNameLabel.Text = "##DatabaseName";
			// 
			// databaseNameComboBox
			// 
			this.databaseNameComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
						| System.Windows.Forms.AnchorStyles.Right)));
			this.databaseNameComboBox.AutoCompleteFromDropDown = false;
			this.databaseNameComboBox.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.None;
			this.databaseNameComboBox.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.None;
			this.databaseNameComboBox.AutoHeight = true;
			this.databaseNameComboBox.BackColor = System.Drawing.SystemColors.Window;
			this.databaseNameComboBox.BorderColor = System.Drawing.SystemColors.WindowFrame;
			this.databaseNameComboBox.ButtonSize = 20;
			this.databaseNameComboBox.CustomItemDrawing = false;
			this.databaseNameComboBox.DataSource = null;
			this.databaseNameComboBox.DisplayMember = null;
			this.databaseNameComboBox.DropDownHeight = 0;
			this.databaseNameComboBox.DropDownKind = GarreTix.Controls.ThemedControls.ComboBoxKind.ListBox;
			this.databaseNameComboBox.DropDownWidth = 0;
			this.databaseNameComboBox.ItemCreationFunc = null;
			this.databaseNameComboBox.ItemHeight = null;
			this.databaseNameComboBox.ItemOffset = 3;
			this.databaseNameComboBox.ItemPadding = new System.Windows.Forms.Padding(2);
			this.databaseNameComboBox.Localizer = null;
			this.databaseNameComboBox.Location = new System.Drawing.Point(126, 156);
			this.databaseNameComboBox.MaxDropDownItems = 10;
			this.databaseNameComboBox.MaxLength = 32767;
			this.databaseNameComboBox.Name = "databaseNameComboBox";
			this.databaseNameComboBox.SelectedIndex = -1;
			this.databaseNameComboBox.SelectedItem = null;
			this.databaseNameComboBox.SelectedListItem = null;
			this.databaseNameComboBox.SelectedValue = null;
			this.databaseNameComboBox.SelectionLength = 0;
			this.databaseNameComboBox.SelectionStart = 0;
			this.databaseNameComboBox.ShowBorder = true;
			this.databaseNameComboBox.Size = new System.Drawing.Size(253, 24);
			this.databaseNameComboBox.TabIndex = 2;
			this.databaseNameComboBox.UseDefaultTheme = true;
			this.databaseNameComboBox.UseSystemTheme = true;
			this.databaseNameComboBox.ValueMember = null;
			this.databaseNameComboBox.SelectedIndexChanged += new System.EventHandler(this.DatabaseNameComboBox_SelectedIndexChanged);
			this.databaseNameComboBox.Enter += new System.EventHandler(this.DatabaseNameComboBox_Enter);
			// 
			// serverSelectionControl
			// 
			this.serverSelectionControl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.serverSelectionControl.Location = new System.Drawing.Point(12, 10);
			this.serverSelectionControl.Name = "serverSelectionControl";
			this.serverSelectionControl.Size = new System.Drawing.Size(367, 140);
			this.serverSelectionControl.TabIndex = 0;
			// 
			// databasesBackgroundWorker
			// 
			this.databasesBackgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.DatabasesBackgroundWorker_DoWork);
			this.databasesBackgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.DatabasesBackgroundWorker_RunWorkerCompleted);
			// 
			// trustServerCertificateCheckBox
			// 
			this.trustServerCertificateCheckBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.trustServerCertificateCheckBox.AutoSize = true;
			this.trustServerCertificateCheckBox.Checked = false;
			this.trustServerCertificateCheckBox.CheckState = System.Windows.Forms.CheckState.Unchecked;
			this.trustServerCertificateCheckBox.Location = new System.Drawing.Point(12, 186);
			this.trustServerCertificateCheckBox.Name = "trustServerCertificateCheckBox";
			this.trustServerCertificateCheckBox.Size = new System.Drawing.Size(151, 19);
			this.trustServerCertificateCheckBox.TabIndex = 7;
			this.trustServerCertificateCheckBox.Text = "##TrustServerCertificate";
			this.trustServerCertificateCheckBox.UseVisualStyleBackColor = true;
			// 
			// DatabaseSelectionForm
			// 
			this.AcceptButton = this.okButton;
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.CancelButton = this.cancelButton;
			this.ClientSize = new System.Drawing.Size(391, 249);
			this.Controls.Add(this.trustServerCertificateCheckBox);
			this.Controls.Add(this.serverSelectionControl);
			this.Controls.Add(this.databaseNameLabel);
			this.Controls.Add(this.cancelButton);
			this.Controls.Add(this.okButton);
			this.Controls.Add(this.databaseNameComboBox);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "DatabaseSelectionForm";
			this.ShowIcon = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Database Selection";
			this.ResumeLayout(false);
			this.PerformLayout();

		}
	}
}
