using System;
using System.Collections.Generic;
using System.Windows.Forms;
using GarreTix.Controls.Base;
using ElleRen.Core.Generation.SourceCode;
using ElleRen.Core.Generation.TemplateEvaluating;

namespace ElleRen.Dialogs.Generating.SourceCode
{
    /// <summary>
    /// The options of one source-code template. The caller fills TemplateSettings before it is
    /// shown; after OK it holds the edited ones.
    /// </summary>
    public class TemplateSettingsForm : DialogForm
    {
        private readonly TemplateSettingsControl templateSettingsControl = new TemplateSettingsControl { Dock = DockStyle.Fill };
        private readonly Button okButton = new Button { Name = "okButton", Text = "%%Buttons.OK", DialogResult = DialogResult.OK };
        private readonly Button cancelButton = new Button { Name = "cancelButton", Text = "%%Buttons.Cancel", DialogResult = DialogResult.Cancel };

        public TemplateSettingsForm(SourceCodeTemplate template)
        {
            Controls.Add(templateSettingsControl);
            AddDialogButtons(okButton, cancelButton);
            ClientSize = new System.Drawing.Size(420, 360);
            templateSettingsControl.Template = template;
            InitializeScalingAndTheme();
        }

        public List<TemplateSetting> TemplateSettings { get; private set; } = new List<TemplateSetting>();

        public override string LocalizedFormName => "TemplateSettings";

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            templateSettingsControl.SetTemplateSettings(TemplateSettings);
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            if (DialogResult == DialogResult.OK)
                TemplateSettings = templateSettingsControl.GetTemplateSettings();
            base.OnFormClosing(e);
        }
    }
}
