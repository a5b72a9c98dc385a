/*
 * Item that exposes, and lets callers set, the project it belongs to.
 */
using ElleRen;

namespace ElleRen.Core.Projecting;

public interface IProjectOwned
{
    Project Project { get; set; }
}
