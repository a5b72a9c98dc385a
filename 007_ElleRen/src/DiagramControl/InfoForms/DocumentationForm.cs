using System.Linq;
using System.Windows.Forms;
using GarreTix.Common.Commands;
using ElleRen.Controls.Documentation;
using ElleRen.Core.Projecting;

namespace ElleRen.DiagramControl
{
    /// <summary>
    /// The documentation of an element (or of the field its icon stands for), opened from its
    /// documentation icon: its sections, each in a tab; the sections edited are given to the item
    /// through one undoable command when the form closes.
    /// </summary>
    public class DocumentationForm : InfoIconForm
    {
        private readonly IDocumentable item;
        private readonly MultiDocumentationControl documentationControl = new MultiDocumentationControl { Dock = DockStyle.Fill };

        public DocumentationForm(IDocumentable item, MainForm mainForm)
            : base(mainForm)
        {
            this.item = item;
            Text = item?.Name;
            ClientSize = new System.Drawing.Size(420, 300);
            documentationControl.Project = mainForm?.Project;
            documentationControl.SetDocumentationsFrom(item, null);
            Controls.Add(documentationControl);
        }

        /// <summary>Shows the tab of the named section.</summary>
        public void OpenSection(string sectionName)
        {
            documentationControl.SetDocumentationsFrom(item, sectionName);
            documentationControl.FocusText();
        }

        /// <summary>Selects a part of the shown section's text (a text found there, shown in place).</summary>
        public void SelectText(int start, int length)
        {
            var editor = documentationControl.Controls.OfType<TabControl>().FirstOrDefault()?.SelectedTab?.Controls
                .OfType<ElleRen.Controls.FormattedTextEditor.FormattedTextEditor>().FirstOrDefault();
            if (editor == null)
                return;
            editor.FocusText();
            editor.SelectionStart = start;
            editor.SelectionLength = length;
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            base.OnFormClosed(e);
            Command command = documentationControl.GetCombinedChangeCommand(item);
            if (command != null)
                MainForm.Project.Execute(command);
        }
    }
}
