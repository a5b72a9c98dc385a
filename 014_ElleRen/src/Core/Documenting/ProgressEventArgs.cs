using System;

namespace ElleRen.Core.Documenting
{
    /// <summary>
    /// How far a document writer has come, from 0 to 1.
    /// </summary>
    public class ProgressEventArgs : EventArgs
    {
        public double Progress { get; }

        public ProgressEventArgs(double progress)
        {
            Progress = progress;
        }
    }
}
