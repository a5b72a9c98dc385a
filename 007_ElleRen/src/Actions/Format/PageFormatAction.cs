/*
 * Lets the user edit page settings in a dialog and stores the result as the default page of a
 * section of the editor's content. The dialog starts from the first section's default page, or
 * from a new page when no section exists. On OK it makes sure a section exists and prefers the
 * section of the current rendered page over the first one. It then invalidates positions and parts
 * so the text is laid out again.
 */
using GarreTix.Common.TextRendering;
using ElleRen.Core.CommandProcessing;
using ElleRen.Forms.ProjectDocumenting.Dialogs;

namespace ElleRen.Actions.Format;

public class PageFormatAction : ApplicationAction
{
	public PageFormatAction(CommandContext context)
		: base(context)
	{
	}

	protected override void PerformAction()
	{
		FormattedText content = base.Context.TextEditor.Content;
		DefinitionPage initialPage = content.Definition.Sections.Count > 0 ? content.Definition.Sections[0].DefaultPage : new DefinitionPage();
		using (PageForm pageForm = new PageForm(initialPage))
		{
			if (pageForm.ShowDialog(base.Context.TextEditor.ParentForm) == DialogResult.OK)
			{
				if (content.Definition.Sections.Count == 0)
				{
					// A section named Default is created so that Sections[0] below is valid.
					Section section = new Section(content, "Default");
					section.DefaultPage = new DefinitionPage();
					content.Definition.Sections.Add(section);
				}
				Section? section2 = content.Definition.Sections[0];
				RenderedPage currentPage = base.Context.TextEditor.GetCurrentPage();
				// Each step of the chain is null-checked. If any one is missing, the first section
				// is used.
				if (currentPage != null && currentPage.Page != null && currentPage.Page.Section != null)
				{
					section2 = base.Context.TextEditor.GetCurrentPage().Page.Section;
				}
				section2.DefaultPage = pageForm.Result;
				content.InvalidateAllPositions();
				base.Context.TextEditor.InvalidateAllParts();
			}
		}
	}
}
