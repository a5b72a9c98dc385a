/*
 * Shows a General tab with the diagram's name, plus one tab for each property page, with a Device
 * page only for wireframing diagrams. Each page other than General is kept as a saveable control.
 * When the form closes with OK, each page's save command and a rename, if the name changed, are
 * joined into one command and executed on the diagram's project. Closing any other way changes
 * nothing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using GarreTix.Common.Commands;
using GarreTix.Controls.Base;
using ElleRen.Core.Commands.Renaming;
using ElleRen.Core.Diagrams.Wireframing;
using ElleRen.Core.Projecting;
using ElleRen.Dialogs.Diagrams.TabPages;

namespace ElleRen.Dialogs.Diagrams
{
    /// <summary>
    /// The properties of a diagram: its name, its frame and, for wireframing diagrams, the device
    /// page; OK executes the changes of every page as one command of the project.
    /// </summary>
    public class DiagramPropertiesForm : DialogForm
    {
        private readonly Diagram diagram;
        private readonly TabControl tabs = new TabControl { Dock = DockStyle.Fill };
        private readonly TextBox nameTextBox = new TextBox { Dock = DockStyle.Top };
        private readonly Button okButton = new Button { Name = "okButton", Text = "%%Buttons.OK", DialogResult = DialogResult.OK };
        private readonly Button cancelButton = new Button { Name = "cancelButton", Text = "%%Buttons.Cancel", DialogResult = DialogResult.Cancel };
        /// <summary>
        /// Page controls in tab order, asked for their save commands on OK.
        /// </summary>
        private readonly List<ISaveableControl> pages = new List<ISaveableControl>();

        public DiagramPropertiesForm(Diagram diagram)
        {
            this.diagram = diagram;
            var general = new TabPage { Name = "generalTabPage", Text = "General", Padding = new Padding(8) };
            general.Controls.Add(nameTextBox);
            // Added after the text box, so top docking puts the label above it.
            general.Controls.Add(new Label { Name = "nameLabel", Text = "Name:", Dock = DockStyle.Top, AutoSize = true });
            tabs.TabPages.Add(general);
            AddPage("frameTabPage", "Frame", new DiagramFrameControl(diagram));
            if (diagram is WireframingDiagram wireframingDiagram)
                AddPage("deviceTabPage", "Device", new WireframeDiagramControl(wireframingDiagram));
            Controls.Add(tabs);
            AddDialogButtons(okButton, cancelButton);
            ClientSize = new System.Drawing.Size(480, 420);
            nameTextBox.Text = diagram.Name;
            InitializeScalingAndTheme();
            SetMinimumSize(300, 300);
        }

        private void AddPage(string name, string text, Control page)
        {
            var tabPage = new TabPage { Name = name, Text = text };
            page.Dock = DockStyle.Fill;
            tabPage.Controls.Add(page);
            tabs.TabPages.Add(tabPage);
            // Every page control must implement ISaveableControl, or this cast throws.
            pages.Add((ISaveableControl)page);
        }

        public override string LocalizedFormName => "DiagramProperties";

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            if (DialogResult == DialogResult.OK)
            {
                // Pages are asked in tab order, so their commands keep that order in the combined
                // command.
                var commands = pages.Select(p => p.GetSaveCommand()).ToList();
                string name = nameTextBox.Text.Trim();
                // A blank name or the current name adds no rename; a new name goes first, so the
                // rename runs before the page changes.
                if (name.Length > 0 && name != diagram.Name)
                    commands.Insert(0, new RenameCommand(diagram, name));
                var command = CombinedCommand.Create("DiagramProperties", commands.ToArray());
                if (command != null)
                    diagram.Project.Execute(command);
            }
            base.OnFormClosing(e);
        }
    }
}
