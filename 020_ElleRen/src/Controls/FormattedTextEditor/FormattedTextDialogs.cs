/*
 * Opens the link dialog modally over the text box's parent. On OK with an object chosen, it
 * inserts that object's name, in the default format, as marked text linked to the object;
 * cancelling or choosing nothing leaves the text unchanged.
 */
namespace ElleRen.Controls.FormattedTextEditor
{
    public static class FormattedTextDialogs
    {
        public static void ShowLinkDialog(GarreTix.Controls.FormattedTextBox.FormattedTextBox textBox, Core.Projecting.Project project, Core.Projecting.IModelElement activeElement)
        {
            Dialogs.LinkForm linkForm = new Dialogs.LinkForm(project, true, activeElement);
            if (linkForm.ShowDialog(textBox.Parent) == System.Windows.Forms.DialogResult.OK && linkForm.SelectedObject != null)
            {
                textBox.InsertMarkedText(
                    linkForm.SelectedObject.GetName(GarreTix.Common.TextRendering.LinkableObjectNameFormat.Default), 
                    new GarreTix.Common.TextRendering.ObjectLink(linkForm.SelectedObject, null));
            }
        }
    }
}
