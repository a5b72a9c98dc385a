/*
 * Shows the library's design patterns, ordered by catalog name and then pattern name, in a list
 * box whose items are the DesignPattern objects themselves, with their display text built by a
 * Format handler. Selection changes update both the description box and whether OK is enabled.
 * Clicking OK passes the selected pattern's file name to the context's command processor.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using GarreTix.Controls.Base;
using ElleRen.Actions;
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.Projecting;
using ElleRen.Patterns.DesignPatterns;

namespace ElleRen.Dialogs.DesignPatterns
{
    /// <summary>
    /// The design patterns of the library, by catalog and name, with the description of the one
    /// selected; OK applies the chosen pattern to the diagram through the program's
    /// ApplyDesignPattern command (which asks for the names of its role instances).
    /// </summary>
    public class DesignPatternsForm : DialogForm
    {
        private readonly Diagram diagram;
        private readonly CommandContext context;
        /// <summary>
        /// FormattingEnabled must stay true, or the Format handler set up in the constructor is
        /// never raised. IntegralHeight false lets the docked list take any height instead of
        /// snapping to whole rows.
        /// </summary>
        private readonly ListBox patternsListBox = new ListBox { Dock = DockStyle.Fill, IntegralHeight = false, FormattingEnabled = true };
        private readonly TextBox descriptionTextBox = new TextBox { Dock = DockStyle.Bottom, Multiline = true, ReadOnly = true, Height = 80 };
        private readonly Button okButton = new Button { Name = "okButton", Text = "%%Buttons.OK", DialogResult = DialogResult.OK, Enabled = false };
        private readonly Button cancelButton = new Button { Name = "cancelButton", Text = "%%Buttons.Cancel", DialogResult = DialogResult.Cancel };

        public DesignPatternsForm(Diagram diagram, CommandContext context)
        {
            this.diagram = diagram;
            this.context = context;
            patternsListBox.Format += (s, e) =>
            {
                var pattern = (DesignPattern)e.ListItem;
                // A null or empty catalog shows the bare name; catalog "GoF" with name "Observer"
                // shows as "GoF: Observer".
                e.Value = string.IsNullOrEmpty(pattern.CatalogName) ? pattern.Name : pattern.CatalogName + ": " + pattern.Name;
            };
            foreach (var pattern in DesignPatternLibrary.Instance.Patterns.OrderBy(x => x.CatalogName).ThenBy(x => x.Name))
                patternsListBox.Items.Add(pattern);
            patternsListBox.SelectedIndexChanged += (s, e) =>
            {
                // The diagram is read only here: with a null diagram, OK stays disabled whatever
                // is selected.
                okButton.Enabled = diagram != null && patternsListBox.SelectedItem != null;
                descriptionTextBox.Text = (patternsListBox.SelectedItem as DesignPattern)?.Description;
            };
            okButton.Click += OkButton_Click;
            // The Fill list box is added before the Bottom text box because docking lays out the
            // later-added control first, so the text box gets its 80 pixels and the list takes the
            // rest.
            Controls.Add(patternsListBox);
            Controls.Add(descriptionTextBox);
            AddDialogButtons(okButton, cancelButton);
            ClientSize = new System.Drawing.Size(380, 400);
            Text = "##DesignPatterns";
            InitializeScalingAndTheme();
        }

        public override string LocalizedFormName => "DesignPatterns";

        private void OkButton_Click(object sender, EventArgs e)
        {
            if (patternsListBox.SelectedItem is DesignPattern pattern)
                context.Processor.Execute(DialogCommandCatalog.ApplyDesignPattern, new CommandArgument(pattern.FileName));
        }
    }
}
