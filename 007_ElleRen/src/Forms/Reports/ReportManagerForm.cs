/*
 * Lists the project's reports and the global reports in one list box, and lets the user add,
 * duplicate, edit, delete, export and import them from a toolbar. Each list item shows its kind
 * through FileName: global reports carry a path and are loaded from disk when a handler needs
 * them, while project reports carry the Report object and change the project's Reports collection.
 * Most handlers that add reports end by calling BindReports, which clears and rebuilds the whole
 * list. The constructor must run InitializeComponent before BindReports, because BindReports fills
 * the list box that InitializeComponent creates.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using GarreTix.Controls.BetterToolbars.Toolbar;
using GarreTix.Controls.BetterToolbars.Model;
using ElleRen.Resources.Properties;
using GarreTix.Controls;
using ElleRen.Core.Projecting.Reports;
using ElleRen.Forms.Reports;
using ElleRen.Core;
using GarreTix.Controls.EnhancedList;
using ElleRen.Svg;


namespace ElleRen.Forms.Reports
{
    public class ReportManagerForm : MainFormChild
    {
        public override string LocalizedFormName
        {
            get { return "ReportManager"; }
        }

        private GarreTix.Controls.BetterToolbars.Toolbar.BetterToolbar mainToolbar;
        private GarreTix.Controls.BetterToolbars.Model.Item addButton;
        private GarreTix.Controls.BetterToolbars.Model.Item addElementReportMenuItem;
        private GarreTix.Controls.BetterToolbars.Model.Item addFieldReportMenuItem;
        private GarreTix.Controls.BetterToolbars.Model.Item duplicateButton;
        private GarreTix.Controls.BetterToolbars.Model.Item editButton;
        private GarreTix.Controls.BetterToolbars.Model.Item deleteButton;
        private GarreTix.Controls.BetterToolbars.Model.Item moreDropDownButton;
        private GarreTix.Controls.BetterToolbars.Model.Item exportReportMenuItem;
        private GarreTix.Controls.BetterToolbars.Model.Item importReportMenuItem;
        private ElleRen.Core.Projecting.Project project;
        private GarreTix.Controls.EnhancedList.EnhancedListBox reportsListBox;

        private System.ComponentModel.IContainer components = null;

        public ReportManagerForm(MainForm mainForm, ElleRen.Core.Projecting.Project project) : base(mainForm)
        {
            InitializeComponent();
            this.project = project;
            // project is assigned first, because BindReports skips project reports while it is
            // null.
            BindReports();
            InitializeToolbar();
        }

        private void InitializeToolbar()
        {
            GarreTix.Localization.SpecializedLocalizer localizer = GarreTix.Localization.Localizer.Instance.GetLocalizer(this);

            mainToolbar = new GarreTix.Controls.BetterToolbars.Toolbar.BetterToolbar();
            mainToolbar.Renderer = ApplicationDefaults.DefaultBetterToolbarRenderer;
            mainToolbar.Localizer = localizer;
            mainToolbar.AutoHeight = true;
            mainToolbar.Dock = DockStyle.Top;
            mainToolbar.Visible = true;
            this.Controls.Add(mainToolbar);


            // Add is a drop-down whose two entries create element or field reports; Duplicate,
            // Edit and Delete act on the selected list item.
            addButton = mainToolbar.AddDropDownButton("Add", SvgIcon.FromBytes(Resources.Properties.Resources.Add1), true);
            addElementReportMenuItem = addButton.AddItem("AddElementReport", new ItemEventHandler(addElementReportMenuItem_Click));
            addFieldReportMenuItem = addButton.AddItem("AddFieldReport", new ItemEventHandler(addFieldReportMenuItem_Click));

            duplicateButton = mainToolbar.AddButton("Duplicate", SvgIcon.FromBytes(Resources.Properties.Resources.Duplicate), new ItemEventHandler(duplicateReportButton_Click), true);
            editButton = mainToolbar.AddButton("Edit", SvgIcon.FromBytes(Resources.Properties.Resources.Edit1), new ItemEventHandler(editButton_Click), true);
            deleteButton = mainToolbar.AddButton("Delete", SvgIcon.FromBytes(Resources.Properties.Resources.Delete1), new ItemEventHandler(deleteReportButton_Click), true);
            mainToolbar.AddSeparator();

            // More holds the export and import commands, which work through local files chosen in
            // FileDialogs.
            moreDropDownButton = mainToolbar.AddDropDownButton("More", true);
            exportReportMenuItem = moreDropDownButton.AddItem("ExportReport", new ItemEventHandler(exportReportMenuItem_Click));
            importReportMenuItem = moreDropDownButton.AddItem("ImportReport", new ItemEventHandler(importReportMenuItem_Click));
        }

        /// <summary>
        /// Rebuilds the list with project reports first, then global reports. Project items keep
        /// the Report object and no FileName, and global items keep only a path and a name; the
        /// handlers use this to tell the two kinds apart.
        /// </summary>
        private void BindReports()
        {
            // Clearing first keeps repeated calls from listing any report twice.
            reportsListBox.Clear();

            // With no project, only global reports are listed.
            if (project != null)
            {
                foreach (Report p in this.project.Reports)
                {
                    ReportListBoxItem item = new ReportListBoxItem(p);
                    // The suffix changes only the shown label, and Report.Name keeps its value.
                    // The same suffixed label is what the delete confirmation shows.
                    item.Name = p.Name + " (Project Report)";
                    reportsListBox.AddItem(item, false);
                }
            }
            // Read again, so reports saved or deleted here since are listed as they are now.
            GlobalReports.Default.Reload();
            List<ReportLink> globalReports = GlobalReports.Default.Reports;
            foreach (ReportLink globalReport in globalReports)
            {
                // The item is built from the link's name and path alone; the report file is opened
                // only when a handler needs it.
                ReportListBoxItem item = new ReportListBoxItem(globalReport.FileName, globalReport.Name);
                item.Name = globalReport.Name + " (Global Report)";
                reportsListBox.AddItem(item, false);
            }
        }

        /// <summary>
        /// A global report is detached from its file, renamed with a "_Copy" suffix and saved as a
        /// new global report, while a project report is copied into the project.
        /// </summary>
        private void duplicateReportButton_Click(object sender, EventArgs e)
        {
            ReportListBoxItem item = (ReportListBoxItem)reportsListBox.SelectedListItem;
            if (item != null)
            {
                Report report;
                // A FileName marks a global report; otherwise the item holds a project report.
                if (item.FileName != null)
                {
                    report = Report.Load(item.FileName);
                    report.FileName = null;
                    // A report named "Costs" is saved as "Costs_Copy", and duplicating that copy
                    // gives "Costs_Copy_Copy".
                    report.Name = report.Name + "_Copy";
                    GlobalReports.Save(report, report.Name);
                }
                else
                {
                    report = new Report(item.Report);
                    project.Reports.Add(report);
                }
                // Rebuilds the list so the new copy appears.
                BindReports();
            }
        }

        private void deleteReportButton_Click(object sender, EventArgs e)
        {
            ReportListBoxItem reportItem = reportsListBox.SelectedListItem as ReportListBoxItem;
            if (reportItem != null)
            {
                // Only a Yes answer deletes anything; the message is given the item's shown name,
                // suffix included.
                if (GarreTix.Localization.Localizer.Instance.ShowLocalizedMessageBox("ReportDeleteConfirmation", reportItem.Name, MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.Yes)
                {
                    if (reportItem.FileName != null)
                    {
                        // A global report's file is deleted through the application profile, and
                        // only the selected item is removed, without a rebuild of the list.
                        ApplicationProfile.Default.DeleteFile(reportItem.FileName);
                        reportsListBox.RemoveSelected();
                    }
                    else
                    {
                        // A project report is removed from the project's collection; no file is
                        // touched.
                        project.Reports.Remove(reportItem.Report);
                        reportsListBox.RemoveSelected();
                    }
                }
            }
        }

        private void editButton_Click(object sender, EventArgs e)
        {
            ReportListBoxItem reportItem = reportsListBox.SelectedListItem as ReportListBoxItem;
            if (reportItem != null)
            {
                Report report = null;
                // A global report is loaded from disk again on each edit, so the command gets a
                // new Report object. A project report is passed as the object the project holds,
                // not as a copy.
                if (reportItem.FileName != null)
                {
                    report = Report.Load(reportItem.FileName);
                }
                else
                {
                    report = reportItem.Report;
                }
                this.MainForm.ApplicationProcessor.Execute(ElleRen.Actions.DialogCommandCatalog.ShowReport, new Core.CommandProcessing.CommandArgument(report));
            }
        }

        private void exportReportMenuItem_Click(object sender, EventArgs e)
        {
            ReportListBoxItem reportItem = reportsListBox.SelectedListItem as ReportListBoxItem;
            if (reportItem != null)
            {
                Report report = null;
                if (reportItem.FileName != null)
                {
                    // Chooses the report the same way as editing does: a global report is loaded
                    // from its file, and a project report is used as held.
                    report = Report.Load(reportItem.FileName);
                }
                else
                {
                    report = reportItem.Report;
                }
                // The result is not checked; cancelling the dialog simply writes nothing.
                FileDialogs.SaveLocalFile(report);
            }
        }

        private void importReportMenuItem_Click(object sender, EventArgs e)
        {
            Report report = FileDialogs.OpenLocalFile();
            if (report != null)
            {
                // Finds a free path in the reports folder. If "Costs" already exists, it tries
                // "Costs_1", then "Costs_2", and so on, so an imported report does not replace an
                // existing file.
                GarreTixPath reportFileName = ApplicationProfile.Default.GetFilePathFromReports(report.Name, true);
                int index = 1;
                while (ApplicationProfile.Default.FileExists(reportFileName))
                {
                    reportFileName = ApplicationProfile.Default.GetFilePathFromReports(report.Name + "_" + index.ToString(), true);
                    index++;
                }
                report.Save(reportFileName);
                // Rebuilds the list so the imported report appears among the global reports.
                BindReports();
            }
        }

        private void addElementReportMenuItem_Click(object sender, EventArgs e)
        {
            using (ElleRen.Dialogs.CommonFileSaveDialog.SimpleSaveDialog dialog = new ElleRen.Dialogs.CommonFileSaveDialog.SimpleSaveDialog(ApplicationProfileFileKind.Report))
            {
                // Setting Owner ties the dialog to the window that hosts this form.
                dialog.Owner = this.ParentForm;
                dialog.DefaultFileExtension = "simr";
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    // The chosen name goes to the Report constructor, and the report is then saved
                    // as a global report under report.Name.
                    Report report = new Report(dialog.FileName);
                    // This query string is the only difference from the field-report handler
                    // below, which uses "Project.AllFields".
                    report.Query = "Project.AllModelElements";
                    GlobalReports.Save(report, report.Name);
                    BindReports();
                }
            }
        }

        private void addFieldReportMenuItem_Click(object sender, EventArgs e)
        {
            using (ElleRen.Dialogs.CommonFileSaveDialog.SimpleSaveDialog dialog = new ElleRen.Dialogs.CommonFileSaveDialog.SimpleSaveDialog(ApplicationProfileFileKind.Report))
            {
                dialog.DefaultFileExtension = "simr";
                dialog.Owner = this.ParentForm;
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    // Creates a report the same way as the element-report handler, but with the
                    // "Project.AllFields" query; here the order of setting DefaultFileExtension
                    // and Owner has no effect.
                    Report report = new Report(dialog.FileName);
                    report.Query = "Project.AllFields";
                    GlobalReports.Save(report, report.Name);
                    BindReports();
                }
            }
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Disposes the designer components only when disposing is true, then hands the rest to the
        /// base class.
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
        /// Creates the list box that BindReports fills; it fills the form, allows one selection at
        /// a time and does not let items be moved.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ReportManagerForm));
            this.reportsListBox = new GarreTix.Controls.EnhancedList.EnhancedListBox();
            this.SuspendLayout();
            // 
            // reportsListBox
            // 
            this.reportsListBox.AllowDrop = true;
            this.reportsListBox.AllowItemMoving = false;
            this.reportsListBox.BackColor = System.Drawing.Color.White;
            this.reportsListBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.reportsListBox.CheckOnClick = false;
            this.reportsListBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.reportsListBox.BasicGroupHeaderHeight = 18;
            this.reportsListBox.BasicItemHeight = 40;
            this.reportsListBox.ListBoxType = null;
            this.reportsListBox.Location = new System.Drawing.Point(0, 25);
            this.reportsListBox.Name = "reportsListBox";
            this.reportsListBox.ScrollY = 0;
            this.reportsListBox.SelectedIndex = -1;
            this.reportsListBox.SelectionMode = GarreTix.Controls.EnhancedList.SelectionMode.One;
            this.reportsListBox.ShowCheckBoxes = false;
            this.reportsListBox.Size = new System.Drawing.Size(596, 522);
            this.reportsListBox.TabIndex = 7;
            // 
            // ReportManagerForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.reportsListBox);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "ReportManagerForm";
            this.Size = new System.Drawing.Size(596, 547);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
