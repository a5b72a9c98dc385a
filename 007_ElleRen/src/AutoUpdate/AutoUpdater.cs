/*
 * Checks for newer releases and downloads them into a profile folder on a dedicated thread,
 * raising progress and completion events for the UI. StartAutoUpdate checks the update license,
 * stores the single static instance and starts a thread that blocks on Start. Start limits checks
 * to one per two days, compares the running assembly version with the newest release and calls
 * DownloadFiles. DownloadFiles adds a second limit through a Start.info timestamp file and hands
 * the work to an UpdateDownloader, whose events are relayed as this class's events. Exceptions
 * along this path are swallowed and reported as false.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using ElleRen.Properties;
using ElleRen.Core.Licensing;
using ElleRen.Licensing;
using System.Windows.Forms;
using System.Threading.Tasks;
using System.Globalization;
using System.Threading;
using ElleRen.Core;
using GarreTix.Common.Utils;

namespace ElleRen.AutoUpdate
{
	/// <summary>
	/// Class responsible for automatic application updates
	/// </summary>
	public class AutoUpdater
	{
		private static Version currentBaseVersion = new Version(7, 0, 0, 0);

		//True for Fast update - only changed files and no new framework
		private bool fastUpdate;
		public bool FastUpdate
		{
			get { return fastUpdate; }
			set { fastUpdate = value; }
		}

		private bool filesDownloaded = false;

		/// <summary>
		/// True if files are downloaded (we cannot determine if they are downloaded if only start.info file exist)
		/// </summary>
		public bool FilesDownloaded
		{
			get { return filesDownloaded; }
			set { filesDownloaded = value; }
		}

		public delegate void UpdateDownloadProgressChangedEventHandler(object sender, System.ComponentModel.ProgressChangedEventArgs e);
		public event UpdateDownloadProgressChangedEventHandler DownloadProgressChanged;
		protected void OnDownloadProgressChanged(System.ComponentModel.ProgressChangedEventArgs e)
		{
			if (DownloadProgressChanged != null)
				DownloadProgressChanged(this, e);
		}

		public event EventHandler DownloadCompleted;
		protected void OnDownloadCompleted(EventArgs e)
		{
			if (DownloadCompleted != null)
				DownloadCompleted(this, e);
		}

		static AutoUpdater instance;
		public static AutoUpdater Instance
		{
			get { return AutoUpdater.instance; }
		}

		private UpdateCheckResult updateInfo;
		public UpdateCheckResult UpdateInfo
		{
			get { return updateInfo; }
			set { updateInfo = value; }
		}

		private List<DownloadItem> downloadItems = new List<DownloadItem>();

		private AutoUpdater(bool fastUpdate)
		{
			this.fastUpdate = fastUpdate;
		}

		/// <summary>
		/// Start auto update or returns null if license is not valid
		/// </summary>
		public static AutoUpdater StartAutoUpdate()
		{
			if (License.IsLicenseForUpdatesValid(DateTime.Now.Date, Settings.Default.LicenseFilePath) == false) return null;
			
			// The fast flag picks the target folder: Update for fast updates, UpdateSetup
			// otherwise.
			AutoUpdater updater = new AutoUpdater(Settings.Default.UpdateType == UpdateType.FastAutoUpdate);
			// Stored before the thread starts so AutoUpdateForm can reach it through Instance and
			// subscribe to its events.
			instance = updater;
			updater.StartAsync();

			return updater;
		}

		private System.Threading.Thread thread;
		public void StartAsync()
		{
			thread = new System.Threading.Thread(StartFromThread);
			thread.Start();
		}

		private void StartFromThread()
		{
			// Blocks this dedicated thread until the whole check and download finish, so
			// downloader events may be raised off the UI thread.
			this.Start().Wait();
		}

		public async Task<bool> Start()
		{
			try
			{
				autoUpdateWasCalled = true;
				// Example: if the last check was three days ago, 3 > 2 and a check runs. The
				// timestamp is updated before the request, so a request that fails still counts as
				// a check.
				if (DateTime.Now.Subtract(Settings.Default.LastUpdateCheck).TotalDays > 2)
				{
					Settings.Default.LastUpdateCheck = DateTime.Now;
					updateInfo = await GetUpdateInfo();
					
					var latestUpdate = updateInfo.GetLatestUpdate();
					Version thisVersion = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;
					// The newest release is chosen by release date, and only a strictly higher
					// version triggers a download; all listed updates are passed on, not just the
					// newest.
					if (latestUpdate != null && thisVersion < latestUpdate.Version)
					{
						return await DownloadFiles(updateInfo.Updates);
					}
					else
					{
						return false;
					}
				}
				else
				{
					return false;
				}
			}
			catch
			{
				return false;
			}
		}

        private async Task<bool> DownloadFiles(List<SoftwareUpdate> updates)
		{
			try
			{
				string updatePath = GetUpdatePath();
				if (!Directory.Exists(updatePath))
				{
					Directory.CreateDirectory(updatePath);
				}

				string tagFileName = Path.Combine(updatePath, "Start.info");
				if (File.Exists(tagFileName))
				{
					// Example: a start written at 09:00 blocks new downloads until 17:00, unless
					// CancelDownloading deletes the file first.
					DateTime updateStart = Parsers.ParseDateTimeInvariant(File.ReadAllText(tagFileName), DateTime.MinValue);

					//Skip update if last update start is less then 8 hours
					if (DateTime.Now.Subtract(updateStart).TotalHours < 8)
					{
						return false;
					}
				}

				//Save update state in case of application exception 
				File.WriteAllText(tagFileName, DateTime.Now.ToString(DateTimeFormatInfo.InvariantInfo));

				// Cleared again by Completed or CancelDownloading.
				downloading = true;
				
				downloadItems.Clear();

                UpdateDownloader downloader = new UpdateDownloader();
                downloader.DownloadTargetPath = updatePath;
                downloader.Completed += this.Completed;
                downloader.ProgressChanged += ProgressChanged;
                // With an empty list nothing is downloaded, Completed is not raised from here, and
                // the method still returns true.
                if (updates.Any())
                    await downloader.DownloadUpdatesAsync(updates);
				return true;
			}
			catch
			{
				return false;
			}
		}

		private string GetUpdatePath()
		{
			if (fastUpdate)
				return Path.Combine(ApplicationPaths.Instance.ProfilePath, "Update");
			else
				return Path.Combine(ApplicationPaths.Instance.ProfilePath, "UpdateSetup");

		}

		private void ProgressChanged(object sender, DownloadProgressChangedEventArgs e)
		{
			// Converts the downloader's 0–1 fraction to a whole percent: 3 of 12 files gives 0.25,
			// which is sent as 25.
			OnDownloadProgressChanged(new System.ComponentModel.ProgressChangedEventArgs((int)(e.ProgressPercentage * 100), null));
		}

		private void Completed(object sender, EventArgs e)
		{
			downloading = false;
			// FilesDownloaded lets callers tell a finished download apart from a folder that holds
			// only Start.info.
			filesDownloaded = true;
			OnDownloadCompleted(EventArgs.Empty);
		}

		private void DeleteUpdateInfoFile()
		{
			try
			{
				string updatePath = GetUpdatePath();
				string startFile = Path.Combine(updatePath, "Start.info");
				if (File.Exists(startFile)) File.Delete(startFile);
			}
			catch
			{ }
		}

		public async Task<UpdateCheckResult> GetUpdateInfo()
		{
			var downloader = new UpdateDownloader();

			var checkResult = await downloader.CheckForUpdatesAsync();
			
			return checkResult;
		}

		private bool downloading = false;
		public bool Downloading
		{
			get { return downloading; }
		}

		/// <summary>
		/// Only clears the flag and deletes Start.info, so the next DownloadFiles call is not held
		/// back by the eight-hour wait.
		/// </summary>
		public void CancelDownloading()
		{
			if (downloading)
			{
				DeleteUpdateInfoFile();
				downloading = false;
			}
		}

		/// <summary>
		/// Set by every Start call, even when the two-day limit skips the check.
		/// </summary>
		private static bool autoUpdateWasCalled = false;
		public static bool AutoUpdateWasCalled
		{
			get { return autoUpdateWasCalled; }
		}

	}
}
