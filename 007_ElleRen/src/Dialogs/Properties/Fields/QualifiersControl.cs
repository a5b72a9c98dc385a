using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ElleRen.Core.DiagramItems.Uml;
using ElleRen.Core.Projecting;

namespace ElleRen.Dialogs.Properties.Fields
{
    /// <summary>
    /// Edits a list of qualifiers as text, one a line: "name" or "name : type".
    /// </summary>
    public class QualifiersControl : UserControl
    {
        private readonly TextBox qualifiersTextBox = new TextBox { Name = "qualifiersTextBox", Dock = DockStyle.Fill, Multiline = true, ScrollBars = ScrollBars.Vertical, AcceptsReturn = true };
        private Project project;

        public QualifiersControl()
        {
            qualifiersTextBox.TextChanged += (sender, e) => WasChanged = true;
            Controls.Add(qualifiersTextBox);
        }

        /// <summary>Whether the qualifiers were edited since SetQualifiers.</summary>
        public bool WasChanged { get; set; }

        public void SetQualifiers(Project project, List<Qualifier> qualifiers)
        {
            this.project = project;
            qualifiersTextBox.Lines = (qualifiers ?? new List<Qualifier>()).Select(x => x.ToString()).ToArray();
            WasChanged = false;
        }

        /// <summary>
        /// The qualifiers as entered now; types are looked up in the project's types.
        /// </summary>
        public List<Qualifier> GetQualifiers()
        {
            return Qualifier.ParseLines(project, qualifiersTextBox.Text);
        }
    }
}
