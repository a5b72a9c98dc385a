using System;

namespace ElleRen.Core.Generation.TemplateEvaluating
{
    /// <summary>
    /// How far an evaluation has come, from 0 to 1.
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
