/*
 * Supplies the key "MainForm" that localization lookups in this form use, exposes the active MDI
 * child through the IMainForm interface, and declares a private delegate matching
 * download-progress handlers.
 */
using System.ComponentModel;
using System.Windows.Forms;
using GarreTix.Controls.Base;
using ElleRen.Core;
using ElleRen.Core.CommandProcessing;

namespace ElleRen
{
  public partial class MainForm : EnhancedRibbonForm, IMainForm, IApplicationCommandProcessorProvider
  {
    /// <summary>
    /// Gets the form name used for localization.
    /// </summary>
    public override string LocalizedFormName { get { return "MainForm"; } }

    #region ElleRen.Core.IMainForm members

    Form IMainForm.ActiveMdiChild { get { return ActiveMdiChild; } }

    #endregion

    private delegate void DownloadProgressChangedDelegate(object sender, ProgressChangedEventArgs e);
  }
}
