/*
 * Project item linked to diagrams. It exposes them as a read-only collection and offers methods to
 * replace, clear, add or remove them.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using ElleRen.Core.ChangeTracking;
using ElleRen.Core.Projecting.Logging;
using ElleRen.Core.Projecting.Tracking;

namespace ElleRen.Core.Projecting;

    public interface IProjectItemWithLinks : IIdentifiableProjectItem, IProjectOwned, INamedItem, IIdentifiable
    {
        /// <summary>
        /// The collection is read-only, so every change goes through the methods below.
        /// </summary>
        ReadOnlyCollection<Diagram> AssociatedDiagrams { get; }
        /// <summary>
        /// Setting replaces the whole list, while the add methods extend it.
        /// </summary>
        void SetAssociatedDiagrams(IEnumerable<Diagram> diagrams);
        void ClearAssociatedDiagrams();
        void AddAssociatedDiagram(Diagram diagram);
        void AddAssociatedDiagrams(IEnumerable<Diagram> diagrams);
        void RemoveAssociatedDiagram(Diagram diagram);
    }
