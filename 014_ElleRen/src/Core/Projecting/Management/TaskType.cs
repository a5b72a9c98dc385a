/*
 * Kind of a task. Unspecified is zero, the default of an unset value.
 */
using ElleRen;

namespace ElleRen.Core.Projecting.Management;

public enum TaskType
{
    Unspecified = 0,
    NewFeature,
    Improvement,
    Bug,
    Task
}
