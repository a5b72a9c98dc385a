using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using GarreTix.Common.Commands;
using ElleRen.Core.Commands.CommandCategories;
using ElleRen.Core.Commands.ContextCommands;
using ElleRen.Core.Commands.Mementos;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramItems.Uml;
using ElleRen.Core.DiagramRendering.Grips;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Commands
{
    /// <summary>
    /// Adds a message of a sequence diagram between each element of the list and the next one
    /// (activation bars or lifelines). A lifeline gets a new activation bar for the message; the
    /// message goes at the given height (where a tool dragged it) or else 40 below the lowest
    /// message or bar of its two ends, the bars grow to hold it and the lifelines to hold the
    /// bars. Undo takes the created items away and gives the bars and lifelines their former
    /// layout.
    /// </summary>
    public class AddSequenceActionCommand : DiagramCreationCommand, IDiagramItemLifeCycleCommand
    {
        private readonly float defaultActionOffset = 40;
        private readonly List<IConcreteDiagramElement> elements;
        private readonly UmlSequenceActionType actionType;
        private readonly float? actionY;

        /// <summary>
        /// oldLayouts holds each changed element's layout before this command; newLayouts is filled
        /// on undo so that redo can restore the changed layout.
        /// </summary>
        private readonly Dictionary<IConcreteDiagramElement, LocationSizeMemento> oldLayouts = new();
        private readonly Dictionary<IConcreteDiagramElement, LocationSizeMemento> newLayouts = new();

        public IList<IConcreteDiagramElement> Elements
        {
            get { return elements; }
        }

        public AddSequenceActionCommand(IEnumerable<IConcreteDiagramElement> elements, Diagram diagram, IElementEditor diagramControl,
            UmlSequenceActionType actionType = UmlSequenceActionType.Call, float? actionY = null)
            : base(diagram, diagramControl)
        {
            this.elements = elements.ToList();
            this.actionType = actionType;
            this.actionY = actionY;
        }

        protected override IConcreteDiagramElement SpecificExecute()
        {
            ConcreteUmlSequenceAction first = null;
            for (int i = 0; i + 1 < elements.Count; i++)
            {
                ConcreteUmlSequenceAction action = CreateAction(elements[i], elements[i + 1]);
                first ??= action;
            }
            return first;
        }

        private ConcreteUmlSequenceAction CreateAction(IConcreteDiagramElement from, IConcreteDiagramElement to)
        {
            if (!IsMessageEnd(from) || !IsMessageEnd(to))
                return null;
            float y = actionY ?? Math.Max(GetNextActionY(from), GetNextActionY(to));
            ConcreteUmlActivationBar fromBar = GetActivationBar(from, y);
            ConcreteUmlActivationBar toBar = GetActivationBar(to, y);

            UmlSequenceAction modelElement = new UmlSequenceAction(Diagram.Project, Diagram.Project.GetDefaultName(typeof(UmlSequenceAction)));
            modelElement.ActionType = actionType;
            ConcreteUmlSequenceAction action = modelElement.CreateTypedDiagramElement();
            action.FromItem = fromBar;
            action.ToItem = toBar;
            action.StartPointAbsoluteLock = true;
            action.EndPointAbsoluteLock = true;
            action.LockedStartPoint = true;
            action.LockedEndPoint = true;

            // The message leaves the side of its start bar that faces the end bar.
            bool toTheRight = fromBar.Bounds.X <= toBar.Bounds.X;
            action.SetStartAndEndPoint(
                new PointF(toTheRight ? fromBar.Bounds.Right : fromBar.Bounds.Left, y),
                new PointF(toTheRight ? toBar.Bounds.Left : toBar.Bounds.Right, y));
            action.UpdateActionBounds();
            action.RefreshLayout();
            AddCreatedElement(action);
            action.FixPerimeterPositions();

            GrowLifeline(fromBar);
            GrowLifeline(toBar);
            return action;
        }

        private static bool IsMessageEnd(IConcreteDiagramElement element)
        {
            return element is ConcreteUmlActivationBar || element is ConcreteUmlBaseLifeline;
        }

        /// <summary>
        /// 40 below the lower end of the element's lowest message, or below its lowest activation
        /// bar for a lifeline; the top of a bar or of the lifeline's nesting area when it has none.
        /// </summary>
        private float GetNextActionY(IConcreteDiagramElement element)
        {
            if (element is ConcreteUmlActivationBar bar)
            {
                var lastAction = bar.Relationships.OrderByDescending(x => Math.Max(x.StartPoint.Y, x.EndPoint.Y)).FirstOrDefault();
                return lastAction == null ? bar.Bounds.Y + defaultActionOffset / 2 : Math.Max(lastAction.StartPoint.Y, lastAction.EndPoint.Y) + defaultActionOffset;
            }
            ConcreteUmlBaseLifeline lifeline = (ConcreteUmlBaseLifeline)element;
            ConcreteUmlActivationBar lastBar = lifeline.NestedElements.OfType<ConcreteUmlActivationBar>().OrderByDescending(x => x.Bottom).FirstOrDefault();
            return lastBar == null ? lifeline.GetContainerNestingArea().Top + defaultActionOffset / 2 : lastBar.Bottom + defaultActionOffset;
        }

        /// <summary>
        /// The bar the message starts or ends at: the given bar grown to reach past y, or a new bar
        /// on the given lifeline around y.
        /// </summary>
        private ConcreteUmlActivationBar GetActivationBar(IConcreteDiagramElement element, float y)
        {
            if (element is ConcreteUmlActivationBar bar)
            {
                if (bar.Bottom < y + defaultActionOffset / 2)
                {
                    SaveLayout(bar);
                    bar.Bounds = new RectangleF(bar.X, bar.Y, bar.Width, y + defaultActionOffset / 2 - bar.Y);
                }
                return bar;
            }
            ConcreteUmlBaseLifeline lifeline = (ConcreteUmlBaseLifeline)element;
            UmlActivationBar modelElement = new UmlActivationBar(lifeline.Project, "");
            modelElement.Name = lifeline.Project.GetDefaultName(modelElement);
            ConcreteUmlActivationBar newBar = modelElement.CreateTypedDiagramElement();
            float lifeLineX = lifeline.GetLifeLineX();
            newBar.Bounds = new RectangleF(lifeLineX - newBar.Width / 2f, y - defaultActionOffset / 2, newBar.Width, Math.Max(newBar.Height, defaultActionOffset));
            // The lifeline lays its bars out from their preferred bounds, which the bar keeps below
            // the header.
            newBar.PreferredBounds = newBar.Bounds;
            newBar.Container = lifeline;
            AddCreatedElement(newBar);
            return newBar;
        }

        /// <summary>
        /// The bar's lifeline, and the lifelines connected to it, grow to the bar's bottom so their
        /// bottoms stay level.
        /// </summary>
        private void GrowLifeline(ConcreteUmlActivationBar bar)
        {
            ConcreteUmlBaseLifeline lifeline = bar.GetLifeline();
            if (lifeline == null || lifeline.Bottom >= bar.Bottom + defaultActionOffset)
                return;
            float bottom = bar.Bottom + defaultActionOffset;
            foreach (ConcreteUmlBaseLifeline line in new[] { lifeline }.Concat(lifeline.GetAllConnectedLifelines()).Distinct())
            {
                if (line.Bottom >= bottom)
                    continue;
                SaveLayout(line);
                line.Bounds = new RectangleF(line.X, line.Y, line.Width, bottom - line.Y);
            }
        }

        private void SaveLayout(IConcreteDiagramElement element)
        {
            // Only the first snapshot is kept, so undo returns the element to its state from
            // before the command ran.
            if (!oldLayouts.ContainsKey(element))
                oldLayouts.Add(element, element.GetFullLayoutMemento(ItemGrip.NoneGrip));
        }

        public override void Undo()
        {
            base.Undo();
            newLayouts.Clear();
            foreach (KeyValuePair<IConcreteDiagramElement, LocationSizeMemento> kvp in oldLayouts)
            {
                newLayouts.Add(kvp.Key, kvp.Key.GetFullLayoutMemento(ItemGrip.NoneGrip));
                ((IMultiMementoOriginator)kvp.Key).SetMemento(kvp.Value);
            }
        }

        public override void Redo()
        {
            foreach (KeyValuePair<IConcreteDiagramElement, LocationSizeMemento> kvp in newLayouts)
                ((IMultiMementoOriginator)kvp.Key).SetMemento(kvp.Value);
            base.Redo();
        }
    }
}
