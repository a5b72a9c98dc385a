/*
 * Contract for diagram elements drawn as a path: settable start and end points, read-only control
 * points, an AllPoints list, two settable flags, DisableStartChange and DisableEndChange, and a
 * read-only line style. SetStartAndEndPoint sets both ends in one call, and
 * AllowChangeControlPoints is read-only, unlike the two end flags.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using ElleRen.Core.ChangeTracking;
using ElleRen.Core.Commands.Mementos;
using ElleRen.Core.DiagramItems.Stereotyping;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Styles;
using ElleRen.Synchro.Synchronization;

namespace ElleRen.Core.DiagramItems;

public interface IPathElement : IConcreteDiagramElement, IIdentifiableProjectItem, IProjectOwned, INamedItem, IIdentifiable,
    IMultiMementoOriginator, IStereotypableElement, IChangeTrackable, Stereotyping.IStereotypable, IOrderableItem, IStyleable,
    IChangeNotifiable, ISynchronizable, IDocumentable
{
    PointF StartPoint { get; set; }

    PointF EndPoint { get; set; }

    ReadOnlyCollection<PointF> ControlPoints { get; }

    List<PointF> AllPoints { get; }

    bool DisableStartChange { get; set; }

    bool DisableEndChange { get; set; }

    LineStyle LineStyle { get; }

    bool AllowChangeControlPoints { get; }

    void SetStartAndEndPoint(PointF startPosition, PointF endPosition);
}
