namespace ElleRen.Core.Projecting.Management;

/// <summary>Task priorities, lowest first; Normal is the default of a new task.</summary>
public enum TaskPriority
{
    Lowest,
    Low,
    Normal,
    High,
    Highest
}
