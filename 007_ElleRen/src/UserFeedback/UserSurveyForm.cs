/*
 * Wraps the offered survey in one question of its own, whose text is the survey's name, and gives
 * that question and its answer record to a free-text panel. The OK button's click calls the
 * panel's Save, so a caller reading FilledQuestions after the dialog returns OK gets what the
 * panel saved.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using GarreTix.Controls.Base;

namespace ElleRen.UserFeedback
{
    /// <summary>
    /// Shows an offered survey: its name and a free-text answer to it. OK ends it as filled; the
    /// answers stay in FilledQuestions.
    /// </summary>
    public class UserSurveyForm : DialogForm
    {
        private readonly FreeTextFeedbackPanel feedbackPanel;

        public Survey Survey { get; }

        public List<FilledSurveyQuestion> FilledQuestions { get; } = new List<FilledSurveyQuestion>();

        public override string LocalizedFormName
        {
            get { return "UserSurveyForm"; }
        }

        public UserSurveyForm(Survey survey)
        {
            Survey = survey;
            // The survey may be null: the question's text then stays null and the window title is
            // empty.
            var question = new SurveyQuestion { Text = survey?.Name };
            var filled = new FilledSurveyQuestion(question);
            FilledQuestions.Add(filled);
            feedbackPanel = new FreeTextFeedbackPanel(question, filled) { Name = "feedbackPanel", Dock = DockStyle.Fill };
            Controls.Add(feedbackPanel);
            var okButton = new Button { Name = "okButton", Text = "%%Buttons.OK", DialogResult = DialogResult.OK };
            var cancelButton = new Button { Name = "cancelButton", Text = "%%Buttons.Cancel", DialogResult = DialogResult.Cancel };
            AddDialogButtons(okButton, cancelButton);
            // Only OK calls Save; Cancel closes the dialog without it.
            okButton.Click += (s, e) => feedbackPanel.Save();
            Text = survey?.Name ?? "";
            ClientSize = new Size(420, 260);
            StartPosition = FormStartPosition.CenterScreen;
            ShowIcon = false;
            Name = "UserSurveyForm";
            InitializeScalingAndTheme();
        }
    }
}
