/*
 * Shows the people in shared management data as an editable grid inside an MDI child window, with
 * toolbar commands to add, edit, delete, set a working schedule, export and print. The constructor
 * builds the designer controls, defines the grid columns, adds one row per person and then builds
 * the toolbar. Each row carries its Person object in a final "Person" column, which is how
 * handlers map the selected row back to the underlying Person. Adding and deleting update both the
 * grid and the data object, while in-grid edits write cell values straight back into that row's
 * Person.
 */
using GarreTix.Controls;
using GarreTix.Controls.BetterToolbars.Model;
using GarreTix.Controls.BetterToolbars.Toolbar;
using GarreTix.Controls.FastGrid;
using GarreTix.Localization;
using ElleRen.Controls;
using ElleRen.Core.Projecting.Management;
using ElleRen.Forms;
using ElleRen.Forms.ProjectManagement;
using ElleRen.Printing.Tables;
using ElleRen.ProjectManagement.Data;
using ElleRen.Resources.Properties;
using ElleRen.Svg;
using ElleRen.Controls.TabSwitch;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using GarreTix.Common.Utils;

namespace ElleRen.ProjectManagement
{
    public class PersonForm : MainFormChild, ILocalizable, IThumbnailForm
    {
        private GarreTix.Controls.BetterToolbars.Toolbar.BetterToolbar mainToolbar;

        private Item addPersonButton;
        private Item editPersonButton;
        private Item setWorkingScheduleButton;
        private Item deletePersonButton;
        private Item exportButton;
        private Item printButton;


        /// <summary>
        /// Shared management data: it is read by BindData, passed to the editor dialogs, and
        /// changed through AddPerson and RemovePerson.
        /// </summary>
        private ManagementData data;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ManagementData Data
        {
            get { return data; }
            set { data = value; }
        }

        /// <summary>
        /// Static, so the thumbnail is built once and then reused by every PersonForm instance.
        /// </summary>
        private static Image myIcon;

        private GarreTix.Controls.FastGrid.FastGrid personGrid;

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// The order matters: InitializeComponent creates personGrid, InitializeGrid needs that
        /// grid, and the columns must exist before BindData adds rows.
        /// </summary>
        public PersonForm(MainForm mainForm, ManagementData data)
            : base(mainForm)
        {
            InitializeComponent();

            InitializeGrid();

            this.data = data;
            BindData();

            InitializeToolbar();
        }


        private void InitializeToolbar()
        {
            SpecializedLocalizer localizer = Localizer.Instance.GetLocalizer(this);

            mainToolbar = new GarreTix.Controls.BetterToolbars.Toolbar.BetterToolbar();
            mainToolbar.Renderer = ApplicationDefaults.DefaultBetterToolbarRenderer;
            mainToolbar.Localizer = localizer;
            mainToolbar.AutoHeight = true;

            mainToolbar.Dock = DockStyle.Top;
            mainToolbar.Visible = true;
            this.Controls.Add(mainToolbar);


            addPersonButton = mainToolbar.AddButton("AddPerson", SvgIcon.FromBytes(Resources.Properties.Resources.Add1), new ItemEventHandler(addPersonButton_Click), true);
            editPersonButton = mainToolbar.AddButton("EditPerson", SvgIcon.FromBytes(Resources.Properties.Resources.Edit1), new ItemEventHandler(editPersonButton_Click), true);
            setWorkingScheduleButton = mainToolbar.AddButton("SetWorkingSchedule", SvgIcon.FromBytes(Resources.Properties.Resources.Calendar), new ItemEventHandler(setWorkingScheduleButton_Click), true);
            deletePersonButton = mainToolbar.AddButton("DeletePerson", SvgIcon.FromBytes(Resources.Properties.Resources.Delete1), new ItemEventHandler(deletePersonButton_Click), true);
            // The separator splits the person commands from the export and print commands.
            mainToolbar.AddSeparator();
            exportButton = mainToolbar.AddButton("Export", SvgIcon.FromBytes(Resources.Properties.Resources.Export1), new ItemEventHandler(exportButton_Click), true);
            printButton = mainToolbar.AddButton("Print", SvgIcon.FromBytes(Resources.Properties.Resources.Print1), new ItemEventHandler(printButton_Click), true);
        }

        /// <summary>
        /// The column order set here is positional and must match the order of the values in
        /// ConvertToGridRow's SetValues call. Headers are looked up under LocalizedFormName with
        /// the "Form" section. The Email column's header key is spelled "EMail".
        /// </summary>
        private void InitializeGrid()
        {
            SpecializedLocalizer localizer = Localizer.Instance.GetSpecializedLocalizer(LocalizedFormName, "Form");
            personGrid.AddEditableColumn("FirstName", localizer.Get("FirstName", true), 100);
            personGrid.AddEditableColumn("LastName", localizer.Get("LastName", true), 100);

            // Unlike the other text columns, Role is added without a width, so it is made editable
            // separately.
            GridColumn roleColumn = personGrid.AddColumn("Role", localizer.Get("Role", true));
            roleColumn.IsEditable = true;

            personGrid.AddEditableColumn("Email", localizer.Get("EMail", true), 150);
            personGrid.AddEditableColumn("PhoneNumber", localizer.Get("PhoneNumber", true), 100);

            // Holds the Person object itself, so GetCurrentPerson can read it back by the column
            // name "Person".
            personGrid.AddColumn(new GridColumn(personGrid.Data, "Person", "Person", false));
        }


        /// <summary>
        /// Builds a row whose values follow the column order: four strings, then Role in third
        /// place, then the Person reference in last place.
        /// </summary>
        private GridRow ConvertToGridRow(Person person)
        {
            GridRow row = new GridRow(personGrid.Data);

            row.SetValues(person.FirstName,
                person.LastName,
                person.Role,
                person.Email,
                person.PhoneNumber,
                person);
            return row;
        }

        /// <summary>
        /// Adds rows in the order of the CommonData.Persons collection.
        /// </summary>
        private void BindData()
        {
            foreach (Person person in data.CommonData.Persons)
            {
                personGrid.AddRow(ConvertToGridRow(person), false);
            }
        }


        /// <summary>
        /// Only an OK result changes anything: the new person is added as a grid row and also added
        /// to the data. Cancelling leaves both unchanged.
        /// </summary>
        private void addPersonButton_Click(object sender, EventArgs e)
        {
            using (PersonEditorForm form = new PersonEditorForm(data))
            {
                form.Owner = ParentForm;
                if (form.ShowDialog(this) == DialogResult.OK)
                {
                    personGrid.AddRow(ConvertToGridRow(form.Person), false);
                    data.AddPerson(form.Person);
                }
            }
        }

        /// <summary>
        /// Row index 0 is excluded, in line with the single fixed row set in InitializeComponent.
        /// After OK, the current row is replaced with one rebuilt from form.Person. The data object
        /// is not called here.
        /// </summary>
        private void editPersonButton_Click(object sender, EventArgs e)
        {
            if (personGrid.CurrentRow != null && personGrid.CurrentRowIndex > 0)
            {
                Person editPerson = GetCurrentPerson();
                using (PersonEditorForm form = new PersonEditorForm(data, editPerson))
                {
                    form.Owner = OwningForm;
                    form.ShowDialog(this);

                    if (form.DialogResult == DialogResult.OK)
                    {
                        personGrid.UpdateRow(personGrid.CurrentRowIndex, ConvertToGridRow(form.Person));
                    }
                }
            }
        }

        /// <summary>
        /// Confirms with a message that includes the person's Name. It removes the person from the
        /// data first, then removes the selected grid row.
        /// </summary>
        private void deletePersonButton_Click(object sender, EventArgs e)
        {
            if (personGrid.CurrentRow != null && personGrid.CurrentRowIndex > 0)
            {
                Person person = GetCurrentPerson();

                if (Localizer.Instance.ShowLocalizedMessageBox("DeletePerson", person.Name,
                    MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.Yes)
                {
                    data.RemovePerson(person);
                    personGrid.Data.RemoveRow(personGrid.CurrentRow);
                }
            }
        }

        /// <summary>
        /// Returns null when there is no current row or when the current index is 0. CellEdited and
        /// the schedule handler rely on that null check.
        /// </summary>
        private Person GetCurrentPerson()
        {
            if (personGrid.CurrentRow != null && personGrid.CurrentRowIndex > 0)
            {
                return (Person) personGrid.CurrentRow.GetCell("Person").Value;
            }

            return null;
        }


        /// <summary>
        /// Also serves as the localizer key for the column headers in InitializeGrid.
        /// </summary>
        public override string LocalizedFormName
        {
            get { return "PersonsForm"; }
        }



        #region IThumbnailForm Members

        /// <summary>
        /// Built on the first call only; every later call, from any instance, returns the same
        /// Image.
        /// </summary>
        public Image GetThumbnail()
        {
            if (myIcon == null)
                myIcon = SvgIcon.FromBytes(Resources.Properties.Resources.Persons1).GetLargeIcon(this);
            return myIcon;
        }

        public bool MaintainAspectRatio()
        {
            return true;
        }
        #endregion

        /// <summary>
        /// Treats the current row as the edited one. It casts all five text cells to string and
        /// copies them into the row's Person, then rebuilds the row from that Person so the grid
        /// and the object match.
        /// </summary>
        private void personGrid_CellEdited(object sender, CellEditedEventArgs e)
        {
            Person person = GetCurrentPerson();

            if (person != null)
            {
                person.FirstName = (string)personGrid.Data.GetCell("FirstName", personGrid.CurrentRowIndex).Value;
                person.LastName = (string)personGrid.Data.GetCell("LastName", personGrid.CurrentRowIndex).Value;
                person.Email = (string)personGrid.Data.GetCell("Email", personGrid.CurrentRowIndex).Value;
                person.Role = (string)personGrid.Data.GetCell("Role", personGrid.CurrentRowIndex).Value;
                person.PhoneNumber = (string)personGrid.Data.GetCell("PhoneNumber", personGrid.CurrentRowIndex).Value;

                personGrid.UpdateRow(personGrid.CurrentRowIndex, ConvertToGridRow(person));
            }

        }

        /// <summary>
        /// Reloads the form icon from the same resource key that InitializeComponent uses.
        /// </summary>
        private void PersonForm_Load(object sender, EventArgs e)
        {
            this.Icon = (Icon)new ComponentResourceManager(typeof(PersonForm)).GetObject("$this.Icon");
        }

        /// <summary>
        /// Only under Mono, it calls the main form's MdiChildActivate handler directly, and only
        /// when the MDI parent is a MainForm.
        /// </summary>
        private void PersonForm_Activated(object sender, EventArgs e)
        {
            if (Framework.IsRunningOnMono())
            {
                MainForm mainForm = MdiParent as MainForm;
                if (mainForm != null)
                    mainForm.MainForm_MdiChildActivate(this, new EventArgs());
            }
        }

        /// <summary>
        /// The export itself is left entirely to the grid's own Save.
        /// </summary>
        private void exportButton_Click(object sender, EventArgs e)
        {
            personGrid.Save();
        }

        /// <summary>
        /// Hands the grid to the print dialog, which is shown modally over ParentForm.
        /// </summary>
        private void printButton_Click(object sender, EventArgs e)
        {
            using (TablePrintForm form = new TablePrintForm(personGrid))
            {
                form.ShowDialog(ParentForm);
            }
        }

        /// <summary>
        /// Passes the person's WorkingSchedule object to the dialog. The dialog result is not
        /// checked, and nothing is copied back here.
        /// </summary>
        private void setWorkingScheduleButton_Click(object sender, EventArgs e)
        {
            Person person = GetCurrentPerson();
            if (person != null)
            {
                using (ScheduleSettingsForm form = new ScheduleSettingsForm())
                {
                    form.WorkingSchedule = person.WorkingSchedule;
                    form.ShowDialog(this);
                }
            }
        }

        /// <summary>
        /// Disposes the designer component container, if any, before the base form cleanup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: one fixed row, no user-added or dragged rows, sorting allowed, and the
        /// grid fills the form. The CellEdited handler is attached here.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(PersonForm));
            this.personGrid = new GarreTix.Controls.FastGrid.FastGrid();
            this.SuspendLayout();
            // 
            // personGrid
            // 
            this.personGrid.AllowAddNewRow = false;
            this.personGrid.AllowColumnDrag = false;
            this.personGrid.AllowMultiSelect = false;
            this.personGrid.AllowRowDrag = false;
            this.personGrid.AllowRowResizing = false;
            this.personGrid.AllowSort = true;
            this.personGrid.BackColor = SystemColors.Window;
            this.personGrid.ColumnAutoSize = false;
            this.personGrid.DefaultRowHeight = 25;
            this.personGrid.Dock = DockStyle.Fill;
            this.personGrid.EditStyle = EditStyle.Default;
            this.personGrid.ExtendLastColumn = false;
            this.personGrid.FixedCellEditStyle = EditStyle.None;
            this.personGrid.FixedColumns = 0;
            this.personGrid.FixedRows = 1;
            this.personGrid.Location = new Point(0, 25);
            this.personGrid.Name = "personGrid";
            this.personGrid.OffsetOnlyTreeColumn = false;
            this.personGrid.ShowColumnLines = true;
            this.personGrid.ShowRowLines = true;
            this.personGrid.Size = new Size(642, 492);
            this.personGrid.TabIndex = 4;
            this.personGrid.VerticalTextInColumns = false;
            this.personGrid.CellEdited += new GarreTix.Controls.FastGrid.FastGrid.CellEditedEventHandler(this.personGrid_CellEdited);
            // 
            // PersonForm
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.ClientSize = new Size(642, 517);
            this.Controls.Add(this.personGrid);
            this.Icon = (Icon)resources.GetObject("$this.Icon");
            this.Location = new Point(0, 0);
            this.Name = "PersonForm";
            this.Text = "PersonForm";
            this.Activated += new EventHandler(this.PersonForm_Activated);
            this.Load += new EventHandler(this.PersonForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
