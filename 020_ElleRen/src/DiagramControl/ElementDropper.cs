/*
 * Turns dropped diagram elements, or other dropped objects, into undoable commands on the diagram
 * the canvas currently shows. A group drop centers the group on the drop point and asks
 * GetDropConcreteItemCommand for one command per element, placing relations after the other
 * elements. When the model is not shared, it then points copied relations at the copied endpoints
 * and runs everything as one combined command. GetDropConcreteItemCommand handles each element in
 * one of four ways. A class dropped on a sequence or object diagram runs a conversion at once. A
 * drop that is not shared, or comes from another project, is cloned and pasted. A classifier
 * dropped on a lifeline or object becomes that target's classifier. Anything else is added,
 * together with any missing relation endpoints, in a grid-snapped spot inside a suitable
 * container.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using ElleRen.Core.Commands;
using ElleRen.Core.Commands.PropertiesCommands;
using ElleRen.Core.Diagramming.Tools.Common;
using ElleRen.Core.DiagramItems;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramItems.UmlObjects;
using ElleRen.Core.Diagrams;
using ElleRen.Core.Diagrams.UmlDiagrams;
using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.Layouts;
using ElleRen.Core.Utils;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Settings;
using ElleRen.Core.Projecting.Stereotypes;
using ElleRen.Dialogs.Clipboard;

namespace ElleRen.DiagramControl
{
    /// <summary>
    /// Keeps only the canvas; the diagram and project are read through it on every access, so a
    /// drop targets whatever diagram the canvas shows at that moment.
    /// </summary>
    public class ElementDropper
    {
        private CanvasProcessor diagramControl;
        public CanvasProcessor DiagramControl => diagramControl;

        private Diagram Diagram => diagramControl.Diagram;
        private Project Project => diagramControl.Project;

        public ElementDropper(CanvasProcessor control)
        {
            diagramControl = control;
        }

        /// <summary>
        /// contextPoint must have a value. The bounds of all dropped elements are centered on it:
        /// with contextPoint (200,100) and group bounds 80x40 the group rectangle starts at
        /// (160,80), and then the grid snaps its location and its size.
        /// </summary>
        public void DropConcreteItem(IEnumerable<IConcreteDiagramElement> contextElements, Point? contextPoint, GridSettings contextGridSettings, bool sharedModel, bool allowSpecialActions)
        {
            var selectBounds = DiagramMeasure.GetBounds(contextElements);
            var selectRect = new RectangleF
                                 {
                                     Location = new PointF(contextPoint.Value.X - selectBounds.Width / 2,
                                                           contextPoint.Value.Y - selectBounds.Height / 2),
                                     Size = selectBounds.Size
                                 };

            selectRect = contextGridSettings.ApplyOnlyForLocation(selectRect);
            selectRect = contextGridSettings.ApplyOnlyForSize(selectRect);

            // связь изначально могла быть добавлена до объектов, между которыми имеется связь,
            // поэтому надо линки обработать в самом конце, после создания этих объектов.
            var originalToCopyMapping = new Dictionary<IConcreteDiagramElement, IConcreteDiagramElement>();
            var commands = new List<Command>();

            // to preserve relationships consistency, relations should be linked to concrete items
            var orderedElements = contextElements.OrderBy(x => x is ConcreteRelation);

            // OrderBy is stable and false sorts before true, so the non-relations keep their order
            // and all come before the relations, and their commands are queued in that order.
            foreach (var element in orderedElements)
            {
                // The element's offset inside the group, moved to the new group corner and shifted
                // by half the element's size, gives the center point that
                // GetDropConcreteItemCommand expects, so the group keeps its internal layout.
                var realPoint = MathUtils.GetRelativeLocation(selectBounds, element.Bounds);
                realPoint.X += selectRect.Left + element.Bounds.Width / 2;
                realPoint.Y += selectRect.Top + element.Bounds.Height / 2;

                var drop = GetDropConcreteItemCommand(element, Point.Round(realPoint), contextGridSettings, sharedModel, allowSpecialActions);
                // Null means a diagram-specific action has already run for this element, so
                // nothing is queued or mapped for it.
                if (drop != null)
                {
                    var dropcommand = drop.Command;
                    commands.Add(dropcommand);
                    // Dictionary.Add throws on a duplicate key, so no element may appear twice in
                    // contextElements. A classifier retarget maps to a null copy.
                    originalToCopyMapping.Add(element, drop.CreatedElement);
                }
            }

            if (commands.Count > 0)
            {
                // The rebind commands are appended after every drop command, so the copied
                // relations and endpoints exist by the time the rebind commands run.
                if (!sharedModel) // if we are pasting elements add they become physical.. we should rebind relationships to them in right way
                    commands.AddRange(RebindElements(originalToCopyMapping));
            
                var combined = new CombinedCommand("DropElement", commands);
                Project.Execute(combined);
                
                DiagramControl.Invalidate();
            }
        }

        /// <summary>
        /// Points each copied relation at the copies of its endpoints when those endpoints were
        /// dropped in the same batch. An endpoint outside the batch is left as the copy has it, and
        /// entries that are not relations add nothing.
        /// </summary>
        private IEnumerable<Command> RebindElements(Dictionary<IConcreteDiagramElement, IConcreteDiagramElement> originalToCopyMapping)
            {
                var commands = new List<Command>();

                foreach (var pair in originalToCopyMapping)
                {
                    var oldRelation = pair.Key;
                    var newRelation = pair.Value;

                    if (oldRelation is ConcreteRelation)
                    {
                        var oldConcreteRelation = (ConcreteRelation)oldRelation;
                        var newConcreteRelation = (ConcreteRelation)newRelation;

                        if (originalToCopyMapping.ContainsKey(oldConcreteRelation.FromItem))
                        {
                            commands.Add(new SetFromItemCommand(
                                             newConcreteRelation,
                                             originalToCopyMapping[oldConcreteRelation.FromItem]));
                        }

                        if (originalToCopyMapping.ContainsKey(oldConcreteRelation.ToItem))
                        {
                            commands.Add(new SetToItemCommand(
                                             newConcreteRelation,
                                             originalToCopyMapping[oldConcreteRelation.ToItem]));
                        }
                    }
                }
                return commands;
            }

        /// <summary>
        /// A single-element drop with no group centering and no rebinding; the canvas is redrawn
        /// even when nothing was executed.
        /// </summary>
        public void DropConcreteItem(IConcreteDiagramElement contextElement, Point contextPoint, GridSettings contextGridSettings, bool sharedModel, bool allowSpecialActions)
        {
            var dropCommand = GetDropConcreteItemCommand(contextElement, contextPoint, contextGridSettings, sharedModel, allowSpecialActions);
            if (dropCommand != null)
            {
                var command = dropCommand.Command;
                Project.Execute(command);
            }

            DiagramControl.Invalidate();
        }

		/// <summary>
		/// Returns null only when a special action has already run. Otherwise the command is
		/// returned without being executed. CreatedElement is the element it will add, or null when
		/// the drop only sets the classifier of a lifeline or object under the point.
		/// </summary>
		public ElementDropResult GetDropConcreteItemCommand(IConcreteDiagramElement element, Point realPoint, GridSettings gridSettings, bool sharedModel = true, bool allowSpecialActions = true)
		{
            // A special action executes its own command immediately, outside any combined command
            // the caller is building.
            if (allowSpecialActions && DoDiagramSpecificActions(element, realPoint)) return null;

            // A drop that must not share the model, or that comes from another project, is treated
            // as a paste. The element is cloned, centered on the point, snapped to the grid and
            // inserted through the clipboard path at exactly that position.
            if (!sharedModel || element.Project != Project)
            {
                element = (IConcreteDiagramElement)ObjectUtils.CloneObject(element);

                element.Location = gridSettings.Apply(new PointF((float)realPoint.X - element.Bounds.Width / 2, (float)realPoint.Y - element.Bounds.Height / 2));
                element.Bounds = gridSettings.Apply(element.Bounds);


                var itemsToPaste = new List<IConcreteDiagramElement> { element };

                // The clone is brought into this project, together with the list it is pasted
                // with, before the insert command is built from that list.
                element.UpdateAfterDeserialization(itemsToPaste, Project, false, null);
                return new ElementDropResult(DiagramClipboardUtils.GetInsertItemsCommand(Project, Diagram, itemsToPaste, PasteType.KeepOriginalPosition), element);
            }

            if (element.ModelElement is not null && element.ModelElement is IClassifier)
            {
                var oe = Diagram.GetElementAt(realPoint, diagramControl.CommonToolSettings.RelationsAlwaysOnTop, diagramControl.IgnoreLabelsForSelection); // check for links from concrete items only

                var classifier = (IClassifier)element.ModelElement;
                // Dropping a classifier onto a lifeline or an object changes that target's
                // classifier and adds no shape, so the result carries no created element.
                if (oe is ConcreteUmlLifeline)
                {
                    return new ElementDropResult(new SetLifelineClassifierCommand((UmlLifeline)oe.ModelElement, classifier, ""), null);
                }
                if (oe is ConcreteUmlObject)
                {
                    return new ElementDropResult(new SetObjectClassifierCommand((UmlObject)oe.ModelElement, classifier, ""), null);
                }
            }

            var commands = new List<Command>();

            // Any relation endpoint missing from the diagram is added first: the from side 150
            // units above the drop point and the to side 150 below. For a drop at (300,200) that
            // puts them at (300,50) and (300,350).
            if (element.ModelElement is IAbstractRelation)
            {
                var relationship = (IAbstractRelation)element.ModelElement;
                if (relationship.FromItem is not null)
                {
                    if (!Diagram.Contains(relationship.FromItem))
                    {
                        commands.Add(new AddConcreteElementToDiagramCommand(
                                         Diagram,
                                         relationship.FromItem,
                                         new PointF(realPoint.X, realPoint.Y-150), diagramControl.CommonToolSettings));
                    }
                }
                if (relationship.ToItem is not null)
                {
                    if (!Diagram.Contains(relationship.ToItem))
                    {
                        commands.Add(new AddConcreteElementToDiagramCommand(
                                         Diagram,
                                         relationship.ToItem,
                                         new PointF(realPoint.X, realPoint.Y+150), diagramControl.CommonToolSettings));
                    }
                }
            }

            // create concrete element
            var defaultSize = element.GetDefaultBounds().Size;
			// The default-size rectangle is centered on the point, only its corner is snapped, and
			// the point is rebuilt from that corner. For example, point (103,57) with size 40x20
			// gives corner (83,47); if the grid moves it to (80,40), the point becomes (100,50).
			var newBounds = new RectangleF(new PointF(realPoint.X - defaultSize.Width / 2, realPoint.Y - defaultSize.Height / 2), defaultSize);
			newBounds.Location = gridSettings.Apply(newBounds.Location);
			realPoint = Point.Round(newBounds.Location);
			realPoint.Offset((int)defaultSize.Width / 2, (int)defaultSize.Height / 2);

            // The container is chosen from the snapped bounds. IsContainerInflationNeeded then
            // says whether that container must grow to hold them, and both results go into the add
            // command.
            var newParent = SelectionTool.GetSuitableContainer(Diagram,
                SelectionTool.GetContainerCandidates(Diagram, newBounds, realPoint, null, diagramControl.CommonToolSettings.AddingToContainerType, true),
                new List<IConcreteDiagramElement> { element });

            var requiredInflation = SelectionTool.IsContainerInflationNeeded(diagramControl, newParent, newBounds);
			commands.Add(new AddConcreteElementToDiagramCommand(Diagram, element.ModelElement, realPoint, newParent, requiredInflation));
			
			// The endpoint commands come before the element's own command, so a relation is added
			// after its ends.
			return new ElementDropResult(new CombinedCommand("AddElement", commands), element);
		}

		/// <summary>
		/// Any dropped object: a diagram element goes through GetDropConcreteItemCommand; anything
		/// else (a shape, a field ...) is handed to the element under the point that takes it, as one
		/// undoable command. Null when no element there takes it.
		/// </summary>
		public ElementDropResult GetDropAnyObjectToConcreteItemCommand(object obj, Point realPoint, GridSettings gridSettings, bool sharedModel = true, bool allowSpecialActions = true)
		{
			if (obj is IConcreteDiagramElement element)
				return GetDropConcreteItemCommand(element, realPoint, gridSettings, sharedModel, allowSpecialActions);

			var target = Diagram.GetElementAt(realPoint, diagramControl.CommonToolSettings.RelationsAlwaysOnTop, diagramControl.IgnoreLabelsForSelection);
			if (target == null)
				return null;
			// The grip area under the point goes both to the acceptance check and to the command,
			// so the target can decide by where on it the object landed.
			var overArea = target.GetGripTypeAt(realPoint);
			if (!target.CanBeObjectDroppedToThisElement(obj, overArea))
				return null;
			return new ElementDropResult(new DropObjectCommand(target, obj, overArea), null);
		}

		/// <summary>
		/// Hands the object to the element when executed (the element runs the change it makes);
		/// undo and redo go through the command the element ran.
		/// </summary>
		private class DropObjectCommand : Command
		{
			private readonly IConcreteDiagramElement target;
			private readonly object droppedObject;
			private readonly ElleRen.Core.DiagramRendering.Grips.ItemGrip overArea;
			/// <summary>
			/// Set only by Execute. It stays null when the target returns no result, and then Undo
			/// and Redo do nothing.
			/// </summary>
			private Command executedCommand;

			public DropObjectCommand(IConcreteDiagramElement target, object droppedObject, ElleRen.Core.DiagramRendering.Grips.ItemGrip overArea)
				: base(null)
			{
				this.target = target;
				this.droppedObject = droppedObject;
				this.overArea = overArea;
			}

			public override Command Execute()
			{
				executedCommand = target.DropObjectToThisElement(droppedObject, overArea)?.Command;
				return this;
			}

			public override void Undo() => executedCommand?.Undo();

			public override void Redo() => executedCommand?.Redo();
		}

        // handles special cases
        // return true if special handling this case is done
        private bool DoDiagramSpecificActions(IConcreteDiagramElement item, Point realPoint)
        {
            // On a sequence diagram a dropped class becomes a new lifeline that refers to it, and
            // on an object diagram a new object. Either one is created and executed here at once,
            // and true tells the caller to build no command.
            if (Diagram is UmlSequenceDiagram)
            {
                // on sequence diagram classes dropped are transferred to lifelines
                if (item is ConcreteUmlClass)
                {
                    var lifeline = new UmlLifeline(Project, Project.GetDefaultName(typeof(UmlLifeline), null));
                    var lifelineShape = new ConcreteUmlLifeline(lifeline) { Location = realPoint };
                    lifelineShape.ApplyBoundsConstraints();
                    lifeline.ClassifierReference = (UmlClass)item.ModelElement;

                    var createCommand = new CreateCommand(lifelineShape, Diagram, ElementProjectVisibility.Visible);
                    Project.Execute(createCommand);
                    return true; // action is special
                }
            }
            else if(Diagram is UmlObjectDiagram)
            {
                // on object diagram classes dropped are transferred to objects
                if (item is ConcreteUmlClass)
                {
                    var objectReference = new UmlObject(Project, Project.GetDefaultName(typeof(UmlObject), null));
                    var objectShape = new ConcreteUmlObject(objectReference) { Location = realPoint };
                    objectShape.ApplyBoundsConstraints();
                    objectReference.ClassifierReference = (UmlClass) item.ModelElement;

                    var createCommand = new CreateCommand(objectShape, Diagram, ElementProjectVisibility.Visible);
                    Project.Execute(createCommand);
                    return true; // action is special
                }
            }
            return false;
        }
    }
}
