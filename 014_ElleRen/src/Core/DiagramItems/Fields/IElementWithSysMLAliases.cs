/*
 * Declares a named, identifiable, change-trackable element that carries SysML aliases. The
 * collection is read-only itself, but its setter swaps in a whole new one, and AddAlias grows it.
 */
using System.Collections.ObjectModel;
using ElleRen.Core.ChangeTracking;
using ElleRen.Core.DiagramItems.SysML2.BuildingBlocks;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.DiagramItems.Fields
{
    public interface IElementWithSysMLAliases : IIdentifiableProjectItem, INamedItem, IChangeTrackable
    {
        ReadOnlyCollection<SysMLAlias> Aliases { get; set; }

        void AddAlias(SysMLAlias alias);
        void ClearAliases();
    }
}
