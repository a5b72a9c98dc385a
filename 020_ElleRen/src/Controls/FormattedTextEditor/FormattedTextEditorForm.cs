using System.Windows.Forms;
using GarreTix.Controls.Base;
using GarreTix.Common.TextRendering;
using ElleRen.Core.Projecting;

namespace ElleRen.Controls.FormattedTextEditor {
	/// <summary>
	/// Provides a form for editing a formatted string as a whole
	/// </summary>
	public partial class FormattedTextEditorForm : DialogForm {
		/// <summary>
		/// Gets or sets the formatted text
		/// </summary>
		public GarreTix.Common.TextRendering.FormattedText FormattedText {
			// The text lives only in the embedded editor; the form keeps no copy of it.
			get { return formattedTextEditor.FormattedText; } 
			set { formattedTextEditor.FormattedText = value; }
		}	

		/// <summary>
		/// Initializes a new instance of the <see cref="FormattedTextEditorForm"/> class.
		/// </summary>
		/// <param name="formattedText">The formatted text.</param>
		/// <param name="project">The project.</param>
		/// <param name="activeElement">The active element.</param>
		public FormattedTextEditorForm(GarreTix.Common.TextRendering.FormattedText formattedText, Project project, IDocumentable activeElement) {
			// InitializeComponent creates the editor and sets its Project and ActiveElement to
			// null, so the values passed in must be assigned after it.
			InitializeComponent();
			FormattedText = formattedText;
			this.formattedTextEditor.Project = project;
			this.formattedTextEditor.ActiveElement = activeElement;
		}
	}
}
