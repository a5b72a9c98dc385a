/*
 * Shows download progress for the running AutoUpdater.Instance and closes itself when the download
 * finishes or the user cancels. On load it subscribes to the updater's progress and completion
 * events, and because those may fire off the UI thread, each handler re-invokes itself through
 * Invoke before it touches the progress bar or closes the form.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace ElleRen.AutoUpdate
{
	public partial class AutoUpdateForm : Form
	{
		public AutoUpdateForm()
		{
			InitializeComponent();
		}

		private void CancelButton_Click(object sender, EventArgs e)
		{
			AutoUpdater.Instance.CancelDownloading();
			this.Close();
		}

		private void AutoUpdateForm_Load(object sender, EventArgs e)
		{
			// Nothing is subscribed when no updater has been started, so the bar then stays
			// unchanged.
			if (AutoUpdater.Instance != null)
			{
				AutoUpdater.Instance.DownloadProgressChanged += new AutoUpdater.UpdateDownloadProgressChangedEventHandler(AutoUpdater_DownloadProgressChanged);
				AutoUpdater.Instance.DownloadCompleted += new EventHandler(this.AutoUpdater_DownloadCompleted);
			}
		}

		private void AutoUpdater_DownloadCompleted(object sender, EventArgs e)
		{
			try
			{
				if (this.InvokeRequired)
				{
					this.Invoke(new DownloadCompletedChangedDelegate(AutoUpdater_DownloadCompleted), new object[] { sender, e });
					return;
				}
				this.Close();
			}
			catch
			{ }
		}

		private void AutoUpdater_DownloadProgressChanged(object sender, System.ComponentModel.ProgressChangedEventArgs e)
		{
			try
			{
				if (this.InvokeRequired)
				{
					this.Invoke(new DownloadProgressChangedDelegate(AutoUpdater_DownloadProgressChanged), new object[] { sender, e });
					return;
				}
				progressBar.Visible = true;
				// Receives a whole percent from 0 to 100, because the updater multiplies its
				// fraction by 100 before raising the event.
				progressBar.Value = e.ProgressPercentage;
			}
			catch
			{ }
		}

		private delegate void DownloadProgressChangedDelegate(object sender, System.ComponentModel.ProgressChangedEventArgs e);
        private delegate void DownloadCompletedChangedDelegate(object sender, EventArgs e);
	}
}
