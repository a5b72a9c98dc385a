using System.Globalization;
using System.IO;
using System.Windows.Forms;
using GarreTix.Common.Utils;
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.ProjectXml;
using ElleRen.MapiMail;
using ElleRen.Mailing;
using ElleRen.Properties;
using ElleRen.Core;

namespace ElleRen.Actions
{
    /// <summary>
    /// Defines a <see cref="ApplicationAction"/> for sending a project via mail.
    /// </summary>
    public class SendByEmailAction : ApplicationAction
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SendByEmailAction"/> class.
        /// </summary>
        /// <param name="context">The command context.</param>
        public SendByEmailAction(CommandContext context) : base(context) { }

        /// <summary>
        /// Called when this <see cref="ApplicationAction"/> is executed.
        /// </summary>
        protected override void PerformAction()
        {
            if (Context.Project == null)
                return;

            MainForm ssidMainForm = Context.Processor.MainApplicationForm as MainForm;
            if (ssidMainForm != null)
            {
                // The setting chooses between an attachment sent with the system mail client and
                // the application's own email form.
                if (Settings.Default.UseSystemEmailClient)
                {
                    //Write project file
                    SimXmlWriter writer = new SimXmlWriter(Context.Project, ImageSaveType.Filename);
                    writer.EmbedCustomDiagrams = Settings.Default.EmbedCustomDiagrams;
                    // The project's file settings are left unchanged, because this write is only a
                    // copy for the mail.
                    writer.ModifyProjectFileSettings = false; // Do not try to load the Project file settings

                    // Each send writes into a new GUID folder under Mail. This keeps the file name
                    // equal to the project name without clashing with earlier sends.
                    string tempPath = Path.Combine(Path.Combine(ApplicationPaths.Instance.TempPath, "Mail"), System.Guid.NewGuid().ToString("N", CultureInfo.InvariantCulture));
                    Directory.CreateDirectory(tempPath);
                    // The project name is turned into a valid file name, because it may contain
                    // characters that paths do not allow.
                    string file = Path.Combine(tempPath, IOUtils.GetCorrectFileName(Context.Project.Name) + ".simp");

                    writer.Save(file);

                    MapiMailMessage mailMessage = new MapiMailMessage(Context.Project.Name, Settings.Default.EmailSignature);
                    mailMessage.Files.Add(file);
                    mailMessage.ShowDialog();
                }
                else
                { 
                    using (EmailMessageForm dialog = new EmailMessageForm(Context.Project))
                    {
                        if (dialog.ShowDialog(ssidMainForm) == DialogResult.OK)
                        {
                            
                        }
                    }
                }
            }
        }
    }
}
