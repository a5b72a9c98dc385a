using System;
using GarreTix.Common.TextRendering;
using ElleRen.Core.Generation.Documentation;
using ElleRen.Core.Generation.DocumentationScripting;
using ElleRen.Core.Projecting;
using ElleRen.ProjectDocumenting;
using DockStyle = System.Windows.Forms.DockStyle;

namespace ElleRen.Forms.ProjectDocumenting
{
	/// <summary>
	/// Window that edits one documentation template of the project: a formatted document template
	/// in the document editor, or a template script in the script editor. Opened without a
	/// template, it makes a new document template in the project. Edits are kept when the window
	/// is left or closed; a global template is saved to its own file then.
	/// </summary>
	public class DocumentationTemplatesForm : MainFormChild
	{
		private readonly Project project;
		private DocumentEditorControl documentEditor;
		private DocumentationTemplateEditor scriptEditor;

		public override string LocalizedFormName => "DocumentationTemplatesForm";

		/// <summary>
		/// The template shown in this window.
		/// </summary>
		public IDocumentationTemplateResource EditedResource { get; private set; }

		public DocumentationTemplatesForm(MainForm mainForm, Project project)
			: this(mainForm, project, null)
		{
		}

		public DocumentationTemplatesForm(MainForm mainForm, Project project, IDocumentationTemplateResource resource)
			: base(mainForm)
		{
			this.project = project;
			if (resource == null)
			{
				var template = new SimDocument("Template " + (project.Templates.Count + 1), new FormattedText()) { IsTemplate = true, Project = project };
				project.Templates.Add(template);
				project.IsChanged = true;
				resource = template;
			}
			EditedResource = resource;
			Text = resource.Name;

			if (resource is DocumentationTemplateScript script)
			{
				scriptEditor = new DocumentationTemplateEditor { Dock = DockStyle.Fill };
				Controls.Add(scriptEditor);
				scriptEditor.SetTemplate(script);
			}
			else if (resource is SimDocument document)
			{
				documentEditor = new DocumentEditorControl { Dock = DockStyle.Fill, IsTemplate = true };
				Controls.Add(documentEditor);
				documentEditor.ApplicationProcessor = mainForm.ApplicationProcessor;
				documentEditor.Project = project;
				documentEditor.SetDocument(document);
			}
		}

		protected override void OnDeactivate(EventArgs e)
		{
			base.OnDeactivate(e);
			SaveTemplate();
		}

		protected override void OnClosed(EventArgs e)
		{
			base.OnClosed(e);
			SaveTemplate();
		}

		private void SaveTemplate()
		{
			if (documentEditor != null && EditedResource is SimDocument document)
			{
				document.Text = documentEditor.Content ?? new FormattedText();
			}
			else if (scriptEditor != null && scriptEditor.WasChanged && EditedResource is DocumentationTemplateScript script)
			{
				// The editor hands back a new script; it takes the old one's place in the project.
				DocumentationTemplateScript edited = scriptEditor.GetTemplate();
				int index = project.Templates.IndexOf(script);
				if (index >= 0)
					project.Templates[index] = edited;
				EditedResource = edited;
			}
			else
			{
				return;
			}

			if (EditedResource.IsGlobal && EditedResource.Filename != null)
				EditedResource.Save(EditedResource.Filename);
			else
				project.IsChanged = true;
		}
	}
}
