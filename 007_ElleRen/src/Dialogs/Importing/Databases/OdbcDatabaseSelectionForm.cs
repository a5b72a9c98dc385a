/*
 * A dialog that lets the user pick an installed ODBC driver, a server, an optional database, an
 * authentication mode and extra settings, then turns them into an ODBC connection string. Driver
 * names are read from the registry when the form loads. The authentication choices are added in
 * the constructor, and changing the choice enables or disables the user name and password boxes.
 * Clicking OK builds the string from the current control values and stores it in ConnectionString,
 * which callers read after ShowDialog returns through the IDatabaseSelectionForm members.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using GarreTix.Common.Utils;
using GarreTix.Controls.Base;
using ElleRen.Core.CustomLists;
using ElleRen.Core.Importing.Data;
using Microsoft.Win32;
using System.Text;

using ElleRen.Resources;

namespace ElleRen.Dialogs.Importing.Databases
{
	public class OdbcDatabaseSelectionForm : DialogForm, IDatabaseSelectionForm
	{
		/// <summary>
		/// Holds the constructor argument until OK is clicked, then the newly built string. The
		/// form never uses this value to fill its controls, so a cancelled dialog hands back
		/// exactly what was passed in.
		/// </summary>
		private ConnectionString connectionString;

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ConnectionString ConnectionString
		{
			get { return connectionString; }
			set { connectionString = value; }
		}
		private Button cancelButton;
        private Button okButton;
        private Label dataSourceLabel;
        private GarreTix.Controls.ThemedControls.ThemedTextBox dataSourceTextBox;
        private Label initialCatalogLabel;
        private GarreTix.Controls.ThemedControls.ThemedTextBox initialCatalogTextBox;
        private Label providerLabel;
        private GarreTix.Controls.ThemedControls.ThemedComboBox providerComboBox;
        private GroupBox authenticationGroupBox;
        private Label authenticationLabel;
        private GarreTix.Controls.ThemedControls.ThemedComboBox authenticationComboBox;
        private Label userNameLabel;
        private GarreTix.Controls.ThemedControls.ThemedTextBox userNameTextBox;
        private GarreTix.Controls.ThemedControls.ThemedTextBox passwordTextBox;
        private Label passwordLabel;
        private Label extendedPropertiesLabel;
        private GarreTix.Controls.ThemedControls.ThemedTextBox extendedPropertiesTextBox;
        private System.ComponentModel.IContainer components = null;

		public OdbcDatabaseSelectionForm( ConnectionString connectionString )
		{
			InitializeComponent();

			InitializeScalingAndTheme();

			this.SetMinimumSize( 310, 322 );
			// Selecting index 0 leaves None chosen. That matches the user name and password boxes,
			// which InitializeComponent creates disabled.
			InitializeAuthenticationTypeCombo();

            this.connectionString = connectionString;
		}

		public OdbcDatabaseSelectionForm() : this( null )
		{
		}

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            InitializeProviders();
        }

        private void InitializeProviders()
        {
            // Clearing first keeps the list from doubling if providers are loaded again.
            providerComboBox.Clear();
            List<string> names = GetOdbcDrivers();
            providerComboBox.AddItems(names.ToArray());
        }

        /// <summary>
        /// Reads the value names under the native driver key, then the WOW6432Node key. A name from
        /// the second key is added only if it is not already present. Example: native {A, B} and
        /// 32-bit {B, C} give [A, B, C]. A missing key is skipped, so the result is empty if
        /// neither key exists.
        /// </summary>
        public static List<string> GetOdbcDrivers()
        {
            List<string> retval = new List<string>();

            RegistryKey odbc_key = Registry.LocalMachine.OpenSubKey( @"SOFTWARE\ODBC\ODBCINST.INI\ODBC Drivers" );
            if ( odbc_key != null )
            {
                foreach ( string value in odbc_key.GetValueNames() )
                {
                    retval.Add(value);
                }
                // END foreach ( string value in odbc_key.GetValueNames() ) 

                odbc_key.Close();
            }
            // END if ( odbc_key != null )

            // Now check for 32 bit drivers probably have if running 64 bit
            odbc_key = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\WOW6432Node\ODBC\ODBCINST.INI\ODBC Drivers");
            if (odbc_key != null)
            {
                foreach (string value in odbc_key.GetValueNames())
                {
                    // List.Contains compares case-sensitively, so two names that differ only in
                    // case both appear.
                    if (!retval.Contains(value))
                    {
                        retval.Add(value);
                    }
                }
                // END foreach ( string value in odbc_key.GetValueNames() ) 

                odbc_key.Close();
            }
            // END if ( odbc_key != null )

            return retval;
        }

        private void OkButton_Click(object sender, EventArgs e)
        {
            this.connectionString = GetCurrentConnectionString();
        }

        /// <summary>
        /// Each key=value pair is appended with a trailing ';'. Example: driver X, server srv,
        /// database db1 and Server Authentication with user u and password p give
        /// "Driver=X;Server=srv;Database=db1;Uid=u;Pwd=p;".
        /// </summary>
        private ConnectionString GetCurrentConnectionString()
        {
            StringBuilder connectionStringBuilder = new StringBuilder();
            connectionStringBuilder.Append( "Driver=" );
            connectionStringBuilder.Append(providerComboBox.Text);
            connectionStringBuilder.Append(";");
            connectionStringBuilder.Append( "Server=" );
            connectionStringBuilder.Append(dataSourceTextBox.Text);
            connectionStringBuilder.Append(";");

            if ( !String.IsNullOrWhiteSpace( initialCatalogTextBox.Text ) )
            {
                connectionStringBuilder.Append( "Database=" );
                connectionStringBuilder.Append(initialCatalogTextBox.Text);
                connectionStringBuilder.Append(";");
            }

            // With None, no credential keys are written at all.
            AuthenticationType authenticationType = GetAuthenticationType();
            if (authenticationType == AuthenticationType.SqlServer)
            {
                connectionStringBuilder.Append( "Uid=" );
                connectionStringBuilder.Append(userNameTextBox.Text);
                connectionStringBuilder.Append(";");

                connectionStringBuilder.Append( "Pwd=" );
                connectionStringBuilder.Append(passwordTextBox.Text);
                connectionStringBuilder.Append(";");

            }
            else if (authenticationType == AuthenticationType.Windows)
            {
                connectionStringBuilder.Append( "Trusted_Connection=Yes;" );
            }

            // Because every earlier part ends in ';', the extra properties are appended directly
            // with no separator added.
            if ( !String.IsNullOrWhiteSpace( extendedPropertiesTextBox.Text ) )
            {
                connectionStringBuilder.Append(extendedPropertiesTextBox.Text);
            }

            ConnectionString connString = new ConnectionString(ConnectionStringType.ODBC, "", connectionStringBuilder.ToString(), true);

            return connString;
        }

        private AuthenticationType GetAuthenticationType()
        {
            // Works only while an ObjectComboItem is selected. The constructor guarantees this by
            // selecting index 0.
            return (AuthenticationType)((ObjectComboItem)authenticationComboBox.SelectedItem).ObjectItem;
        }

		public override string LocalizedFormName
		{
			get
			{
                return "OdbcDatabaseSelectionForm";
			} // END get
		} // END LocalizedFormName

        private void authenticationComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            AuthenticationType type = GetAuthenticationType();

            // Disabled boxes keep their text. GetCurrentConnectionString reads them only when
            // server authentication is chosen, so stale values are never written.
            userNameTextBox.Enabled = type == AuthenticationType.SqlServer;
            passwordTextBox.Enabled = type == AuthenticationType.SqlServer;
        }

        private void InitializeAuthenticationTypeCombo()
        {
            this.authenticationComboBox.AddItem( new ObjectComboItem( "None", AuthenticationType.None ));
            this.authenticationComboBox.AddItem( new ObjectComboItem( "Trusted Connection", AuthenticationType.Windows ));
            this.authenticationComboBox.AddItem( new ObjectComboItem( "Server Authentication", AuthenticationType.SqlServer ));
            this.authenticationComboBox.SelectedIndex = 0;
        }

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.cancelButton = new Button();
            this.okButton = new Button();
            dataSourceLabel = new Label();
            dataSourceTextBox = new GarreTix.Controls.ThemedControls.ThemedTextBox();
            initialCatalogLabel = new Label();
            initialCatalogTextBox = new GarreTix.Controls.ThemedControls.ThemedTextBox();
            providerLabel = new Label();
            providerComboBox = new GarreTix.Controls.ThemedControls.ThemedComboBox();
            authenticationGroupBox = new GroupBox();
            authenticationLabel = new Label();
            authenticationComboBox = new GarreTix.Controls.ThemedControls.ThemedComboBox();
            userNameLabel = new Label();
            userNameTextBox = new GarreTix.Controls.ThemedControls.ThemedTextBox();
            passwordTextBox = new GarreTix.Controls.ThemedControls.ThemedTextBox();
            passwordLabel = new Label();
            extendedPropertiesLabel = new Label();
            extendedPropertiesTextBox = new GarreTix.Controls.ThemedControls.ThemedTextBox();
            this.authenticationGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // cancelButton
            // 
            this.cancelButton.Anchor = ((AnchorStyles)(((AnchorStyles.Bottom | AnchorStyles.Left)
                        | AnchorStyles.Right)));
            this.cancelButton.DialogResult = DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point( 304, 248 );
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size( 75, 23 );
            this.cancelButton.TabIndex = 9;
            this.cancelButton.Text = "%%Buttons.Cancel";
            this.cancelButton.UseVisualStyleBackColor = true;
            // 
            // okButton
            // 
            this.okButton.Anchor = ((AnchorStyles)(((AnchorStyles.Bottom | AnchorStyles.Left)
                        | AnchorStyles.Right)));
            this.okButton.DialogResult = DialogResult.OK;
            this.okButton.Location = new System.Drawing.Point( 223, 248 );
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size( 75, 23 );
            this.okButton.TabIndex = 8;
            this.okButton.Text = "%%Buttons.OK";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new System.EventHandler(this.OkButton_Click);
            // 
            // dataSourceLabel
            // 
            dataSourceLabel.AutoSize = true;
            dataSourceLabel.Location = new System.Drawing.Point( 12, 42 );
            dataSourceLabel.Name = "dataSourceLabel";
            dataSourceLabel.Size = new System.Drawing.Size( 53, 15 );
            dataSourceLabel.TabIndex = 2;
            dataSourceLabel.Text = "##Server";
            // 
            // dataSourceTextBox
            // 
            dataSourceTextBox.AcceptsReturn = false;
            dataSourceTextBox.AcceptsTab = false;
            dataSourceTextBox.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left)
                        | AnchorStyles.Right)));
            dataSourceTextBox.AutoCompleteMode = AutoCompleteMode.None;
            dataSourceTextBox.AutoCompleteSource = AutoCompleteSource.ListItems;
            dataSourceTextBox.AutoHeight = true;
            dataSourceTextBox.BackColor = System.Drawing.SystemColors.Window;
            dataSourceTextBox.BorderColor = System.Drawing.SystemColors.WindowFrame;
            dataSourceTextBox.CharacterCasing = CharacterCasing.Normal;
            dataSourceTextBox.Location = new System.Drawing.Point( 131, 39 );
            dataSourceTextBox.MaxLength = 32767;
            dataSourceTextBox.Modified = false;
            dataSourceTextBox.Multiline = false;
            dataSourceTextBox.Name = "dataSourceTextBox";
            dataSourceTextBox.PasswordChar = '\0';
            dataSourceTextBox.ReadOnly = false;
            dataSourceTextBox.ScrollBars = ScrollBars.None;
            dataSourceTextBox.SelectedText = "";
            dataSourceTextBox.SelectionLength = 0;
            dataSourceTextBox.SelectionStart = 0;
            dataSourceTextBox.ShowBorder = true;
            dataSourceTextBox.Size = new System.Drawing.Size( 248, 22 );
            dataSourceTextBox.TabIndex = 3;
            dataSourceTextBox.TextAlign = HorizontalAlignment.Left;
            dataSourceTextBox.UseDefaultTheme = true;
            dataSourceTextBox.UseSystemPasswordChar = false;
            dataSourceTextBox.UseSystemTheme = true;
            dataSourceTextBox.WaterMarkText = "";
            dataSourceTextBox.WordWrap = true;
            // 
            // initialCatalogLabel
            // 
            initialCatalogLabel.AutoSize = true;
            initialCatalogLabel.Location = new System.Drawing.Point( 12, 68 );
            initialCatalogLabel.Name = "initialCatalogLabel";
            initialCatalogLabel.Size = new System.Drawing.Size( 69, 15 );
            initialCatalogLabel.TabIndex = 3;
            initialCatalogLabel.Text = "##Database";
            // 
            // initialCatalogTextBox
            // 
            initialCatalogTextBox.AcceptsReturn = false;
            initialCatalogTextBox.AcceptsTab = false;
            initialCatalogTextBox.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left)
                        | AnchorStyles.Right)));
            initialCatalogTextBox.AutoCompleteMode = AutoCompleteMode.None;
            initialCatalogTextBox.AutoCompleteSource = AutoCompleteSource.ListItems;
            initialCatalogTextBox.AutoHeight = true;
            initialCatalogTextBox.BackColor = System.Drawing.SystemColors.Window;
            initialCatalogTextBox.BorderColor = System.Drawing.SystemColors.WindowFrame;
            initialCatalogTextBox.CharacterCasing = CharacterCasing.Normal;
            initialCatalogTextBox.Location = new System.Drawing.Point( 131, 65 );
            initialCatalogTextBox.MaxLength = 32767;
            initialCatalogTextBox.Modified = false;
            initialCatalogTextBox.Multiline = false;
            initialCatalogTextBox.Name = "initialCatalogTextBox";
            initialCatalogTextBox.PasswordChar = '\0';
            initialCatalogTextBox.ReadOnly = false;
            initialCatalogTextBox.ScrollBars = ScrollBars.None;
            initialCatalogTextBox.SelectedText = "";
            initialCatalogTextBox.SelectionLength = 0;
            initialCatalogTextBox.SelectionStart = 0;
            initialCatalogTextBox.ShowBorder = true;
            initialCatalogTextBox.Size = new System.Drawing.Size( 248, 22 );
            initialCatalogTextBox.TabIndex = 4;
            initialCatalogTextBox.TextAlign = HorizontalAlignment.Left;
            initialCatalogTextBox.UseDefaultTheme = true;
            initialCatalogTextBox.UseSystemPasswordChar = false;
            initialCatalogTextBox.UseSystemTheme = true;
            initialCatalogTextBox.WaterMarkText = "";
            initialCatalogTextBox.WordWrap = true;
            // 
            // providerLabel
            // 
            providerLabel.AutoSize = true;
            providerLabel.Location = new System.Drawing.Point( 12, 15 );
            providerLabel.Name = "providerLabel";
            providerLabel.Size = new System.Drawing.Size( 52, 15 );
            providerLabel.TabIndex = 0;
            providerLabel.Text = "##Driver";
            // 
            // providerComboBox
            // 
            providerComboBox.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left)
                        | AnchorStyles.Right)));
            providerComboBox.AutoCompleteFromDropDown = false;
            providerComboBox.AutoCompleteMode = AutoCompleteMode.None;
            providerComboBox.AutoCompleteSource = AutoCompleteSource.ListItems;
            providerComboBox.AutoHeight = true;
            providerComboBox.BackColor = System.Drawing.SystemColors.Window;
            providerComboBox.BorderColor = System.Drawing.SystemColors.WindowFrame;
            providerComboBox.ButtonSize = 20;
            providerComboBox.CustomItemDrawing = false;
            providerComboBox.DataSource = null;
            providerComboBox.DisplayMember = null;
            providerComboBox.DropDownHeight = 0;
            providerComboBox.DropDownKind = GarreTix.Controls.ThemedControls.ComboBoxKind.List;
            providerComboBox.DropDownWidth = 0;
            providerComboBox.ItemCreationFunc = null;
            providerComboBox.ItemHeight = null;
            providerComboBox.ItemOffset = 3;
            providerComboBox.ItemPadding = new Padding( 2 );
            providerComboBox.Localizer = null;
            providerComboBox.Location = new System.Drawing.Point( 131, 12 );
            providerComboBox.MaxDropDownItems = 10;
            providerComboBox.MaxLength = 32767;
            providerComboBox.Name = "providerComboBox";
            providerComboBox.SelectedIndex = -1;
            providerComboBox.SelectedItem = null;
            providerComboBox.SelectedListItem = null;
            providerComboBox.SelectedValue = null;
            providerComboBox.SelectionLength = 0;
            providerComboBox.SelectionStart = 0;
            providerComboBox.ShowBorder = true;
            providerComboBox.Size = new System.Drawing.Size( 248, 24 );
            providerComboBox.TabIndex = 1;
            providerComboBox.UseDefaultTheme = true;
            providerComboBox.UseSystemTheme = true;
            providerComboBox.ValueMember = null;
            // 
            // authenticationGroupBox
            // 
            authenticationGroupBox.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left)
                        | AnchorStyles.Right)));
            authenticationGroupBox.Controls.Add( authenticationLabel );
            authenticationGroupBox.Controls.Add( authenticationComboBox );
            authenticationGroupBox.Controls.Add( userNameLabel );
            authenticationGroupBox.Controls.Add( userNameTextBox );
            authenticationGroupBox.Controls.Add( passwordTextBox );
            authenticationGroupBox.Controls.Add( passwordLabel );
            authenticationGroupBox.Location = new System.Drawing.Point( 12, 93 );
            authenticationGroupBox.Name = "authenticationGroupBox";
            authenticationGroupBox.Size = new System.Drawing.Size( 367, 102 );
            authenticationGroupBox.TabIndex = 5;
            authenticationGroupBox.TabStop = false;
            authenticationGroupBox.Text = "##Authentication";
            // 
            // authenticationLabel
            // 
            authenticationLabel.AutoSize = true;
            authenticationLabel.Location = new System.Drawing.Point( 8, 22 );
            authenticationLabel.Name = "authenticationLabel";
            authenticationLabel.Size = new System.Drawing.Size( 124, 15 );
            authenticationLabel.TabIndex = 0;
            authenticationLabel.Text = "##AuthenticationType";
            // 
            // authenticationComboBox
            // 
            authenticationComboBox.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left)
                        | AnchorStyles.Right)));
            authenticationComboBox.AutoCompleteFromDropDown = false;
            authenticationComboBox.AutoCompleteMode = AutoCompleteMode.None;
            authenticationComboBox.AutoCompleteSource = AutoCompleteSource.ListItems;
            authenticationComboBox.AutoHeight = true;
            authenticationComboBox.BackColor = System.Drawing.SystemColors.Window;
            authenticationComboBox.BorderColor = System.Drawing.SystemColors.WindowFrame;
            authenticationComboBox.ButtonSize = 20;
            authenticationComboBox.CustomItemDrawing = false;
            authenticationComboBox.DataSource = null;
            authenticationComboBox.DisplayMember = null;
            authenticationComboBox.DropDownHeight = 0;
            authenticationComboBox.DropDownKind = GarreTix.Controls.ThemedControls.ComboBoxKind.List;
            authenticationComboBox.DropDownWidth = 0;
            authenticationComboBox.ItemCreationFunc = null;
            authenticationComboBox.ItemHeight = null;
            authenticationComboBox.ItemOffset = 3;
            authenticationComboBox.ItemPadding = new Padding( 2 );
            authenticationComboBox.Localizer = null;
            authenticationComboBox.Location = new System.Drawing.Point( 136, 19 );
            authenticationComboBox.MaxDropDownItems = 10;
            authenticationComboBox.MaxLength = 32767;
            authenticationComboBox.Name = "authenticationComboBox";
            authenticationComboBox.SelectedIndex = -1;
            authenticationComboBox.SelectedItem = null;
            authenticationComboBox.SelectedListItem = null;
            authenticationComboBox.SelectedValue = null;
            authenticationComboBox.SelectionLength = 0;
            authenticationComboBox.SelectionStart = 0;
            authenticationComboBox.ShowBorder = true;
            authenticationComboBox.Size = new System.Drawing.Size( 225, 24 );
            authenticationComboBox.TabIndex = 1;
            authenticationComboBox.UseDefaultTheme = true;
            authenticationComboBox.UseSystemTheme = true;
            authenticationComboBox.ValueMember = null;
            authenticationComboBox.SelectedIndexChanged += new System.EventHandler( authenticationComboBox_SelectedIndexChanged );
            // 
            // userNameLabel
            // 
            userNameLabel.AutoSize = true;
            userNameLabel.Location = new System.Drawing.Point( 24, 49 );
            userNameLabel.Name = "userNameLabel";
            userNameLabel.Size = new System.Drawing.Size( 76, 15 );
            userNameLabel.TabIndex = 2;
            userNameLabel.Text = "##UserName";
            // 
            // userNameTextBox
            // 
            userNameTextBox.AcceptsReturn = false;
            userNameTextBox.AcceptsTab = false;
            userNameTextBox.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left)
                        | AnchorStyles.Right)));
            userNameTextBox.AutoCompleteMode = AutoCompleteMode.None;
            userNameTextBox.AutoCompleteSource = AutoCompleteSource.ListItems;
            userNameTextBox.AutoHeight = true;
            userNameTextBox.BackColor = System.Drawing.SystemColors.Window;
            userNameTextBox.BorderColor = System.Drawing.SystemColors.WindowFrame;
            userNameTextBox.CharacterCasing = CharacterCasing.Normal;
            userNameTextBox.Enabled = false;
            userNameTextBox.Location = new System.Drawing.Point( 136, 46 );
            userNameTextBox.MaxLength = 32767;
            userNameTextBox.Modified = false;
            userNameTextBox.Multiline = false;
            userNameTextBox.Name = "userNameTextBox";
            userNameTextBox.PasswordChar = '\0';
            userNameTextBox.ReadOnly = false;
            userNameTextBox.ScrollBars = ScrollBars.None;
            userNameTextBox.SelectedText = "";
            userNameTextBox.SelectionLength = 0;
            userNameTextBox.SelectionStart = 0;
            userNameTextBox.ShowBorder = true;
            userNameTextBox.Size = new System.Drawing.Size( 225, 22 );
            userNameTextBox.TabIndex = 3;
            userNameTextBox.TextAlign = HorizontalAlignment.Left;
            userNameTextBox.UseDefaultTheme = true;
            userNameTextBox.UseSystemPasswordChar = false;
            userNameTextBox.UseSystemTheme = true;
            userNameTextBox.WaterMarkText = "";
            userNameTextBox.WordWrap = true;
            // 
            // passwordTextBox
            // 
            passwordTextBox.AcceptsReturn = false;
            passwordTextBox.AcceptsTab = false;
            passwordTextBox.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left)
                        | AnchorStyles.Right)));
            passwordTextBox.AutoCompleteMode = AutoCompleteMode.None;
            passwordTextBox.AutoCompleteSource = AutoCompleteSource.ListItems;
            passwordTextBox.AutoHeight = true;
            passwordTextBox.BackColor = System.Drawing.SystemColors.Window;
            passwordTextBox.BorderColor = System.Drawing.SystemColors.WindowFrame;
            passwordTextBox.CharacterCasing = CharacterCasing.Normal;
            passwordTextBox.Enabled = false;
            passwordTextBox.Location = new System.Drawing.Point( 136, 72 );
            passwordTextBox.MaxLength = 32767;
            passwordTextBox.Modified = false;
            passwordTextBox.Multiline = false;
            passwordTextBox.Name = "passwordTextBox";
            passwordTextBox.PasswordChar = '●';
            passwordTextBox.ReadOnly = false;
            passwordTextBox.ScrollBars = ScrollBars.None;
            passwordTextBox.SelectedText = "";
            passwordTextBox.SelectionLength = 0;
            passwordTextBox.SelectionStart = 0;
            passwordTextBox.ShowBorder = true;
            passwordTextBox.Size = new System.Drawing.Size( 225, 22 );
            passwordTextBox.TabIndex = 5;
            passwordTextBox.TextAlign = HorizontalAlignment.Left;
            passwordTextBox.UseDefaultTheme = true;
            passwordTextBox.UseSystemPasswordChar = true;
            passwordTextBox.UseSystemTheme = true;
            passwordTextBox.WaterMarkText = "";
            passwordTextBox.WordWrap = true;
            // 
            // passwordLabel
            // 
            passwordLabel.AutoSize = true;
            passwordLabel.Location = new System.Drawing.Point( 24, 75 );
            passwordLabel.Name = "passwordLabel";
            passwordLabel.Size = new System.Drawing.Size( 71, 15 );
            passwordLabel.TabIndex = 4;
            passwordLabel.Text = "##Password";
            // 
            // extendedPropertiesLabel
            // 
            extendedPropertiesLabel.AutoSize = true;
            extendedPropertiesLabel.Location = new System.Drawing.Point( 12, 206 );
            extendedPropertiesLabel.Name = "extendedPropertiesLabel";
            extendedPropertiesLabel.Size = new System.Drawing.Size( 104, 15 );
            extendedPropertiesLabel.TabIndex = 6;
            extendedPropertiesLabel.Text = "##OtherProperties";
            // 
            // extendedPropertiesTextBox
            // 
            extendedPropertiesTextBox.AcceptsReturn = false;
            extendedPropertiesTextBox.AcceptsTab = false;
            extendedPropertiesTextBox.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left)
                        | AnchorStyles.Right)));
            extendedPropertiesTextBox.AutoCompleteMode = AutoCompleteMode.None;
            extendedPropertiesTextBox.AutoCompleteSource = AutoCompleteSource.ListItems;
            extendedPropertiesTextBox.AutoHeight = true;
            extendedPropertiesTextBox.BackColor = System.Drawing.SystemColors.Window;
            extendedPropertiesTextBox.BorderColor = System.Drawing.SystemColors.WindowFrame;
            extendedPropertiesTextBox.CharacterCasing = CharacterCasing.Normal;
            extendedPropertiesTextBox.Location = new System.Drawing.Point( 131, 201 );
            extendedPropertiesTextBox.MaxLength = 32767;
            extendedPropertiesTextBox.Modified = false;
            extendedPropertiesTextBox.Multiline = false;
            extendedPropertiesTextBox.Name = "extendedPropertiesTextBox";
            extendedPropertiesTextBox.PasswordChar = '\0';
            extendedPropertiesTextBox.ReadOnly = false;
            extendedPropertiesTextBox.ScrollBars = ScrollBars.None;
            extendedPropertiesTextBox.SelectedText = "";
            extendedPropertiesTextBox.SelectionLength = 0;
            extendedPropertiesTextBox.SelectionStart = 0;
            extendedPropertiesTextBox.ShowBorder = true;
            extendedPropertiesTextBox.Size = new System.Drawing.Size( 248, 22 );
            extendedPropertiesTextBox.TabIndex = 7;
            extendedPropertiesTextBox.TextAlign = HorizontalAlignment.Left;
            extendedPropertiesTextBox.UseDefaultTheme = true;
            extendedPropertiesTextBox.UseSystemPasswordChar = false;
            extendedPropertiesTextBox.UseSystemTheme = true;
            extendedPropertiesTextBox.WaterMarkText = "";
            extendedPropertiesTextBox.WordWrap = true;
            // 
            // OdbcDatabaseSelectionForm
            // 
            this.AcceptButton = this.okButton;
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size( 391, 283 );
            this.Controls.Add( extendedPropertiesLabel );
            this.Controls.Add( extendedPropertiesTextBox );
            this.Controls.Add( authenticationGroupBox );
            this.Controls.Add( providerLabel );
            this.Controls.Add( providerComboBox );
            this.Controls.Add( initialCatalogLabel );
            this.Controls.Add( initialCatalogTextBox );
            this.Controls.Add( dataSourceLabel );
            this.Controls.Add( dataSourceTextBox );
            this.Controls.Add( this.cancelButton );
            this.Controls.Add( this.okButton );
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "OdbcDatabaseSelectionForm";
            this.ShowIcon = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Database Selection";
            this.authenticationGroupBox.ResumeLayout( false );
            this.authenticationGroupBox.PerformLayout();
            this.ResumeLayout( false );
            this.PerformLayout();

		}
		#endregion

        #region IDatabaseSelectionForm Members

        /// <summary>
        /// The explicit interface members forward to the Form's own members, so code holding only
        /// the interface can show the dialog and read its result.
        /// </summary>
        DialogResult IDatabaseSelectionForm.DialogResult
        {
            get { return this.DialogResult; }
        }

        Form IDatabaseSelectionForm.Owner
        {
            get { return base.Owner; }
            set { base.Owner = value; }
        }

        /// <summary>
        /// The OK button's DialogResult closes the modal dialog after its Click handler has run.
        /// ConnectionString is therefore already updated when OK is returned.
        /// </summary>
        DialogResult IDatabaseSelectionForm.ShowDialog()
        {
            return this.ShowDialog();
        }

        #endregion
    }
}
