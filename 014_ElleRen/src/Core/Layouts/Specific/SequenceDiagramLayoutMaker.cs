/*
 * Splits the shared items list into lifelines, sequence actions and lifeline items, and sorts the
 * last two by reading order. DoLayout calls the three filters in turn, and items must be assigned
 * before it runs.
 */
using System.Collections.Generic;
using System.Linq;
using SkiaSharp;
using ElleRen.Core.DiagramItems.Uml;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Layouts.Specific;

public class SequenceDiagramLayoutMaker
{
    protected List< IConcreteDiagramElement > items;

    public void DoLayout()
    {
        List< ConcreteUmlLifeline > lifelines = GetLifelines();
        List< ConcreteUmlSequenceAction > actions = GetActions();
        List< IUmlLifelineItem > items = GetLifelineItems();
    }

    List< IUmlLifelineItem > GetLifelineItems()
    {
        // Sorted by ascending Y; OrderBy is stable, so items with equal Y keep their list order.
        List< IUmlLifelineItem > items = this.items.Where( x => x is IUmlLifelineItem ).Select( x => (IUmlLifelineItem) x ).OrderBy( x => x.Bounds.Y ).ToList();
        return items;
    }

    List< ConcreteUmlSequenceAction > GetActions()
    {
        // Example: an action numbered 2 at Y=10 and one numbered 1 at Y=50 come out as 1 then 2; Y
        // only breaks ties between equal numbers.
        List< ConcreteUmlSequenceAction > actions = items.Where( x => x is ConcreteUmlSequenceAction ).Select( x => (ConcreteUmlSequenceAction) x ).OrderBy( x => x.MessageNumber ).ThenBy( x => x.Bounds.Y ).ToList();
        return actions;
    }

    List< ConcreteUmlLifeline > GetLifelines()
    {
        // Lifelines keep their list order and are not sorted.
        return items.Where( x => x is ConcreteUmlLifeline ).Select( x => (ConcreteUmlLifeline) x ).ToList();
    }
}
