/*
 * Asks one question at a time in a bar. ShowChoices stores a ChoiceEventArgs as the current
 * choice, shows the question, one button per option and the remember box, and makes the bar
 * visible. A button click takes the current choice, writes the chosen option and the remember flag
 * into its Result, hides the bar and raises OptionChosen. The NextChoices list is handed to each
 * choice as it is shown, so a handler can see what is queued after it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using ElleRen.Core.Diagramming.Tools;

namespace ElleRen.Controls.MessageBoxPanel
{
    /// <summary>
    /// A bar under the diagram that asks a question with a button for each option and, where
    /// allowed, a box to remember the answer. A click hides the bar and raises OptionChosen with
    /// the answer in the choice's Result; the choices still queued travel in NextChoices.
    /// </summary>
    public class MessageBoxPanel : UserControl
    {
        private readonly Label questionLabel = new Label { Name = "questionLabel", Dock = DockStyle.Fill, TextAlign = System.Drawing.ContentAlignment.MiddleLeft, AutoEllipsis = true };
        private readonly FlowLayoutPanel buttonsPanel = new FlowLayoutPanel { Name = "buttonsPanel", Dock = DockStyle.Right, AutoSize = true, WrapContents = false };
        private readonly CheckBox rememberCheckBox = new CheckBox { Name = "rememberCheckBox", Text = "Remember", AutoSize = true, Dock = DockStyle.Right };
        /// <summary>
        /// This is null between a click and the next ShowChoices, which is how a further click on
        /// an old button is ignored.
        /// </summary>
        private ChoiceEventArgs currentChoice;

        public event EventHandler<ChoiceEventArgs> OptionChosen;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public List<ChoiceEventArgs> NextChoices { get; set; } = new List<ChoiceEventArgs>();

        public MessageBoxPanel()
        {
            Padding = new Padding(6, 4, 6, 4);
            Controls.Add(questionLabel);
            Controls.Add(rememberCheckBox);
            // Given this add order, docking puts the buttons at the far right, the remember box to
            // their left, and the question in the remaining space.
            Controls.Add(buttonsPanel);
        }

        public void ShowChoices(string choiceName, string question, object parameter, bool allowRemember, params ChoiceOption[] options)
        {
            // A null NextChoices is replaced by an empty list, so handlers can read the queue
            // without a null check.
            currentChoice = new ChoiceEventArgs(choiceName, question, parameter, options) { AllowRemember = allowRemember, NextChoices = NextChoices ?? new List<ChoiceEventArgs>() };
            questionLabel.Text = question;
            rememberCheckBox.Visible = allowRemember;
            rememberCheckBox.Checked = false;
            buttonsPanel.Controls.Clear();
            foreach (ChoiceOption option in options)
            {
                var button = new Button { Text = option.Name, AutoSize = true, Tag = option };
                button.Click += OptionButton_Click;
                buttonsPanel.Controls.Add(button);
                // The default option's button takes the focus, so the keyboard can choose it.
                if (option.IsDefault)
                    button.Select();
            }
            Visible = true;
        }

        private void OptionButton_Click(object sender, EventArgs e)
        {
            ChoiceEventArgs choice = currentChoice;
            if (choice == null)
                return;
            currentChoice = null;
            // RememberChoice is true only when remembering was allowed and the box is ticked.
            choice.Result = new ChoiceResult((ChoiceOption)((Control)sender).Tag) { RememberChoice = choice.AllowRemember && rememberCheckBox.Checked };
            // The bar hides before the event is raised, so a handler that shows the next choice
            // makes it visible again.
            Visible = false;
            OptionChosen?.Invoke(this, choice);
        }
    }
}
