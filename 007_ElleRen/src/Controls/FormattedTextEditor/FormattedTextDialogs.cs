/*
 * Opens a modal link picker for the project, seeded with the active element's base when the
 * element is a ModelElement. Only when the user confirms with OK and has picked an object does it
 * insert that object's default name into the text box as marked text with an object link.
 */
using GarreTix.Controls.FormattedTextBox;
using ElleRen.Core.Projecting;
using ElleRen.Controls.FormattedTextEditor.Dialogs;
using GarreTix.Common.TextRendering;
using ElleRen.Core.MetaModel;

namespace ElleRen.Controls.FormattedTextEditor
{
	public static class FormattedTextDialogs
	{
		public static void ShowLinkDialog(GarreTix.Controls.FormattedTextBox.FormattedTextBox textBox, Project project, IDocumentable activeElement)
		{
			using (LinkForm linkForm = new LinkForm(project, true, (activeElement as ModelElement)?.Base))
			{
				if (linkForm.ShowDialog(textBox.Parent) == System.Windows.Forms.DialogResult.OK)
				{
					if (linkForm.SelectedObject != null)
					{
						textBox.InsertMarkedText(linkForm.SelectedObject.GetName(LinkableObjectNameFormat.Default), new ObjectLink(linkForm.SelectedObject, null));
					}
				}
			}
		}
	}
}
