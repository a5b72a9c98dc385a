/*
 * Pairs a download URL with the file name it is saved under; the constructor sets both, and both
 * stay writable afterwards.
 */
using System;

namespace ElleRen.AutoUpdate
{
    class DownloadItem
    {
        private Uri url;
        public Uri Url
        {
            get { return url; }
            set { url = value; }
        }

        private string filename;
        public string Filename
        {
            get { return filename; }
            set { filename = value; }
        }

        public DownloadItem(Uri url, string filename)
        {
            this.url = url;
            this.filename = filename;
        }
    }
}
