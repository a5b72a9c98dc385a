/*
 * A list entry that refers to one of three things: an in-memory SimDocument, a
 * DocumentationTemplateScript, or a document file path. Each constructor sets the caption and
 * fills only the reference it is given, leaving the others null. Code that reads an item must
 * therefore check which property is set. Every item draws the same shared icon.
 */
using GarreTix.Controls.EnhancedList;
using ElleRen.Core;
using ElleRen.Core.Generation.Documentation;
using ElleRen.Core.Generation.DocumentationScripting;
using ElleRen.Resources.Properties;
using Image = System.Drawing.Image;

namespace ElleRen.Forms.ProjectDocumenting
{
	using Resources = ElleRen.Resources.Properties.Resources;

	public class DocumentListBoxItem : IconListItem
	{
		/// <summary>
		/// A single static image is shared by all items, which is why IsDisposableIcon returns
		/// false.
		/// </summary>
		private static readonly Image documentIcon = Resources.DocumentWB32;

		private SimDocument document;
		public SimDocument Document
		{
			get { return document; }
			set { document = value; }
		}
		
		private DocumentationTemplateScript script;
		public DocumentationTemplateScript Script
		{
			get { return script; }
			set { script = value; }
		}
		private GarreTixPath documentFileName;
		public GarreTixPath DocumentFileName
		{
			get { return documentFileName; }
			set { documentFileName = value; }
		}
		public DocumentListBoxItem(string text, SimDocument document)
		{
			this.Text = text;
			this.document = document;
		}
		public DocumentListBoxItem(string text, DocumentationTemplateScript script)
		{
			this.Text = text;
			this.script = script;
		}
		public DocumentListBoxItem(string text, IDocumentationTemplate template)
		{
			this.Text = text;
			// Both casts use 'as', so a template of either type fills exactly one field. A
			// template of neither type leaves both fields null and sets only the text.
			this.document = template as SimDocument;
			this.script = template as DocumentationTemplateScript;
		}
		public DocumentListBoxItem(string text, GarreTixPath documentFileName)
		{
			this.Text = text;
			this.documentFileName = documentFileName;
		}

		protected override Image GetIcon(float zoom)
		{
			return documentIcon;
		}
		/// <summary>
		/// Reports the icon as not disposable, because the same static image is used by every item.
		/// </summary>
		protected override bool IsDisposableIcon()
		{
			return false;
		}
	}
}
