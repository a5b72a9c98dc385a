/*
 * Builds and executes commands that put relations on the current diagram. These are an existing
 * model relation with a missing endpoint, transitions from dragged elements to a drop target, or a
 * new element connected to the dragged elements. Each public method collects its commands into one
 * CombinedCommand and executes it through the project as a single undo step, then redraws the
 * canvas. Where relations were created, their points are recomputed only after that execution.
 * AddRelationship finds a free spot through TransitionGenerator and hands over to
 * AddExistingConnection, while ConnectWithNewElement borrows ElementDropper to build the new
 * element.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using ElleRen.Core.Projecting;
using ElleRen.Core.DiagramItems;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramItems.UmlObjects;
using ElleRen.Core.Layouts;
using ElleRen.Core.Commands;
using ElleRen.Core.Diagrams.UmlDiagrams;
using ElleRen.Core.Utils;
using ElleRen.Core.Diagramming.Tools.Common;
using ElleRen.Core.Diagrams;
using ElleRen.Core.Diagramming;
using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.MetaModel;
using ElleRen.Core.Projecting.Settings;
using ElleRen.Dialogs.Clipboard;

namespace ElleRen.DiagramControl
{
	public class RelationshipBuilder
	{
        private CanvasProcessor diagramControl;
        public CanvasProcessor DiagramControl => diagramControl;

        private Diagram Diagram => diagramControl.Diagram;
        private Project Project => diagramControl.Project;
        private DiagramSelectionController Selection => diagramControl.Selection;

        #region Constructor

        public RelationshipBuilder(CanvasProcessor control)
        {
            diagramControl = control;
        }

        #endregion

        #region Add Relationship

        /// <summary>
        /// Searches for a 150x150 spot around the selected element, or around an empty rectangle
        /// when nothing is selected. For a generalization or realization whose from side is the
        /// selected element's model, the spot is searched above it; for other generalizations and
        /// realizations it is searched below.
        /// </summary>
        public void AddRelationship(IAbstractRelation relationship)
        {
            var elementSize = new SizeF(150, 150);
            var selectedElementBounds = RectangleF.Empty;
            if (Selection.Element != null) selectedElementBounds = Selection.Element.Bounds;

            PointF location;

            var generator = new TransitionGenerator(Diagram, diagramControl.CommonToolSettings.DefaultElementProjectVisibility, diagramControl.CommonToolSettings.DefaultLineStyle, diagramControl.CommonToolSettings.ConnectorsAutoPath);
            if (relationship is UmlGeneralization || relationship is UmlRealization)
            {
                if (Selection.Element != null && relationship.FromItem == Selection.Element.ModelElement)
                {
                    location = generator.FindFreePositionAbove(null, selectedElementBounds, elementSize).Location;
                }
                else
                {
                    location = generator.FindFreePositionBellow(null, selectedElementBounds, elementSize).Location;
                }
            }
            else
            {
                location = generator.FindFreePositionAround(null, selectedElementBounds, elementSize).Location;
            }

            // The found rectangle's corner is moved by half its size to its center, so a spot at
            // (300,100) becomes (375,175).
            location.X += elementSize.Width/2;
            location.Y += elementSize.Height/2;

            AddExistingConnection(relationship, location);
        }

        /// <summary>
        /// location must have a value whenever an endpoint is missing. At most one endpoint is
        /// added, because the to side is checked only when the from side is already on the diagram.
        /// The relation's own add command comes last.
        /// </summary>
        public void AddExistingConnection(IAbstractRelation relation, PointF? location)
        {
            var commands = new List<Command>();

            if (!Diagram.Contains(relation.FromItem))
            {
                commands.Add(new AddConcreteElementToDiagramCommand(Diagram, relation.FromItem, location.Value, diagramControl.CommonToolSettings));
            }
            else if (!Diagram.Contains(relation.ToItem))
            {
                commands.Add(new AddConcreteElementToDiagramCommand(Diagram, relation.ToItem, location.Value, diagramControl.CommonToolSettings));
            }

            commands.Add(new AddConcreteElementToDiagramCommand(Diagram, relation));

            var command = new CombinedCommand("AddExistingConnection", commands);
            DiagramControl.Project.Execute(command);
            DiagramControl.Invalidate();
        }

        /// <summary>
        /// The dragged group is centered on contextPoint and snapped the same way as in a group
        /// drop. Each element's new center then goes, with contextDropOverElement, to its own
        /// transition command.
        /// </summary>
        public void CreateTransition(AllowedTransition transition, GridSettings contextGridSettings, IEnumerable<IConcreteDiagramElement> contextDragElements, IConcreteDiagramElement contextDropOverElement, Point contextPoint)
        {
            var selectBounds = DiagramMeasure.GetBounds(contextDragElements);
            var selectRect = new RectangleF
                                 {
                                     Location = new PointF(contextPoint.X - selectBounds.Width / 2,
                                                           contextPoint.Y - selectBounds.Height / 2),
                                     Size = selectBounds.Size
                                 };

            selectRect = contextGridSettings.ApplyOnlyForLocation(selectRect);
            selectRect = contextGridSettings.ApplyOnlyForSize(selectRect);

            var commands = new List<Command>();
            var createdConnections = new List<ConcreteRelation>();
            IConcreteDiagramElement newElement = null;

            foreach(IConcreteDiagramElement element in contextDragElements)
            {
                var relativeLocation = MathUtils.GetRelativeLocation(selectBounds, element.Bounds);

                var location = new PointF
                                   {
                                       X = selectRect.Left + relativeLocation.X +
                                           element.Bounds.Width / 2,
                                       Y = selectRect.Top + relativeLocation.Y +
                                           element.Bounds.Height / 2
                                   };

                var point = Point.Round(location);

                // A fresh generator for each element, so the CreatedRelationship and
                // MainNewElement read below belong to this element's command.
                var generator = new TransitionGenerator(Diagram, diagramControl.CommonToolSettings.DefaultElementProjectVisibility, diagramControl.CommonToolSettings.DefaultLineStyle, diagramControl.CommonToolSettings.ConnectorsAutoPath) { GridSettings = contextGridSettings };
                var command = generator.GetCreateTransitionCommand(transition, element, contextDropOverElement, point);

                commands.Add(command);

                if (generator.CreatedRelationship != null)
                {
                    createdConnections.Add(generator.CreatedRelationship);
                }

                // When several new elements show a name, the last one wins and is the one put into
                // name editing.
                if(generator.MainNewElement.IsNameDisplayed)
                {
                    newElement = generator.MainNewElement;
                }
            }

            if (commands.Count > 0)
            {
                var combined = new CombinedCommand("CreateTransition", commands);
                DiagramControl.Project.Execute(combined);
                ////after control update all points (especially for connector)
                foreach (var relation in createdConnections)
                {
                    relation.UpdatePoints();
                }

                DiagramControl.Invalidate();

                // Editing starts only after execution and redraw, when the element is on the
                // diagram.
                if(newElement != null)
                {
                    ////start edit of this elements name
                    DiagramControl.SelectAndStartEdit(newElement);
                }
            }
        }

        /// <summary>
        /// contextPoint must have a value and contextDragElements at least one item. With
        /// sharedModel and allowSpecialActions both false, GetDropConcreteItemCommand skips the
        /// special actions and takes its clone path. CreatedElement is therefore a not-yet-added
        /// copy of the first dragged element.
        /// </summary>
        public void ConnectWithNewElement(GridSettings contextGridSettings, IEnumerable<IConcreteDiagramElement> contextDragElements, Point? contextPoint)
        {
            var createdConnections = new List<ConcreteRelation>();

            var commands = new List<Command>();

            var elementDropper = new ElementDropper(diagramControl);

            var createCommand = elementDropper.GetDropConcreteItemCommand(contextDragElements.FirstOrDefault(), contextPoint.Value,contextGridSettings, false, false);
            var command1 = createCommand.Command;
            commands.Add(command1);

            // Every dragged element, the first one included, gets a relation to that single copy.
            foreach (var element in contextDragElements)
            {
                if (createCommand.CreatedElement != null)
                {
                    var newElement = createCommand.CreatedElement;

                    // assign default name
                    newElement.Name = DiagramControl.Project.GetDefaultName(newElement.ModelElement);
                    // The name and custom ID are set on the copy before the combined command runs,
                    // so the inserted element already carries them.
                    newElement.ModelElement.CustomID = DiagramControl.Project.GetDefaultCustomID(newElement.ModelElement);

                    var relationType = Diagram.GetDefaultRelationshipType();
                    // When the diagram has no default relation type, the copy is still added but
                    // nothing connects to it.
                    if (relationType != ElementType.Unknown)
                    {
                        var generator = new TransitionGenerator(Diagram, diagramControl.CommonToolSettings.DefaultElementProjectVisibility, diagramControl.CommonToolSettings.DefaultLineStyle, diagramControl.CommonToolSettings.ConnectorsAutoPath);

                        // Each relation command follows the copy's insert command in the list, so
                        // its new end exists when it runs.
                        commands.Add(generator.GetCreateRelationshipCommand(relationType, null, element, newElement, null, false));

                        if (generator.CreatedRelationship is not null)
                        {
                            createdConnections.Add(generator.CreatedRelationship);
                        }
                    }
                }
            }

            if (commands.Count > 0)
            {
                var command = new CombinedCommand("ConnectWithNewElement", commands);
                DiagramControl.Project.Execute(command);

                //after control update all points (especially for connector)
                foreach (var relation in createdConnections)
                {
                    relation.UpdatePoints();
                }

                DiagramControl.Invalidate();
            }
        }
        #endregion

    }
}
