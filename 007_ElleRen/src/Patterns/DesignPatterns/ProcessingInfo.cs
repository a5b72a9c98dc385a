namespace ElleRen.Patterns.DesignPatterns;

/// <summary>
/// What the instance builder has done with a relation it cloned for a pattern instance: which of
/// its two ends is already bound to an instance element.
/// </summary>
public class ProcessingInfo
{
    public bool FromItemProcessed { get; set; }

    public bool ToItemProcessed { get; set; }
}
