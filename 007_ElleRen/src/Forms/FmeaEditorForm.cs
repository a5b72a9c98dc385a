/*
 * Hosts one FMEA diagram inside a child of the main form: a navigation bar docked on top and an
 * editor control filling the rest. Assigning Diagram pushes the diagram into the window title, the
 * bar and the editor. It also subscribes to the project's DiagramDeleted event, and the handler
 * closes the form on every such event without inspecting its arguments. That subscription is
 * removed before another diagram is attached and again on Dispose. Navigation clicks are forwarded
 * to the main form, and the bar's collapsed state is kept in the application settings.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ElleRen.Controls.ModelPathBar;
using ElleRen.Controls.TabSwitch;
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.Projecting;
using ElleRen.Core.Diagrams.Other;
using GarreTix.Localization;
using ElleRen.Svg;
using ElleRen.Editors.FMEA;
using GarreTix.Common.Gui.Rendering;

namespace ElleRen.Forms
{
    public class FmeaEditorForm : MainFormChild, ILocalizable, IThumbnailForm
    {
        private System.ComponentModel.IContainer components = null;
        private FmeaDiagram diagram = null;

        /// <summary>
        /// Static, so every instance shares one thumbnail. It is built on the first GetThumbnail
        /// call using whichever form made that call.
        /// </summary>
        static Image myIcon = null;

        public ApplicationCommandProcessor AssociatedProcessor
        {
            get
            {
                // Returns null when no diagram is attached or the diagram has no project.
                return diagram?.Project?.ApplicationProcessor;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Diagram Diagram
        {
            get
            {
                return this.diagram;
            }
            // Values that are not an FmeaDiagram, null included, are ignored, and the current
            // diagram stays attached.
            private set
            {
                if (value is FmeaDiagram)
                {
                    // Runs while the old diagram is still in the field, so its project's handler
                    // is removed before the field is overwritten.
                    DetachDiagramEvents();
                    this.diagram = value as FmeaDiagram;
                    this.Text = this.diagram.Name;
                    this.navigationBar.NavigatedItem = this.diagram;
                    this.fmeaEditorControl.Diagram = this.diagram;

                    // The diagram is non-null here, so the null check matters only for Project.
                    if (this.diagram?.Project != null)
                    {
                        // Removing a new delegate works in DetachDiagramEvents because delegates
                        // compare equal when they share a target and a method.
                        this.diagram.Project.DiagramDeleted += new DiagramEventHandler(Project_DiagramDeleted);
                    }
                }
            }
        }

        public FmeaEditorForm(MainForm mainForm) : base(mainForm)
        {
            InitializeComponent();
            // Runs after InitializeComponent so the theme colors replace the designer defaults.
            SetNavigationBar();
        }

        public FmeaEditorForm(MainForm mainForm, FmeaDiagram diagram)
            : this(mainForm)
        {
            // The chained constructor has already created the child controls that this setter
            // writes to.
            this.Diagram = diagram;
        }

        public Image GetThumbnail()
        {
            if (myIcon == null) myIcon = SvgIcon.FromBytes(Resources.Properties.Resources.Table).GetLargeIcon(this);
            return myIcon;
        }

        public bool MaintainAspectRatio()
        {
            return true;
        }

        private void InitializeComponent()
        {
            this.navigationBar = new ElleRen.Controls.ModelPathBar.ModelPathBar();
            this.fmeaEditorControl = new FMEAEditorControl();
            this.SuspendLayout();
            //
            // navigationBar
            //
            this.navigationBar.ArrowColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.navigationBar.BackColor = System.Drawing.Color.DodgerBlue;
            this.navigationBar.CollapsedContainer = null;
            this.navigationBar.Dock = System.Windows.Forms.DockStyle.Top;
            this.navigationBar.ExpandedContainer = this;
            this.navigationBar.HoverArrowColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.navigationBar.IsCollapsed = false;
            this.navigationBar.Location = new System.Drawing.Point(0, 0);
            this.navigationBar.Name = "navigationBar";
            this.navigationBar.NavigatedItem = null;
            this.navigationBar.Size = new System.Drawing.Size(800, 20);
            this.navigationBar.TabIndex = 13;
            this.navigationBar.TextColor = System.Drawing.Color.White;
            this.navigationBar.Navigate += new ElleRen.Controls.ModelPathBar.ModelPathBar.NavigateEventHandler(this.navigationBar_Navigate);
            this.navigationBar.CollapsedChanged += new System.EventHandler(this.navigationBar_CollapsedChanged);
            //
            // fmeaEditorControl
            //
            this.fmeaEditorControl.CommandExecutionMode = ElleRen.Editors.RequirementsEditor.DefinitionCommandExecutionMode.ImmediateExection;
            this.fmeaEditorControl.Diagram = null;
            this.fmeaEditorControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.fmeaEditorControl.Location = new System.Drawing.Point(0, 20);
            this.fmeaEditorControl.Name = "fmeaEditorControl";
            this.fmeaEditorControl.Size = new System.Drawing.Size(800, 430);
            this.fmeaEditorControl.TabIndex = 14;
            // 
            // FmeaEditorForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.fmeaEditorControl);
            this.Controls.Add(this.navigationBar);
            this.Name = "FmeaEditorForm";
            this.Size = new System.Drawing.Size(800, 450);
            this.ResumeLayout(false);
        }

        private ElleRen.Controls.ModelPathBar.ModelPathBar navigationBar;
        private FMEAEditorControl fmeaEditorControl;

        private void SetNavigationBar()
        {
            navigationBar.BackColor = ApplicationRenderer.BasicStyle.NavigationBarBackgroundColor;
            navigationBar.ForeColor = ApplicationRenderer.BasicStyle.NavigationBarForeColor;
            navigationBar.TextColor = ApplicationRenderer.BasicStyle.NavigationBarForeColor;
            // An alpha of 128 draws the arrows at half opacity over the bar.
            navigationBar.ArrowColor = Color.FromArgb(128, ApplicationRenderer.BasicStyle.NavigationBarForeColor);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // The setting stores the bar's IsCollapsed value directly, and the value is written
            // back unchanged in navigationBar_CollapsedChanged.
            this.navigationBar.IsCollapsed = Properties.Settings.Default.ShowNavigationBar;
        }

        private void navigationBar_Navigate(object sender, NavigationEventArgs e)
        {
            this.MainForm.NavigateToFolderOrDiagram(e.NavigatedItem.Uid, false);
        }

        private void navigationBar_CollapsedChanged(object sender, EventArgs e)
        {
            Properties.Settings.Default.ShowNavigationBar = this.navigationBar.IsCollapsed;
        }

        private void Project_DiagramDeleted(object sender, DiagramEventArgs e)
        {
            this.Close();
        }


        private void DetachDiagramEvents()
        {
            if (this.diagram?.Project != null)
            {
                // Project is checked again because the diagram may have been attached without one,
                // in which case nothing was subscribed.
                this.diagram.Project.DiagramDeleted -= new DiagramEventHandler(Project_DiagramDeleted);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            // Runs on both the disposing and the non-disposing paths, so a disposed form no longer
            // stays referenced from the project's event.
            DetachDiagramEvents();


            base.Dispose(disposing);
        }
    }
}
