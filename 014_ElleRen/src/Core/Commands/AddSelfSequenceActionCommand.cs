/*
 * Creates a self-message, a sequence action that starts and ends on the same activation bar, from
 * whatever the user had selected. That can be an existing action between two bars, a bar, or a
 * lifeline, for which a new bar is first created. The action is placed 40 units below the previous
 * one and is 50 units tall. Placing it can lengthen the bar, shift lower elements down through
 * move commands, and grow every affected lifeline to a common bottom. Each element's layout is
 * saved before its first change. Undo reverses the moves and restores those layouts, and Redo
 * replays both in the reverse order.
 */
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
using ElleRen.Core.Diagramming.Tools.Common;
using ElleRen.Core.Projecting;
using Point = System.Drawing.Point;

namespace ElleRen.Core.Commands
{
    public class AddSelfSequenceActionCommand : DiagramCreationCommand, IDiagramItemLifeCycleCommand
    {
        /// <summary>
        /// Vertical gap kept below the previous action or bar.
        /// </summary>
        private readonly float defaultActionOffset = 40;
        /// <summary>
        /// Distance between the start and end points of a self-message.
        /// </summary>
        private readonly float defaultSelfActionHeight = 50;
        /// <summary>
        /// Lifelines to stretch to maxLifelineBottom once placement is done, together with the
        /// lifelines connected to them.
        /// </summary>
        private HashSet<ConcreteUmlBaseLifeline> affectedLifelines = new ();
        /// <summary>
        /// Move commands already executed during placement, kept so Undo and Redo can replay them.
        /// </summary>
        private List<Command> moveCommands = new();

        /// <summary>
        /// Layouts taken before each element's first change, which Undo restores. newLayouts is
        /// filled only during Undo, so Redo can reapply the post-execute layouts.
        /// </summary>
        private Dictionary<IConcreteDiagramElement, LocationSizeMemento> oldLayouts = new();
        private Dictionary<IConcreteDiagramElement, LocationSizeMemento> newLayouts = new();

        private UmlSequenceActionType actionType;
        private IConcreteDiagramElement contextElement;
        public IConcreteDiagramElement ContextElement
        {
            get { return contextElement; }
        }

        private ConcreteUmlSequenceAction createdConcreteSequenceAction;
        /// <summary>
        /// Starts at 0 and only grows, so lifelines are stretched and never shrunk.
        /// </summary>
        private float maxLifelineBottom;

        public AddSelfSequenceActionCommand(IConcreteDiagramElement contextElement, Diagram diagram, IElementEditor diagramControl,
            UmlSequenceActionType actionType = UmlSequenceActionType.Call)
            : base(diagram, diagramControl)
        {
            this.contextElement = contextElement;
            this.actionType = actionType;
        }

        protected override IConcreteDiagramElement SpecificExecute()
        {
            UmlSequenceAction modelElement = new UmlSequenceAction(
                Diagram.Project, Diagram.Project.GetDefaultName(typeof(UmlSequenceAction)));
            modelElement.ActionType = actionType;
            createdConcreteSequenceAction = modelElement.CreateTypedDiagramElement();

            if (contextElement is ConcreteUmlSequenceAction sequenceAction)
            {
                if (sequenceAction.FromItem is ConcreteUmlActivationBar && sequenceAction.ToItem is ConcreteUmlActivationBar toBar)
                {
                    // The new action goes 40 below the lower endpoint of the selected action:
                    // endpoints at 100 and 150 give 190.
                    CreateSelfSequenceAction(toBar, Math.Max(sequenceAction.StartPoint.Y, sequenceAction.EndPoint.Y) + defaultActionOffset);
                }
            }
            else if (contextElement is ConcreteUmlActivationBar barElement)
            {
                CreateSelfSequenceAction(barElement);
            }
            else if (contextElement is ConcreteUmlLifeline lifeline)
            {
                var newBar = CreateActivationBar(lifeline);
                CreateSelfSequenceAction(newBar);
            }

            AddCreatedElement(createdConcreteSequenceAction);

            // This must run after placement, because placement fills affectedLifelines and
            // maxLifelineBottom.
            UpdateLifelineSizes();
            return createdConcreteSequenceAction;
        }

        public override void Undo()
        {
            base.Undo();
            // Undo order is the base undo of created elements, then the moves, then the saved
            // layouts; Redo runs the same steps in reverse.
            foreach (var moveCommand in moveCommands)
            {
                moveCommand.Undo();
            }
            // The current layout is captured before the old one is restored, so Redo can bring it
            // back.
            newLayouts.Clear();
            foreach (KeyValuePair<IConcreteDiagramElement, LocationSizeMemento> kvp in oldLayouts)
            {
                newLayouts.Add(kvp.Key, kvp.Key.GetFullLayoutMemento(ItemGrip.NoneGrip));
                ((IMultiMementoOriginator)kvp.Key).SetMemento(kvp.Value);
            }
        }

        public override void Redo()
        {
            foreach (var moveCommand in moveCommands)
            {
                moveCommand.Redo();
            }            
            foreach (KeyValuePair<IConcreteDiagramElement, LocationSizeMemento> kvp in newLayouts)
            {
                ((IMultiMementoOriginator)kvp.Key).SetMemento(kvp.Value);
            }
            base.Redo();
        }

        private void UpdateLifelineSizes()
        {
            foreach (ConcreteUmlBaseLifeline lifeline in affectedLifelines)
            {
                SaveLayout(lifeline);
                // Keeps the top and sets the height so that the bottom equals maxLifelineBottom: Y
                // 20 and a maximum of 400 give height 380.
                lifeline.Bounds = new RectangleF(lifeline.X, lifeline.Y, lifeline.Width, maxLifelineBottom - lifeline.Y);
            }
        }


        /// <summary>
        /// Centres the bar on the lifeline's line, 40 below the lowest existing bar, or at the top
        /// of the nesting area if the lifeline has no bar. Top and height override these values
        /// when given.
        /// </summary>
        private ConcreteUmlActivationBar CreateActivationBar(ConcreteUmlBaseLifeline concreteUmlLifeline, float? top = null, float? height = null)
        {
            UmlActivationBar modelElement = new UmlActivationBar(concreteUmlLifeline.Project, "");
            modelElement.Name = concreteUmlLifeline.Project.GetDefaultName(modelElement);
            ConcreteUmlActivationBar activationBar = modelElement.CreateTypedDiagramElement();

            float actionStart;
            float actionY;
            float lifeLineX;
            RectangleF layoutRect;
            RectangleF nestingArea = concreteUmlLifeline.GetContainerNestingArea();
            actionStart = nestingArea.Top;
            ConcreteUmlActivationBar lastActivationBar = concreteUmlLifeline.NestedElements
                .OfType<ConcreteUmlActivationBar>()
                .OrderByDescending(x => x.Bottom).FirstOrDefault();
            actionY = lastActivationBar?.Bottom + defaultActionOffset ?? actionStart;

            lifeLineX = concreteUmlLifeline.GetLifeLineX();
            layoutRect = new RectangleF(lifeLineX - activationBar.Width / 2f, actionY, activationBar.Width, activationBar.Height);
            if (top.HasValue)
            {
                layoutRect.Y = top.Value;
            }

            if (height.HasValue)
            {
                layoutRect.Height = height.Value;
            }
            
            activationBar.Bounds = layoutRect;
            activationBar.Container = concreteUmlLifeline;
            // Registered as created, like the action itself, so the base command handles it on
            // Undo and Redo.
            AddCreatedElement(activationBar);
            return activationBar;
        }

        private void CreateSelfSequenceAction(ConcreteUmlActivationBar activationBar, float? actionY = null)
        {
            createdConcreteSequenceAction.FromItem = activationBar;
            createdConcreteSequenceAction.ToItem = activationBar;

            // The existing relationship on this bar with the greatest Y, excluding the new action.
            var lastAction = activationBar.Relationships
                .Where(x => x != createdConcreteSequenceAction)
                .OrderByDescending(x => x.Bounds.Y).FirstOrDefault();

            if (lastAction == null)
            {
                float y = actionY ?? activationBar.Bounds.Y;
                PlaceAndLockSelfSequenceAction(createdConcreteSequenceAction, y);
            }
            else
            {
                // Last action endpoints at 120 and 170 give 210, and the new action would then end
                // at 260.
                float lastActionBottom = Math.Max(lastAction.StartPoint.Y, lastAction.EndPoint.Y) + defaultActionOffset;
                float sequenceActionY = actionY ?? lastActionBottom;
                float sequenceActionBottom = sequenceActionY + defaultSelfActionHeight;
                // An action ending above the bar's top falls back to the bar's current bottom.
                if (sequenceActionBottom < activationBar.Bounds.Y)
                {
                    sequenceActionBottom = activationBar.Bounds.Bottom;
                }

                // The bar is lengthened only when the new action ends below it; its layout is
                // saved first so Undo can restore it.
                if (lastAction.Y < sequenceActionBottom && sequenceActionBottom > activationBar.Bottom)
                {
                    SaveLayout(activationBar);
                    activationBar.Bounds = new RectangleF(activationBar.X, activationBar.Y, activationBar.Width, sequenceActionBottom - activationBar.Y);
                }

                //If the new position of the SequenceAction is smaller than the current one, the current one needs
                //to be moved down before we can place the new one.
                if (actionY.HasValue)
                {
                    // With an explicit Y, elements are moved down by a vertical drag from
                    // actionY−1 to actionY+41 before placing. The command is executed at once and
                    // kept for Undo and Redo.
                    int left = (int)activationBar.Bounds.Left;
                    var command = MoveTool.GetVerticalMoveCommand(Diagram,
                        new PointF(left, (int)(actionY - 1)),
                        new Point(left, (int)((actionY + defaultActionOffset) + 1)), 
                        SkipOverlappingElements: true);
                    command.Execute();
                    moveCommands.Add(command);
                }
                PlaceAndLockSelfSequenceAction(createdConcreteSequenceAction, sequenceActionY);
            }
            createdConcreteSequenceAction.FixPerimeterPositions();
        }

        /// <summary>
        /// Only the first snapshot of an element is kept, so Undo returns to the state before the
        /// command even when an element changes more than once.
        /// </summary>
        private void SaveLayout(IConcreteDiagramElement element)
        {
            if (!oldLayouts.ContainsKey(element))
            {
                oldLayouts.Add(element, element.GetFullLayoutMemento(ItemGrip.NoneGrip));
            }
        }

        /// <summary>
        /// Locks both endpoints so layout won't move them. It runs them down the bar's right edge
        /// from y to y+50, then refreshes the action's geometry.
        /// </summary>
        private void PlaceAndLockSelfSequenceAction(ConcreteUmlSequenceAction concreteAction, float y)
        {
            concreteAction.StartPointAbsoluteLock = true;
            concreteAction.EndPointAbsoluteLock = true;
            concreteAction.LockedStartPoint = true;
            concreteAction.LockedEndPoint = true;
            concreteAction.IsSelfMessage = true;

            concreteAction.SetStartAndEndPoint(
                new PointF(concreteAction.FromItem.Bounds.Right, y),
                new PointF(concreteAction.FromItem.Bounds.Right, y + defaultSelfActionHeight));
            concreteAction.Bounds = new RectangleF(concreteAction.FromItem.Bounds.Right, y - 10, 50, y + defaultSelfActionHeight + 10);
            concreteAction.UpdateActionBounds();
            concreteAction.RefreshLayout();

            // The bars' lifelines are checked against the bar bottoms, which may have just been
            // extended.
            InflateLifelineIfNeeded(concreteAction.FromItem?.GetLifeline(), concreteAction.FromItem.Bounds.Bottom);
            InflateLifelineIfNeeded(concreteAction.ToItem?.GetLifeline(), concreteAction.ToItem.Bounds.Bottom);
        }

        private void InflateLifelineIfNeeded(ConcreteUmlBaseLifeline lifeline, float y)
        {
            if (lifeline == null)
            {
                return;
            }

            // Lifelines that already reach y are left alone. Otherwise the lifeline and all its
            // connected lifelines are queued, so they are stretched to the same bottom.
            if (lifeline.Bottom < y)
            {
                affectedLifelines.Add(lifeline);
                affectedLifelines.UnionWith(lifeline.GetAllConnectedLifelines());
                maxLifelineBottom = Math.Max(maxLifelineBottom, y);
            }
        }
    }
}
