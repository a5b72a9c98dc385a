/*
 * Item whose name can be read and set.
 */
using ElleRen.Core.ChangeTracking;

namespace ElleRen.Core.Projecting;

    public interface INamedItem
    {
        string Name { get; set; }
    }
