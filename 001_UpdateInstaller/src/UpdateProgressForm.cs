/*
 * Applies an update folder to a target folder on a background worker while a small window shows
 * progress. The constructor starts the worker at once. For each top-level source file, the worker
 * either copies it over the target or, for a name ending in .delete, removes the matching target
 * file. Progress and completion events update the bar and show a result message, and closing is
 * refused while the worker runs.
 */
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace UpdateInstaller {
	public class UpdateProgressForm:Form {
		/// <summary>
		/// Marker file that is skipped during the walk and removed from the source folder once the
		/// walk is done.
		/// </summary>
		private const string StartDownloadingInfoFile="Start.info";
		readonly string sourcePath;
		readonly string targetPath;
		readonly BackgroundWorker backgroundWorker;

		Button closeButton;
		ProgressBar progressBar;
		Label label1;

		private System.ComponentModel.IContainer components = null;
		public UpdateProgressForm(string sourcePath, string targetPath) {
			InitializeComponent();
			this.sourcePath=sourcePath;
			this.targetPath=targetPath;

			backgroundWorker=new BackgroundWorker {
				WorkerReportsProgress=true,
				WorkerSupportsCancellation=true
			};

			backgroundWorker.DoWork+=BackgroundWorker_DoWork;
			backgroundWorker.ProgressChanged+=BackgroundWorker_ProgressChanged;
			backgroundWorker.RunWorkerCompleted+=BackgroundWorker_RunWorkerCompleted;
			closeButton.Click+=(sender,args)=>Close();

			backgroundWorker.RunWorkerAsync();
		}

		void BackgroundWorker_DoWork(object sender,DoWorkEventArgs e) {
			// Only top-level files are listed, so subfolders are neither copied nor descended
			// into.
			var files=Directory.GetFiles(sourcePath);
			var totalSteps=files.Length;
			var currentStep=0;

			foreach(var sourceFile in files) {
				if(backgroundWorker.CancellationPending) { e.Cancel=true; return; }

				// The marker still counts in totalSteps, so per-file reports can end below 100
				// until the final report.
				if(Path.GetFileName(sourceFile)==StartDownloadingInfoFile)
					continue;

				var fileName=Path.GetFileName(sourceFile);

				if(Path.GetExtension(fileName)==".delete") {
					// Drops the seven characters of ".delete", so "app.dll.delete" deletes
					// "app.dll" in the target.
					var originalFileName=fileName[..^7];// Remove the .delete suffix
					var fileToDelete = Path.Combine(targetPath, originalFileName);
					if(File.Exists(fileToDelete)) File.Delete(fileToDelete);

				}
				else {
					File.Copy(sourceFile, Path.Combine(targetPath, fileName), true);
				}

				currentStep++;
				// Float division avoids integer truncation to zero: 3 of 4 files gives 75.
				var progress=(int)((float)currentStep/totalSteps*100);
				backgroundWorker.ReportProgress(progress);
			}

			File.Delete(Path.Combine(sourcePath,StartDownloadingInfoFile));

			backgroundWorker.ReportProgress(100); // Ensure it reaches 100%
		}


		void BackgroundWorker_ProgressChanged(object sender,ProgressChangedEventArgs e) {
			progressBar.Value=e.ProgressPercentage;
		}

		void BackgroundWorker_RunWorkerCompleted(object sender,RunWorkerCompletedEventArgs e) {
			if(e.Error!=null)
				MessageBox.Show("An error occurred: "+e.Error.Message,"Error",MessageBoxButtons.OK,MessageBoxIcon.Error);
			else if(e.Cancelled)
				MessageBox.Show("Operation cancelled.","Cancelled",MessageBoxButtons.OK,MessageBoxIcon.Warning);
			else
				MessageBox.Show("Update completed.","Completed",MessageBoxButtons.OK,MessageBoxIcon.Information);

			closeButton.Enabled=true;
		}

		protected override void OnClosing(CancelEventArgs e) {
			base.OnClosing(e);
			// Set after the base call, so it overrides whatever any Closing handler chose.
			e.Cancel=backgroundWorker.IsBusy; // Prevent closing while working
		}

		protected override void Dispose(bool disposing) {
			if(disposing&&(components!=null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent() {
			closeButton=new Button();
			progressBar=new ProgressBar();
			label1=new Label();
			SuspendLayout();
			// 
			// closeButton
			// 
			closeButton.Anchor=AnchorStyles.Bottom|AnchorStyles.Right;
			closeButton.Location=new Point(402,71);
			closeButton.Name="closeButton";
			closeButton.Size=new Size(75,23);
			closeButton.TabIndex=0;
			closeButton.Text="&Close";
			closeButton.UseVisualStyleBackColor=true;
			// 
			// progressBar
			// 
			progressBar.Anchor=AnchorStyles.Top|AnchorStyles.Left|AnchorStyles.Right;
			progressBar.Location=new Point(12,27);
			progressBar.Name="progressBar";
			progressBar.Size=new Size(465,23);
			progressBar.Style=ProgressBarStyle.Continuous;
			progressBar.TabIndex=1;
			// 
			// label1
			// 
			label1.AutoSize=true;
			label1.Location=new Point(12,9);
			label1.Name="label1";
			label1.Size=new Size(125,15);
			label1.TabIndex=2;
			label1.Text="Copying update files...";
			// 
			// UpdateProgressForm
			// 
			AutoScaleDimensions=new SizeF(7F,15F);
			AutoScaleMode=AutoScaleMode.Font;
			ClientSize=new Size(489,106);
			Controls.Add(label1);
			Controls.Add(progressBar);
			Controls.Add(closeButton);
			MaximizeBox=false;
			MaximumSize=new Size(3000,145);
			MinimizeBox=false;
			MinimumSize=new Size(350,145);
			Name="UpdateProgressForm";
			ShowIcon=false;
			Text="Installing update....";
			ResumeLayout(false);
			PerformLayout();
		}
	}
}
