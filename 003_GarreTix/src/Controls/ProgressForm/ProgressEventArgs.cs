namespace GarreTix.Controls.ProgressForm
{
    /// <summary>How far a long task has come (0 to 1) and what it is doing.</summary>
    public class ProgressEventArgs(float progress, string text) : EventArgs
    {
        public float Progress { get; } = progress;
        public string Text { get; } = text;
    }
}
