/*
 * Base class for output formats. A subclass builds the whole document as one string in Write(),
 * and this class streams that string out in StreamEncoding or saves it to a file. Save opens the
 * file, calls Write(Stream), and raises ProgressNotified with 1 once the file is closed.
 * Subclasses with binary output override Write(Stream) instead.
 */
using System;
using System.Text;
using System.IO;

namespace DocumentLibrary
{
    public abstract class DocumentWriter
    {
        private Document.Document document;
        private string outputPath;

        public abstract string Write();

        /// <summary>
        /// Raised as the writer goes on, with the part of the work done (0 to 1).
        /// </summary>
        public event EventHandler<ElleRen.Core.Documenting.ProgressEventArgs> ProgressNotified;

        /// <summary>
        /// Does nothing when no handler is attached.
        /// </summary>
        protected void NotifyProgress(double progress)
        {
            ProgressNotified?.Invoke(this, new ElleRen.Core.Documenting.ProgressEventArgs(progress));
        }

        public Document.Document Document
        {
            get { return document; }
            set { document = value; }
        }

        public string OutputPath
        {
            get { return outputPath; }
            set { outputPath = value; }
        }

        protected virtual Encoding StreamEncoding
        {
            get
            {
                return Encoding.UTF8;
            }
        }

        public virtual void Write(Stream stream)
        {
            // Disposing the StreamWriter flushes it and also closes the stream passed in.
            using (StreamWriter sw = new StreamWriter(stream, StreamEncoding))
            {
                sw.Write(Write());
            }
        }

        public virtual void Save(string filename)
        {
            // FileMode.Create overwrites any existing file with the same name.
            using (Stream stream = new FileStream(filename, FileMode.Create, FileAccess.Write))
            {
                Write(stream);
            }
            NotifyProgress(1);
        }
    }
}
