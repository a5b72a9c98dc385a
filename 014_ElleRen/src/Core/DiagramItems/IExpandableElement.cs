/*
 * Contract for diagram elements that can be drawn in several named states. Callers get the state
 * names or count, then pass a state index, which GetStateSize and DrawState both take together
 * with a DiagramDrawer and DrawingParameters.
 */
using System.Collections.Generic;
using System.Drawing;
using ElleRen.Core.ChangeTracking;
using ElleRen.Core.Commands.Mementos;
using ElleRen.Core.DiagramItems.Stereotyping;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Styles;
using ElleRen.Synchro.Synchronization;

namespace ElleRen.Core.DiagramItems;

public interface IExpandableElement : IConcreteDiagramElement, IIdentifiableProjectItem, IProjectOwned, INamedItem, IIdentifiable,
    IMultiMementoOriginator, IStereotypableElement, IChangeTrackable, Stereotyping.IStereotypable, IOrderableItem, IStyleable,
    IChangeNotifiable, ISynchronizable, IDocumentable
{
    List<string> GetExpandableStateNames();

    int GetExpandableStateCount();

    SizeF GetStateSize(DiagramDrawer drawer, DrawingParameters param, int stateIndex);

    void DrawState(DiagramDrawer drawer, DrawingParameters param, int stateIndex, RectangleF maxBounds);
}
