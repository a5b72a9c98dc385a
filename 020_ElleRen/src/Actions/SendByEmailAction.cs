/*
 * Sends the current project by email, chosen by a user setting: either through the system mail
 * client with the project saved as an attachment, or through the application's own email form.
 */
using System;
using System.IO;
using Guid = System.Guid;
using GarreTix.Common.Utils;
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.Projecting;
using ElleRen.Core.ProjectXml;
using ElleRen.MapiMail;
using ElleRen.Mailing;
using ElleRen.Properties;
using ElleRen.Core.Exporting.Projecting;
using ElleRen.Core;
using System.Windows.Forms;
namespace ElleRen.Actions
{
	public class SendByEmailAction : ApplicationAction
	{
		public SendByEmailAction(CommandContext context)
			: base(context)
		{
		}

		protected override void PerformAction()
		{
			if (Context.Project == null)
				return;
			MainForm mainForm = Context.Processor.MainApplicationForm as MainForm;
			if (mainForm != null)
			{
				if (Settings.Default.UseSystemEmailClient)
				{
					SimXmlWriter writer = new SimXmlWriter(Context.Project, ImageSaveType.None);
					writer.EmbedCustomDiagrams = Settings.Default.EmbedCustomDiagrams;
					writer.ModifyProjectFileSettings = false;
					// Each send gets its own folder under the temp path's Mail directory, named by
					// a new GUID without hyphens, so attachments from earlier sends are not
					// overwritten.
					string tempFolder = Path.Combine(Path.Combine(ApplicationPaths.Instance.TempPath, "Mail"), Guid.NewGuid().ToString("N"));
					Directory.CreateDirectory(tempFolder);
					// The attachment is named from the project name passed through
					// GetCorrectFileName, plus the .simp extension.
					string fileName = Path.Combine(tempFolder, IOUtils.GetCorrectFileName(Context.Project.Name) + ".simp");
					writer.Save(fileName);
					MapiMailMessage message = new MapiMailMessage(Context.Project.Name, Settings.Default.EmailSignature);
					message.Files.Add(fileName);
					message.ShowDialog();
				}
				else
				{
					EmailMessageForm form = new EmailMessageForm(Context.Project);
					form.ShowDialog(mainForm);
				}
			}
		}
	}
}
