/*
 * Shows a link dialog and inserts the chosen object into the editor as marked text carrying an
 * ObjectLink with the dialog's caption. Before the dialog opens, TryEditSelectedLink prefills it
 * from the selection when that selection holds a single link.
 */
using System.Linq;
using GarreTix.Common.TextRendering;
using ElleRen.Controls.FormattedTextEditor.Dialogs;
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.Generation.Documentation;

namespace ElleRen.Actions.Format;

public class InsertLinkAction : ApplicationAction
{
	public InsertLinkAction(CommandContext context)
		: base(context)
	{
	}

	protected override void PerformAction()
	{
		using LinkForm linkForm = new LinkForm(base.Context.Project, true, base.Context.Element?.ModelElement?.Base);
		// The result is ignored: the dialog opens either way, prefilled or blank.
		TryEditSelectedLink(linkForm);
		if (linkForm.ShowDialog(base.Context.TextEditor.ParentForm) == DialogResult.OK && linkForm.SelectedObject != null)
		{
			base.Context.TextEditor.InsertMarkedText(linkForm.LinkCaption, new ObjectLink(linkForm.SelectedObject, linkForm.LinkCaption));
		}
	}

	private bool TryEditSelectedLink(LinkForm form)
	{
		FormattedText selectedText = base.Context.TextEditor.GetSelectedText();
		// Only a non-empty selection within one paragraph is examined. Other selections leave the
		// dialog blank.
		if (selectedText != null && selectedText.Length > 0 && selectedText.Paragraphs.Count == 1)
		{
			List<TextPart> list = selectedText.Paragraphs[0].Parts.Where((TextPart x) => x.InlineObject is ObjectLink).ToList();
			// Exactly one link part is required, so a selection containing two links is not
			// prefilled.
			if (list.Count == 1 && list.First().InlineObject is ObjectLink objectLink)
			{
				form.SelectedObject = objectLink.LinkedObject;
				// A link without its own caption falls back to the text of its part.
				form.LinkCaption = objectLink.Caption ?? list.First().Text;
				return true;
			}
		}
		return false;
	}
}
