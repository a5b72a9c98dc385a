/*
 * Hosts one data source in a main-form child window: the top panel shows its editable name and its
 * localized type, and the lower panel holds an import control picked by the source's runtime type.
 * Edits go back to the project as commands. The hosted control raises DataSourceChanged, and the
 * form asks it for an update command and executes that on Project; leaving the name box executes a
 * rename. Built from a Type, the form creates a fresh instance and shows a toolbar whose
 * AddToProject button applies pending edits and then adds the source. Built from an existing
 * source, the toolbar stays hidden. The change button swaps in a new instance of a type picked in
 * DataSourceTypeForm.
 */
using GarreTix.Common.Commands;
using GarreTix.Controls;
using GarreTix.Controls.BetterToolbars;
using GarreTix.Controls.BetterToolbars.Model;
using GarreTix.Controls.BetterToolbars.Toolbar;
using GarreTix.Localization;
using ElleRen.Core.Commands.DataSources;
using ElleRen.Core.Commands.Renaming;
using ElleRen.Core.Projecting.DynamicData;
using ElleRen.Forms;
using ElleRen.Svg;
using ElleRen.Resources.Properties;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace ElleRen.Dialogs.DataSources
{
    using Resources = ElleRen.Resources.Properties.Resources;

    public partial class DataPreviewForm : MainFormChild
    {
        /// <summary>
        /// Created in code, not by the designer. It is visible only while a newly created source
        /// has not yet been added to the project.
        /// </summary>
        private BetterToolbar mainToolbar;
        private Item addToProjectButton;
        private IDataSourceControl dataSourceControl;
        private SpecializedLocalizer localizer;
        /// <summary>
        /// Read by every SetXxxImportControl method and replaced when the user picks another type
        /// in SetButton_Click.
        /// </summary>
        private DataSource dataSource;
        private ElleRen.Core.Projecting.Project project;
        public override string LocalizedFormName => "DataPreviewForm";

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public DataSource DataSource
        {
            get { return this.dataSource; }
            set { this.dataSource = value; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ElleRen.Core.Projecting.Project Project
        {
            get { return this.project; }
            set { this.project = value; }
        }

        /// <summary>
        /// InitializeComponent must run before InitializeToolbar. The toolbar is added after the
        /// designer's panels, so WinForms docks it first and it sits above the name/type panel.
        /// </summary>
        public DataPreviewForm(MainForm mainForm, DataSource dataSource)
            : base(mainForm)
        {
            InitializeComponent();

            InitializeToolbar();

            this.project = mainForm.Project;
            this.dataSource = dataSource;
            // Hidden for an existing source; the Type-based constructor chains here and then turns
            // it back on.
            this.mainToolbar.Visible = false;
        }

        /// <summary>
        /// CreateDataSource runs before the chained constructor, so the new instance already exists
        /// when the fields are set.
        /// </summary>
        public DataPreviewForm(MainForm mainForm, Type dataSourceType)
            : this(mainForm, CreateDataSource(dataSourceType, mainForm.Project))
        {
            this.mainToolbar.Visible = true;
        }

        private void InitializeToolbar()
        {
            SpecializedLocalizer localizer = Localizer.Instance.GetLocalizer(this);

            this.mainToolbar = new BetterToolbar();
            this.mainToolbar.Renderer = ApplicationDefaults.DefaultBetterToolbarRenderer;
            this.mainToolbar.Localizer = localizer;
            this.mainToolbar.AutoHeight = true;

            this.mainToolbar.Dock = DockStyle.Top;
            this.mainToolbar.Visible = true;

            this.Controls.Add(this.mainToolbar);

            // Clicking runs AddToProjectButton_Click; the returned Item is kept in
            // addToProjectButton.
            this.addToProjectButton = this.mainToolbar.AddButton("AddToProject", SvgIcon.FromBytes(Resources.Save1), this.AddToProjectButton_Click, true);
        }

        /// <summary>
        /// The import control is built at load time, not in the constructor. A value assigned to
        /// DataSource or Project between construction and showing is therefore the one that gets
        /// displayed.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            this.SetDataSourceControl();
        }

        public override SpecializedLocalizer ApplyLocalization()
        {
            // Keeps the localizer that the base class returns.
            this.localizer = base.ApplyLocalization();

            return this.localizer;
        }

        /// <summary>
        /// Disposes the previous import control, fills the name and type boxes, then dispatches on
        /// the runtime type. The type name is localized with the same "DataSources"/"Types"
        /// localizer that DataSourceTypeForm uses for its list. The checks run in order, so a
        /// subclass of an earlier type takes the first match. A type not listed leaves the panel
        /// empty.
        /// </summary>
        private void SetDataSourceControl()
        {
            this.ClearSpecificPanel();
            this.nameTextBox.Text = this.dataSource.Name;
            SpecializedLocalizer localizer = Localizer.Instance.GetSpecializedLocalizer("DataSources", "Types");
            this.dataSourceTypeTextBox.Text = localizer.Get(dataSource.TypeName, true);

            if (this.dataSource is CsvFileDataSource)
                SetCsvImportControl();
            else if(this.dataSource is FixedColumnLengthFileDataSource)
                SetFixedLengthColumnImportControl();
            else if(this.dataSource is RegexFileDataSource)
                SetRegexImportControl();
            else if(this.dataSource is DatabaseDataSource)
                SetDatabaseImportControl();
            else if(this.dataSource is JsonFileDataSource)
                SetJsonImportControl();
            else if(this.dataSource is XmlFileDataSource)
                SetXmlImportControl();
        }

        /// <summary>
        /// Needs a public constructor taking a Project; otherwise Activator throws. The `as` cast
        /// gives null when the created object is not a DataSource.
        /// </summary>
        private static DataSource CreateDataSource(Type dataSourceType, ElleRen.Core.Projecting.Project project)
        {
            DataSource result = Activator.CreateInstance(dataSourceType, project) as DataSource;

            return result;
        }

        /// <summary>
        /// The control must implement IDataSourceControl; otherwise the cast yields null and the
        /// event subscription throws. It is subscribed before being docked to fill the panel.
        /// </summary>
        private void SetSpecificControl(Control control)
        {
            this.dataSourceControl = control as IDataSourceControl;
            this.dataSourceControl.DataSourceChanged += this.DataSourceControl_DataSourceChanged;
            control.Dock = DockStyle.Fill;
            this.specificPanel.Controls.Add(control);
        }

        /// <summary>
        /// The control builds the command against the current DataSource, so each change is applied
        /// through Project.Execute. A sender that is not an IDataSourceControl is ignored.
        /// </summary>
        private void DataSourceControl_DataSourceChanged(object sender, EventArgs e)
        {
            var control = sender as IDataSourceControl;

            if (control != null)
            {
                Command command = control.GetUpdateDataSourceCommand(this.DataSource);
                this.Project.Execute(command);
            }
        }

        private void SetJsonImportControl()
        {
            var dataSource = this.DataSource as JsonFileDataSource;

            if (dataSource != null)
            {
                var control = new JsonImportControl();
                control.SetDataSource(dataSource);
                this.SetSpecificControl(control);
            }
        }

        private void SetXmlImportControl()
        {
            var dataSource = this.DataSource as XmlFileDataSource;

            if (dataSource != null)
            {
                var control = new XmlImportControl();
                control.SetDataSource(dataSource);
                this.SetSpecificControl(control);
            }
        }

        private void SetDatabaseImportControl()
        {
            var dataSource = this.DataSource as DatabaseDataSource;

            if (dataSource != null)
            {
                var control = new DatabaseImportControl();
                control.SetDataSource(dataSource);
                this.SetSpecificControl(control);
                // The connection string is copied onto the control after it has been bound and
                // placed in the panel.
                control.ConnectionString = dataSource.ConnectionString;
            }
        }

        private void SetRegexImportControl()
        {
            var dataSource = this.DataSource as RegexFileDataSource;

            if (dataSource != null)
            {
                var control = new RegexImportControl();
                control.SetDataSource(dataSource);
                this.SetSpecificControl(control);
            }
        }

        private void SetFixedLengthColumnImportControl()
        {
            var dataSource = this.DataSource as FixedColumnLengthFileDataSource;

            if (dataSource != null)
            {
                var control = new FixedLengthColumnImportControl();
                control.SetDataSource(dataSource);
                this.SetSpecificControl(control);
            }
        }

        private void SetCsvImportControl()
        {
            var dataSource = this.DataSource as CsvFileDataSource;

            if(dataSource != null)
            {
                var control = new CsvImportControl();
                // The CSV control is bound with BindDataSource, unlike the others, which use
                // SetDataSource.
                control.BindDataSource(dataSource);
                this.SetSpecificControl(control);
            }
        }

        private void SetButton_Click(object sender, EventArgs e)
        {
            // The current type is passed so the dialog preselects it. Owner is the parent form
            // because this window is a main-form child.
            using (DataSourceTypeForm form = new DataSourceTypeForm(this.MainForm.ApplicationProcessor, this.dataSource?.GetType()))
            {
                form.Owner = this.ParentForm;
                
                if(form.ShowDialog() == DialogResult.OK)
                {
                    Type dataSourceType = form.GetSelectedDataSource();
                    // A fresh instance replaces the old one, so settings from the previous control
                    // are not carried over, and the name box then shows the new instance's name.
                    // Cancel leaves everything unchanged.
                    this.DataSource = CreateDataSource(dataSourceType, this.project);
                    this.SetDataSourceControl();
                }
            }
        }

        private void ClearSpecificPanel()
        {
            // Each control is disposed before the collection is cleared, so its window handle and
            // resources are released rather than just detached.
            foreach (Control control in this.specificPanel.Controls)
            {
                control.Dispose();
            }

            this.specificPanel.Controls.Clear();
        }

        private void AddToProjectButton_Click(object sender, EventArgs e)
        {
            // Pending control settings and the typed name are applied first, so the source enters
            // the project with them.
            this.UpdateDataSource();
            AddDataSourceCommand command = new AddDataSourceCommand(this.Project, this.dataSource);
            this.Project.Execute(command);

            // Hidden afterwards so the same source cannot be added a second time.
            this.mainToolbar.Visible = false;
        }

        private void UpdateDataSource()
        {
            // The update and the rename are bundled into one combined command executed once. This
            // relies on dataSourceControl having been set in OnLoad.
            DataSourceCombinedCommand combinedCommand = new DataSourceCombinedCommand("UpdateDataSource",
                                                                                      this.dataSourceControl.GetUpdateDataSourceCommand(this.dataSource),
                                                                                      new RenameCommand(this.dataSource, null, this.nameTextBox.Text));
            this.Project.Execute(combinedCommand);
        }

        private void NameTextBox_TextChanged(object sender, EventArgs e)
        {
        }

        private void NameTextBox_Leave(object sender, EventArgs e)
        {
            // Renames to whatever the box holds each time focus leaves it, even if the text did
            // not change.
            DataSourceCombinedCommand combinedCommand = new DataSourceCombinedCommand("UpdateDataSource",
                                                                                      new RenameCommand(this.dataSource, null, this.nameTextBox.Text));
            this.Project.Execute(combinedCommand);
        }
    }
}
