/*
 * A sidebar that shows and edits the formatted documentation of the elements selected in the
 * active editor. EditDocumentation loads the active element's text into the embedded
 * FormattedTextEditor and keeps the whole selection. When the editor reports a change, a
 * DocumentationCommand is executed that carries the new text and all kept elements.
 * ClearDocumentation empties the title, the editor and the kept selection.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GarreTix.Common;
using GarreTix.Common.TextRendering;
using GarreTix.Controls.Diagram;
using ElleRen.Controls.FormattedTextEditor;
using ElleRen.Core.Commands.PropertiesCommands;
using ElleRen.Core.Projecting;
using ElleRen.Forms;
using ElleRen.Sidebars.Base;

namespace ElleRen.Sidebars.Documentation
{
	public class DocumentationSidebar : BaseSidebar
	{
		/// <summary>
		/// These are the elements an edit is written to; the first one is the reference for change
		/// detection.
		/// </summary>
		private List<IDocumentable> editedElements;
		private IContainer components;
		private FormattedTextEditor itemDocumentationControl;
		private Label documentationTitleLabel;

	    public FormattedText Documentation
	    {
	        get{ return itemDocumentationControl.FormattedText; }
	        set { itemDocumentationControl.FormattedText = value; }
	    }

	    public List<IDocumentable> EditedElements
		{
			get{ return editedElements; }
			set{ editedElements = value; }
		}

		public DocumentationSidebar()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Leaves an empty list rather than null, so the change handler finds no first element and
		/// issues no command.
		/// </summary>
		public void ClearDocumentation()
		{                
			editedElements = new List<IDocumentable>();
			documentationTitleLabel.Text = "";
			itemDocumentationControl.ClearDocumentation();
		}
	        
		/// <summary>
		/// Runs only for an EditorForm child, and only when the editor text differs from the first
		/// element's documentation, so no command is issued when the text already matches.
		/// </summary>
		private void itemDocumentationControl_DocumentationTextChanged(object sender, EventArgs e)
		{
			if(ActiveMdiChild is EditorForm)
			{
				EditorForm editorForm = (EditorForm)ActiveMdiChild;
				IDocumentable oldDocument = editedElements.FirstOrDefault();
				if(oldDocument != null && oldDocument.Documentation != itemDocumentationControl.FormattedText)
				{
					List<IDocumentable> toDocumentate = editedElements;
					if(editedElements != null)
					{
						var command = new DocumentationCommand(toDocumentate, itemDocumentationControl.FormattedText);
						this.ExecuteCommand(command);
					}
				}
			}
		}

		internal void EditDocumentation(IDocumentable activeElement)
		{
			this.EditDocumentation(activeElement, new List<IDocumentable> { activeElement });
		}

		/// <summary>
		/// A null element or a null selection clears the panel instead. The title shows the active
		/// element's name plus a count of the others: with three elements selected and A active, it
		/// reads "A + 2 element(s)". After loading, the dynamic parts of the displayed text are
		/// refreshed against the project.
		/// </summary>
		internal void EditDocumentation(IDocumentable activeElement, List<IDocumentable> selectedElements)
		{
			if (activeElement == null || selectedElements == null)
			{
				ClearDocumentation();
				return;
			}

			itemDocumentationControl.Project = this.Project;
	        itemDocumentationControl.ActiveElement = activeElement as ModelElement;

			documentationTitleLabel.Text = activeElement.Name;
			if (selectedElements.Count > 1)
			{
				documentationTitleLabel.Text += " + " + (selectedElements.Count - 1) + " element(s)";
			}
			this.Documentation = activeElement.Documentation;

			this.EditedElements = selectedElements;

			var documentationUpdater = new FormattedTextUpdater(this.Project, this.Documentation);
			documentationUpdater.UpdateDynamicParts();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.itemDocumentationControl = new FormattedTextEditor();
			this.documentationTitleLabel = new Label();
			this.SuspendLayout();
			// 
			// itemDocumentationControl
			// 
			this.itemDocumentationControl.Dock = DockStyle.Fill;
			this.itemDocumentationControl.Location = new Point(0, 19);
			this.itemDocumentationControl.Margin = new Padding(5);
			this.itemDocumentationControl.Name = "itemDocumentationControl";
			this.itemDocumentationControl.Size = new Size(345, 61);
			this.itemDocumentationControl.TabIndex = 1;
			this.itemDocumentationControl.FormattedTextChanged += new FormattedTextChangedEventHandler(this.itemDocumentationControl_DocumentationTextChanged);
			// 
			// documentationTitleLabel
			// 
			this.documentationTitleLabel.BackColor = SystemColors.ActiveCaption;
			this.documentationTitleLabel.BorderStyle = BorderStyle.FixedSingle;
			this.documentationTitleLabel.Dock = DockStyle.Top;
			this.documentationTitleLabel.Location = new Point(0, 0);
			this.documentationTitleLabel.Name = "documentationTitleLabel";
			this.documentationTitleLabel.Padding = new Padding(2);
			this.documentationTitleLabel.Size = new Size(345, 19);
			this.documentationTitleLabel.TabIndex = 2;
			this.documentationTitleLabel.Text = "-";
			// 
			// DocumentationSidebar
			// 
			this.AutoScaleMode = AutoScaleMode.None;
			this.Controls.Add(this.itemDocumentationControl);
			this.Controls.Add(this.documentationTitleLabel);
			this.Name = "DocumentationSidebar";
			this.Size = new Size(345, 80);
			this.ResumeLayout(false);
		}
	}
}
