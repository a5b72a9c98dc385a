/*
 * Reports download progress as a file count. ProgressPercentage is the fraction
 * DownloadedFiles/TotalFiles, from 0 to 1, so 3 of 12 gives 0.25.
 */
using System;

namespace ElleRen.AutoUpdate
{
    public class DownloadProgressChangedEventArgs : EventArgs
    {
        public int DownloadedFiles { get; private set; }

        public int TotalFiles { get; private set; }

        public float ProgressPercentage
        {
            get
            {
                return (float)DownloadedFiles / TotalFiles;
            }
        }

        public DownloadProgressChangedEventArgs(int downloadedFiles, int totalFiles)
        {
            DownloadedFiles = downloadedFiles;
            TotalFiles = totalFiles;
        }
    }
}
