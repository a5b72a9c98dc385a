/*
 * Dialog for editing simulator settings and the animation step duration. The caller sets Settings
 * and AnimationStepDuration before showing it, and OnLoad copies them into the numeric controls.
 * Clicking OK replaces Settings with a new object built from the controls and updates
 * AnimationStepDuration; cancelling leaves both properties unchanged.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using ElleRen.Core.Simulation;
using GarreTix.Controls.Base;

namespace ElleRen.Sidebars.Simulation
{
    public partial class SimulationSettingsForm : DialogForm
    {
        public override string LocalizedFormName
        {
            get { return "SimulationSettingsForm"; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public SimulatorSettings Settings { get; set; }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int AnimationStepDuration { get; set; }



        public SimulationSettingsForm()
        {
            InitializeComponent();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            this.BindSettings();
        }

        private void BindSettings()
        {
            // With no Settings, the run and step controls keep their designer values.
            if (this.Settings != null)
            {
                runsNumericUpDown.Value = this.Settings.Runs;
                maxStepsPerRunNumericUpDown.Value = this.Settings.MaximumStepsPerRun;
            }
            animationStepDurationNumericUpDown.Value = this.AnimationStepDuration;
           
        }

        private void OkButton_Click(object sender, EventArgs e)
        {
            // A new instance, so the object passed in is never modified; the caller must read
            // Settings back after OK.
            this.Settings = new SimulatorSettings();
            this.Settings.Runs = (int)runsNumericUpDown.Value;
            this.Settings.MaximumStepsPerRun = (int)maxStepsPerRunNumericUpDown.Value;
            this.AnimationStepDuration = (int)animationStepDurationNumericUpDown.Value;
        }

    }
}
