/*
 * Stages of a task, from draft through to done or cancelled. Draft is zero, the default.
 */
using ElleRen;

namespace ElleRen.Core.Projecting.Management;

public enum TaskStatus
{
    Draft = 0,
    New,
    Todo,
    Working,
    Done,
    Cancelled
}
