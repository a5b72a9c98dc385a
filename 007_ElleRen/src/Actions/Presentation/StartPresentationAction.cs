/*
 * Starts a presentation of the context folder, but only when that folder's type is presentation
 * slides. A folder with no Slide diagrams shows a localized information message instead. A
 * presentation window that still exists and is not disposed is reused by restarting it on the
 * folder; otherwise a new window is created and shown.
 */
using System.Linq;
using System.Windows.Forms;
using GarreTix.Localization;
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.Diagrams.Presentation;
using ElleRen.Core.Projecting;
using ElleRen.Forms.Presentation;

namespace ElleRen.Actions.Presentation;

public class StartPresentationAction(CommandContext context)
			: ApplicationAction(context)
{
	protected override void PerformAction()
	{
		var folder = this.Context.ContextFolder;
		if (folder != null && folder.FolderType == FolderType.PresentationSlides)
		{
			var slideFolder = folder;
			if (slideFolder.Diagrams.Any(x => x is Slide))
			{
				if (PresentationForm.LastInstance is not null && !PresentationForm.LastInstance.IsDisposed)
				{
					PresentationForm.LastInstance.Start(slideFolder);
				}
				else
				{
					PresentationForm form = new(slideFolder);
					form.Show();
				}
			}
			else
			{
				Localizer.Instance.ShowLocalizedMessageBox("CannotStartEmptyPresentation", MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
		}
	}
}
