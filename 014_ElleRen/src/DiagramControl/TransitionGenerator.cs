/*
 * Builds undoable command sequences that add a transition to a diagram. A transition is an
 * optional new target element plus a relationship that links it with a source element.
 * GetCreateTransitionCommand creates and styles the target and places it in one of three ways: at
 * a given point, next to a context element chosen earlier through PlaceNewElementBelow or
 * PlaceNewElementAbove (pushing overlapping elements aside with move commands), or in the first
 * free spot found in a direction derived from the source's measured flows. It then appends the
 * relationship command from GetCreateRelationshipCommand. The new element and the new relationship
 * are also kept in fields that the last steps read and the properties expose. CreateRelationship
 * sets up a relation directly, without commands.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using GarreTix.Common.Commands;
using GarreTix.Common.Drawing;
using GarreTix.Common.Utils;
using ElleRen.Core.Commands;
using ElleRen.Core.Commands.ProjectTreeChanging;
using ElleRen.Core.Commands.Layout;
using ElleRen.Core.DiagramItems;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.Diagramming;
using ElleRen.Core.Diagramming.Measuring;
using ElleRen.Core.Diagramming.Tools.Base;
using ElleRen.Core.MetaModel;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Settings;
using ElleRen.Core.Projecting.Stereotypes;
using ElleRen.Core.Projecting.Styles;
using FlowDirection = ElleRen.Core.Diagramming.Measuring.FlowDirection;

namespace ElleRen.DiagramControl
{
	// Core's commands, which the combined command of a transition holds (the project-wide aliases name GarreTix's)
	using Command = ElleRen.Core.Commands.Command;
	using CombinedCommand = ElleRen.Core.Commands.CombinedCommand;

	public class TransitionGenerator
	{
		private Project project;
		private Diagram diagram;
		private ElementProjectVisibility defaultElementProjectVisibility;
		private LineStyle relationshipLineStyle;
		private AutoPathType autoPathType;
		/// <summary>
		/// Written by both relationship builders when they build a relation, so it holds the latest
		/// relation built by this instance.
		/// </summary>
		private ConcreteRelation createdRelationship;
		/// <summary>
		/// Set when GetCreateTransitionCommand creates a target element; if the field is still null
		/// after the relationship step, it takes the created relationship instead.
		/// </summary>
		private IConcreteDiagramElement mainNewElement;
		/// <summary>
		/// Context placement set by PlaceNewElementBelow or PlaceNewElementAbove; it is used only
		/// when no target point is given and the position is not None.
		/// </summary>
		private IConcreteDiagramElement contextElement;
		private FlowDirection contextPosition;

		public ElementProjectVisibility DefaultElementProjectVisibility
		{
			get => defaultElementProjectVisibility;
			set => defaultElementProjectVisibility = value;
		}

		public LineStyle RelationshipLineStyle
		{
			get => relationshipLineStyle;
			set => relationshipLineStyle = value;
		}

		public AutoPathType AutoPathType
		{
			get => autoPathType;
			set => autoPathType = value;
		}

		public ConcreteRelation CreatedRelationship => createdRelationship;

		public IConcreteDiagramElement MainNewElement => mainNewElement;

		public IConcreteDiagramElement ContextElement => contextElement;

		public FlowDirection ContextPosition => contextPosition;

		/// <summary>
		/// When set, each newly created non-relation element is snapped to the grid, first its
		/// location and then its size.
		/// </summary>
		public GridSettings GridSettings { get; set; } = null;

		/// <summary>
		/// The project is read from the diagram, so a null diagram leaves the project null as well.
		/// </summary>
		public TransitionGenerator(Diagram diagram, ElementProjectVisibility defaultElementProjectVisibility, LineStyle relationshipLineStyle, AutoPathType autoPathType)
		{
			this.project = diagram?.Project;
			this.diagram = diagram;
			this.defaultElementProjectVisibility = defaultElementProjectVisibility;
			this.relationshipLineStyle = relationshipLineStyle;
			this.autoPathType = autoPathType;
		}

		/// <summary>
		/// Returns null when there is no transition, or when the target type cannot be instantiated
		/// and no fallback type is given; otherwise returns one combined command whose main item is
		/// the new element, or the relationship when no element was created.
		/// </summary>
		public CombinedCreateCommand? GetCreateTransitionCommand(AllowedTransition transition, IConcreteDiagramElement sourceElement, IConcreteDiagramElement targetElement, PointF? targetPoint, string? targetElementName = null, ElementType fromTypeFallback = null, ElementType toTypeFallback = null)
		{
			if (transition == null)
			{
				return null;
			}

			List<Command> commands = new List<Command>();

			// A new target is created when none is passed in, or when the passed element's model
			// type differs from the type the transition leads to; in the second case the passed
			// element can still serve as the container.
			if (targetElement == null || targetElement.ModelElement.GetType() != transition.ToElement?.Type)
			{
				// create target element if it does not exist
				if (transition.ToElement?.Type != null)
				{
					ModelElement newElement;
					try
					{
						// The model type is built through its (project, name) constructor; without
						// a given name, the project supplies a default name for the type. If this
						// throws, the fallback type is tried instead, and a failure there is not
						// caught.
						newElement = (ModelElement)Activator.CreateInstance(transition.ToElement.Type, project, targetElementName ?? project.GetDefaultName(transition.ToElement.Type, (Stereotype)""));
					}
					catch
					{
						if (toTypeFallback?.Type != null)
						{
							newElement = (ModelElement)Activator.CreateInstance(toTypeFallback.Type, project, targetElementName ?? project.GetDefaultName(toTypeFallback.Type, (Stereotype)""));
						}
						else
						{
							return null;
						}
					}
					IConcreteDiagramElement concreteElement = newElement.CreateDiagramElement();
					concreteElement.SetDefaultSize();

					// The source's look is carried over: its style class takes precedence, and
					// otherwise a copy of its native style is used.
					if (!string.IsNullOrEmpty(sourceElement.StyleClass))
					{
						concreteElement.StyleClass = sourceElement.StyleClass;
					}
					else if (sourceElement.NativeStyle != null)
					{
						concreteElement.Style = new ItemStyle(sourceElement.NativeStyle);
					}

					// Only elements of the same type name inherit the source's size; other types
					// keep the default size set just above.
					if (concreteElement.TypeName == sourceElement.TypeName)
					{
						concreteElement.Size = sourceElement.Size;
					}

					if (targetPoint.HasValue)
					{
						// The target point becomes the element's centre: a point (200,150) with
						// 80x40 bounds gives the location (160,130).
						concreteElement.Location = new PointF(targetPoint.Value.X - (concreteElement.Bounds.Width / 2), targetPoint.Value.Y - (concreteElement.Bounds.Height / 2));
					}
					else if (contextElement != null && contextPosition != FlowDirection.None)
					{
						// Replaces the still empty list with the move commands that make room, so
						// they run before the element's CreateCommand.
						commands = PlaceItem(transition, sourceElement, contextElement, contextPosition, concreteElement);
					}
					else
					{
						PlaceItem(transition, sourceElement, concreteElement);
					}

					if (!string.IsNullOrWhiteSpace(transition.ToStereotype))
					{
						concreteElement.AddStereotype(transition.ToStereotype);
					}

					mainNewElement = concreteElement;

					// Snapping runs after placement, so it adjusts the position that was just
					// computed.
					if (GridSettings != null)
					{
						if (concreteElement != null && !(concreteElement is ConcreteRelation))
						{
							concreteElement.Bounds = GridSettings.ApplyOnlyForLocation(concreteElement.Bounds);
							concreteElement.Bounds = GridSettings.ApplyOnlyForSize(concreteElement.Bounds, false, false);
						}
					}

					// A mismatched target that is a container becomes the parent of the new
					// element, both in the diagram and in the model.
					if (targetElement != null && targetElement.IsContainer)
					{
						concreteElement.Container = targetElement;
						concreteElement.ModelElement.Owner = targetElement.ModelElement;
					}

					commands.Add(new CreateCommand(concreteElement, diagram, defaultElementProjectVisibility));

					// Only elements placed automatically join the source's container; an element
					// dropped at an explicit point does not.
					if (!targetPoint.HasValue)
					{
						if (sourceElement != null && sourceElement.Container != null)
						{
							commands.Add(new AddToContainerCommand(new List<IConcreteDiagramElement>() { concreteElement }, sourceElement.Container, true));
						}
					}
				}
			}

			// For a reversed transition the new (or passed) element becomes the relation's start
			// and the source its end. The last argument is true exactly when no target element was
			// passed in.
			if (transition.IsReversed)
			{
				commands.Add(GetCreateRelationshipCommand(transition.Relationship, transition.RelationshipDefinition, mainNewElement ?? targetElement, sourceElement, transition.CreationAction, targetElement == null));
			}
			else
			{
				commands.Add(GetCreateRelationshipCommand(transition.Relationship, transition.RelationshipDefinition, sourceElement, mainNewElement ?? targetElement, transition.CreationAction, targetElement == null));
			}

			if (mainNewElement == null)
			{
				mainNewElement = createdRelationship;
			}

			return new CombinedCreateCommand("CreateTransition", commands, mainNewElement);
		}

		/// <summary>
		/// Records where the next created element goes and returns the same instance, so the call
		/// can be chained before GetCreateTransitionCommand.
		/// </summary>
		public TransitionGenerator PlaceNewElementBelow(IConcreteDiagramElement contextElement)
		{
			this.contextPosition = FlowDirection.Down;
			this.contextElement = contextElement;
			return this;
		}

		public TransitionGenerator PlaceNewElementAbove(IConcreteDiagramElement contextElement)
		{
			this.contextPosition = FlowDirection.Up;
			this.contextElement = contextElement;
			return this;
		}

		/// <summary>
		/// Places the item next to the context element with a 30-unit gap, after pushing aside
		/// whatever occupies the strip it needs. Example for Down: a context at (100,100) sized
		/// 120x60 and an item sized 80x40 make room of 40+30=70 below, and the item lands at
		/// X=100+(120-80)/2=120, Y=160+30=190.
		/// </summary>
		private List<Command> PlaceItem(AllowedTransition transition, IConcreteDiagramElement sourceElement, IConcreteDiagramElement contextElement, FlowDirection contextPosition, IConcreteDiagramElement placingItem)
		{
			List<Command> commands = new List<Command>();
			int newElementMargin = 30;
			switch (contextPosition)
			{
				case FlowDirection.Left:

					commands.AddRange(MakeSpaceOnLeft(contextElement.Bounds, placingItem.Size.Height + newElementMargin));

					placingItem.Bounds = new RectangleF(
						contextElement.Bounds.X - newElementMargin - placingItem.BaseElement.Width,
						contextElement.Bounds.Y + (contextElement.Bounds.Height - placingItem.Bounds.Height) / 2f,
						placingItem.Bounds.Width,
						placingItem.Bounds.Height
					);

					break;

				case FlowDirection.Right:

					commands.AddRange(MakeSpaceOnRight(contextElement.Bounds, placingItem.Size.Height + newElementMargin));

					placingItem.Bounds = new RectangleF(
						contextElement.Bounds.Right + newElementMargin,
						contextElement.Bounds.Y + (contextElement.Bounds.Height - placingItem.Bounds.Height) / 2f,
						placingItem.Bounds.Width,
						placingItem.Bounds.Height
					);

					break;

				case FlowDirection.Down:

					commands.AddRange(MakeSpaceBelow(contextElement.Bounds, placingItem.Size.Height + newElementMargin));

					placingItem.Bounds = new RectangleF(
						contextElement.Bounds.X + (contextElement.Bounds.Width - placingItem.Bounds.Width) / 2f,
						contextElement.Bounds.Bottom + newElementMargin,
						placingItem.Bounds.Width,
						placingItem.Bounds.Height
					);

					break;

				case FlowDirection.Up:

					commands.AddRange(MakeSpaceAbove(contextElement.Bounds, placingItem.Size.Height + newElementMargin));

					placingItem.Bounds = new RectangleF(
						contextElement.Bounds.X + (contextElement.Bounds.Width - placingItem.Bounds.Width) / 2f,
						contextElement.Bounds.Y - newElementMargin - placingItem.Bounds.Height,
						placingItem.Bounds.Width,
						placingItem.Bounds.Height
					);

					break;
			}
			return commands;
		}

		/// <summary>
		/// Pushes elements out of the needed rectangle in waves. Each wave moves every
		/// not-yet-moved, non-relation element that intersects the current rectangle. The next
		/// rectangle is their group bounds shifted by the offset, so elements they would now
		/// overlap get pushed too. The processed set moves each element at most once, and the loop
		/// ends when a wave finds nothing new.
		/// </summary>
		private List<Command> MakeSpace(RectangleF neededSpace, PointF offset)
		{
			List<Command> commands = new List<Command>();
			RectangleF rectToCheck = neededSpace;
			HashSet<IConcreteDiagramElement> processedElements = new HashSet<IConcreteDiagramElement>();
			while (true)
			{
				List<IConcreteDiagramElement> intersectingElements = diagram.GetAllIntersectingSelectableElements(rectToCheck, true)
					.Where(x => !(x is ConcreteRelation) && !processedElements.Contains(x)).ToList();

				if (intersectingElements.Count == 0)
				{
					break;
				}

				intersectingElements.ForEach(x => processedElements.Add(x));

				commands.AddRange(MoveElements(intersectingElements, offset));
				rectToCheck = ElementGroup.GetGroupBounds(intersectingElements);
				rectToCheck.Offset(offset);
			}

			return commands;
		}

		/// <summary>
		/// Each MakeSpace variant checks a strip as wide (or tall) as the needed space along the
		/// matching side of the bounds. It moves elements outward by that amount: positive X here,
		/// negative X on the left, positive Y below and negative Y above.
		/// </summary>
		private List<Command> MakeSpaceOnRight(RectangleF bounds, float neededSpace)
		{
			RectangleF neededSpaceRect = new RectangleF(bounds.Right, bounds.Y, neededSpace, bounds.Height);
			return MakeSpace(neededSpaceRect, new PointF(neededSpace, 0f));
		}

		private List<Command> MakeSpaceOnLeft(RectangleF bounds, float neededSpace)
		{
			RectangleF neededSpaceRect = new RectangleF(bounds.X - neededSpace, bounds.Y, neededSpace, bounds.Height);
			return MakeSpace(neededSpaceRect, new PointF(-neededSpace, 0f));
		}

		private List<Command> MakeSpaceBelow(RectangleF bounds, float neededSpace)
		{
			RectangleF neededSpaceRect = new RectangleF(bounds.X, bounds.Bottom, bounds.Width, neededSpace);
			return MakeSpace(neededSpaceRect, new PointF(0f, neededSpace));
		}

		private List<Command> MakeSpaceAbove(RectangleF bounds, float neededSpace)
		{
			RectangleF neededSpaceRect = new RectangleF(bounds.X, bounds.Y - neededSpace, bounds.Width, neededSpace);
			return MakeSpace(neededSpaceRect, new PointF(0f, -neededSpace));
		}

		/// <summary>
		/// All elements of one wave move together in a single MoveCommand.
		/// </summary>
		private List<Command> MoveElements(List<IConcreteDiagramElement> elements, PointF offset)
		{
			return new List<Command>(1) { new MoveCommand(elements, offset.X, offset.Y) };
		}

		/// <summary>
		/// Chooses a direction and distance for an automatically placed item. It starts from the
		/// source's preferred measured flow for the relationship type, reversed for reversed
		/// transitions. Without a flow it falls back to Right and 100 units, or to Down when the
		/// source sits in a vertical swimlane or in a container taller than it is wide. A
		/// non-Default preferred position from the transition overrides all of this.
		/// </summary>
		private void PlaceItem(AllowedTransition transition, IConcreteDiagramElement sourceElement, IConcreteDiagramElement placingItem)
		{
			ElementFlowMeasurer elementFlowMeasurer = new ElementFlowMeasurer();
			elementFlowMeasurer.Measure(sourceElement);
			MeasuredFlow flow = elementFlowMeasurer.GetPreferredFlow(transition.Relationship.Type);

			TransitionDirection direction = TransitionDirection.Right;
			float preferredDistance = 100f;

			if (flow != null)
			{
				// The distance also comes from the measured flow, so the new element keeps the
				// spacing the source's existing relations already use.
				direction = ConvertDirection(flow.Direction);

				if (transition.IsReversed)
				{
					direction = ReverseDirection(direction);
				}
				preferredDistance = (float)flow.Distance;
			}
			else
			{
				if (sourceElement.Container is IConcreteSwimlane swimlane)
				{
					if (swimlane.IsVertical)
					{
						direction = TransitionDirection.Down;
					}
				}
				else if (sourceElement.Container != null)
				{
					if (sourceElement.Container.Bounds.Width < sourceElement.Container.Bounds.Height)
					{
						direction = TransitionDirection.Down;
					}
				}
			}

			TransitionDirection preferredPosition = transition.GetPreferredPosition(sourceElement);
			if (preferredPosition != TransitionDirection.Default)
			{
				direction = preferredPosition;
			}

			// A direction outside these four cases leaves the item's bounds unchanged.
			switch (direction)
			{
				case TransitionDirection.Left:
					placingItem.Bounds = FindFreePositionOnLeft(sourceElement.Container, sourceElement.Bounds, placingItem.Size, preferredDistance);
					break;
				case TransitionDirection.Right:
					placingItem.Bounds = FindFreePositionOnRight(sourceElement.Container, sourceElement.Bounds, placingItem.Size, preferredDistance);
					break;
				case TransitionDirection.Down:
					placingItem.Bounds = FindFreePositionBellow(sourceElement.Container, sourceElement.Bounds, placingItem.Size, preferredDistance);
					break;
				case TransitionDirection.Up:
					placingItem.Bounds = FindFreePositionAbove(sourceElement.Container, sourceElement.Bounds, placingItem.Size, preferredDistance);
					break;
			}
		}

		/// <summary>
		/// Any value other than Left, Right and Up, including Default, maps to Up.
		/// </summary>
		private TransitionDirection ReverseDirection(TransitionDirection direction)
		{
			switch (direction)
			{
				case TransitionDirection.Left:
					return TransitionDirection.Right;
				case TransitionDirection.Right:
					return TransitionDirection.Left;
				case TransitionDirection.Up:
					return TransitionDirection.Down;
				case TransitionDirection.Down:
				default:
					return TransitionDirection.Up;
			}
		}

		/// <summary>
		/// Diagonal flows keep only their horizontal part; Down and all unlisted values map to
		/// Down.
		/// </summary>
		private TransitionDirection ConvertDirection(FlowDirection direction)
		{
			switch (direction)
			{
				case FlowDirection.Left:
					return TransitionDirection.Left;
				case FlowDirection.LeftDown:
					return TransitionDirection.Left;
				case FlowDirection.Right:
					return TransitionDirection.Right;
				case FlowDirection.RightDown:
					return TransitionDirection.Right;
				case FlowDirection.Up:
					return TransitionDirection.Up;
				case FlowDirection.Down:
				default:
					return TransitionDirection.Down;
			}
		}

		/// <summary>
		/// Maps a measured relative position onto a transition direction; unlisted positions count
		/// as Below.
		/// </summary>
		private TransitionDirection ConvertDirection(ElementPositionMeasurer.Position position)
		{
			switch (position)
			{
				case ElementPositionMeasurer.Position.Left:
					return TransitionDirection.Left;
				case ElementPositionMeasurer.Position.Right:
					return TransitionDirection.Right;
				case ElementPositionMeasurer.Position.Above:
					return TransitionDirection.Up;
				case ElementPositionMeasurer.Position.Below:
				default:
					return TransitionDirection.Down;
			}
		}

		/// <summary>
		/// Collects into the measurer every relationship in which this element is one end and the
		/// other end is set.
		/// </summary>
		private ElementPositionMeasurer CountPositions(IConcreteDiagramElement element)
		{
			ElementPositionMeasurer elementPositionMeasurer = new ElementPositionMeasurer();
			foreach (ConcreteRelation rel in element.Relationships)
			{
				if (((rel.FromItem == element) && (rel.ToItem != null)) || ((rel.FromItem != null) && (rel.ToItem == element)))
				{
					// count only relationships leading/coming from some other element
					elementPositionMeasurer.Add(rel.FromItem, rel.ToItem, rel);
				}
			}
			return elementPositionMeasurer;
		}

		/// <summary>
		/// Starts centred below the context at the preferred distance and shifts horizontally,
		/// alternating sides, by offsets 0, 10, -20, 30, -40 and so on. The loop stops only when
		/// IsEmptySpace accepts a candidate.
		/// </summary>
		public RectangleF FindFreePositionBellow(IConcreteDiagramElement container, RectangleF contextBounds, SizeF placedSize, float preferredDistance = 100f)
		{
			RectangleF bounds;

			int offsetX = 0;
			do
			{
				bounds = new RectangleF(contextBounds.X + offsetX + ((contextBounds.Width - placedSize.Width) / 2f), contextBounds.Bottom + preferredDistance,
					placedSize.Width, placedSize.Height);

				if (offsetX > 0)
				{
					offsetX = (-offsetX) - 10;
				}
				else
				{
					offsetX = (-offsetX) + 10;
				}
			}
			while (!IsEmptySpace(diagram, container, bounds));

			return bounds;
		}

		/// <summary>
		/// A candidate that touches the container's bounds is checked only against the container's
		/// children, with a 15-unit margin; any other candidate is checked against the whole
		/// diagram.
		/// </summary>
		private bool IsEmptySpace(Diagram diagram, IConcreteDiagramElement container, RectangleF bounds)
		{
			if (container != null && container.Bounds.IntersectsWith(bounds))
			{
				return IsEmptySpace(container, bounds, 15);
			}
			return diagram.IsEmptySpace(bounds);
		}

		/// <summary>
		/// The margin is added on every side, so 100x40 bounds become 130x70 before the test.
		/// RectangleF is a struct, so the caller's rectangle is unchanged. A container without
		/// children always passes.
		/// </summary>
		public bool IsEmptySpace(IConcreteDiagramElement container, RectangleF bounds, int withMargin)
		{
			bounds.Inflate(withMargin, withMargin);
			foreach (IConcreteDiagramElement child in container.NestedElements)
			{
				if (child.Bounds.IntersectsWith(bounds))
				{
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// Uses the same alternating horizontal shift as the search below. Once the shift's
		/// magnitude would exceed 1000 (after 101 steps), it returns to zero and the row moves
		/// vertically by 0, 50, -100, 150 and so on, so further rows are tried above and below.
		/// </summary>
		public RectangleF FindFreePositionAbove(IConcreteDiagramElement container, RectangleF contextBounds, SizeF placedSize, float preferredDistance = 100f)
		{
			RectangleF bounds;

			int offsetX = 0;
			int offsetY = 0;
			do
			{
				bounds = new RectangleF(
					contextBounds.X + offsetX + ((contextBounds.Width - placedSize.Width) / 2f),
					contextBounds.Y - placedSize.Height - preferredDistance + offsetY,
					placedSize.Width,
					placedSize.Height);

				if (offsetX > 0)
				{
					offsetX = (-offsetX) - 10;
				}
				else
				{
					offsetX = (-offsetX) + 10;
				}

				if (Math.Abs(offsetX) > 1000)
				{
					offsetX = 0;
					if (offsetY > 0)
					{
						offsetY = (-offsetY) - 50;
					}
					else
					{
						offsetY = (-offsetY) + 50;
					}
				}
			}
			while (!IsEmptySpace(diagram, container, bounds));

			return bounds;
		}

		/// <summary>
		/// Keeps the preferred distance to the right of the context and shifts vertically around
		/// its centre line by 0, 10, -20, 30 and so on.
		/// </summary>
		public RectangleF FindFreePositionOnRight(IConcreteDiagramElement container, RectangleF contextBounds, SizeF placedSize, float preferredDistance = 100f)
		{
			RectangleF bounds;

			int offsetY = 0;
			do
			{
				bounds = new RectangleF(contextBounds.Right + preferredDistance, contextBounds.Y + ((contextBounds.Height - placedSize.Height) / 2f) + offsetY,
					placedSize.Width, placedSize.Height);

				if (offsetY > 0)
				{
					offsetY = (-offsetY) - 10;
				}
				else
				{
					offsetY = (-offsetY) + 10;
				}
			}
			while (!IsEmptySpace(diagram, container, bounds));

			return bounds;
		}

		/// <summary>
		/// Mirrors the right-side search: the item's right edge stays at the preferred distance
		/// from the context's left edge.
		/// </summary>
		public RectangleF FindFreePositionOnLeft(IConcreteDiagramElement container, RectangleF contextBounds, SizeF placedSize, float preferredDistance = 100f)
		{
			RectangleF bounds;

			int offsetY = 0;
			do
			{
				bounds = new RectangleF(contextBounds.Left - placedSize.Width - preferredDistance, contextBounds.Y + ((contextBounds.Height - placedSize.Height) / 2f) + offsetY,
					placedSize.Width, placedSize.Height);

				if (offsetY > 0)
				{
					offsetY = (-offsetY) - 10;
				}
				else
				{
					offsetY = (-offsetY) + 10;
				}
			}
			while (!IsEmptySpace(diagram, container, bounds));

			return bounds;
		}

		/// <summary>
		/// Walks candidates around the context's centre, starting 100 units to the right and
		/// rotating in steps of 15. After a full turn the radius grows by 40 and the step becomes
		/// PI/20 times the new radius, about 22 at radius 140. The rotated point is used as the
		/// candidate's top-left corner.
		/// </summary>
		public RectangleF FindFreePositionAround(IConcreteDiagramElement container, RectangleF contextBounds, SizeF placedSize)
		{
			PointF center = DrawingUtils.GetCenterOfRectangle(contextBounds);
			RectangleF bounds;

			int distance = 100;
			float angle = 0f;
			float angleIncrease = 15;

			do
			{
				PointF point = MathUtils.RotatePoint(center, new PointF(center.X + distance, center.Y), angle);
				bounds = new RectangleF(point.X, point.Y, placedSize.Width, placedSize.Height);

				angle += angleIncrease;
				if (angle >= 360)
				{
					angle = 0;
					distance += 40;
					angleIncrease = (float)(Math.PI / 20 * distance);
				}
			}
			while (!IsEmptySpace(diagram, container, bounds));

			return bounds;
		}

		/// <summary>
		/// Returns null when either end is missing. The line style is chosen as follows: the
		/// generator's style when the diagram says Default and the generator does not say LastUsed;
		/// the tool's last used style when either side asks for LastUsed; otherwise the diagram's
		/// own style. The definition delegate and then the creation action run before any command
		/// is built.
		/// </summary>
		public CombinedCommand GetCreateRelationshipCommand(ElementType relationshipType, ElementAdditionalDefinitionDelegate relationshipDefinition, IConcreteDiagramElement from, IConcreteDiagramElement to, Action<IConcreteDiagramElement, IConcreteDiagramElement, bool, ConcreteRelation> creationAction, bool targetElementExists)
		{
			if (from == null || to == null)
			{
				return null;
			}

			List<Command> commands = new List<Command>();
			IModelElement element = (IModelElement)Activator.CreateInstance(relationshipType.Type, project, "");
			ConcreteRelation concreteRelation = (ConcreteRelation)element.CreateDiagramElement();
			List<IModelElement> relatedElements = element.CreateRelatedElements();

			if (diagram.DefaultLineStyle == LineStyle.Default && relationshipLineStyle != LineStyle.LastUsed)
			{
				concreteRelation.LineStyle = relationshipLineStyle;
			}
			else if (diagram.DefaultLineStyle == LineStyle.LastUsed || (diagram.DefaultLineStyle == LineStyle.Default && relationshipLineStyle == LineStyle.LastUsed))
			{
				concreteRelation.LineStyle = RelationTool.LastUsedLineStyle;
			}
			else
			{
				concreteRelation.LineStyle = diagram.DefaultLineStyle;
			}

			concreteRelation.AutoPath = autoPathType;
			relationshipDefinition?.Invoke(concreteRelation);
			creationAction?.Invoke(from, to, targetElementExists, concreteRelation);

			// Command order: set both ends, join a container, create the relation, and then add
			// any related model elements the relationship type produced.
			commands.Add(new SetFromItemCommand(concreteRelation, from));
			commands.Add(new SetToItemCommand(concreteRelation, to));

			// The start element's container wins; the end's container is used only when the start
			// has none.
			IConcreteDiagramElement container = from.Container ?? to.Container;
			if (container != null)
			{
				commands.Add(new AddToContainerCommand(new List<IConcreteDiagramElement>() { concreteRelation }, container, false));
			}

			commands.Add(new CreateCommand(concreteRelation, diagram, defaultElementProjectVisibility));
			if (relatedElements != null && relatedElements.Count > 0)
			{
				commands.Add(new AddModelElementsCommand(diagram.Project, relatedElements));
			}
			// Recorded when the command is built, before any of its commands run.
			createdRelationship = concreteRelation;

			return new CombinedCommand("CreateRelationship", commands);
		}

		/// <summary>
		/// Builds the same styled relation but applies it immediately, with no commands. When
		/// targetElementExists is true, the creation action receives null as its target.
		/// </summary>
		public ConcreteRelation CreateRelationship(ElementType relationshipType, ElementAdditionalDefinitionDelegate relationshipDefinition, IConcreteDiagramElement from, IConcreteDiagramElement to, Action<IConcreteDiagramElement, IConcreteDiagramElement, ConcreteRelation> creationAction, bool targetElementExists)
		{
			IModelElement element = (IModelElement)Activator.CreateInstance(relationshipType.Type, project, "");
			ConcreteRelation concreteRelation = (ConcreteRelation)element.CreateDiagramElement();

			if (diagram.DefaultLineStyle == LineStyle.Default && relationshipLineStyle != LineStyle.LastUsed)
			{
				concreteRelation.LineStyle = relationshipLineStyle;
			}
			else if (diagram.DefaultLineStyle == LineStyle.LastUsed || (diagram.DefaultLineStyle == LineStyle.Default && relationshipLineStyle == LineStyle.LastUsed))
			{
				concreteRelation.LineStyle = RelationTool.LastUsedLineStyle;
			}
			else
			{
				concreteRelation.LineStyle = diagram.DefaultLineStyle;
			}

			concreteRelation.AutoPath = autoPathType;
			relationshipDefinition?.Invoke(concreteRelation);

			if (targetElementExists)
			{
				creationAction?.Invoke(from, null, concreteRelation);
			}
			else
			{
				creationAction?.Invoke(from, to, concreteRelation);
			}

			concreteRelation.FromItem = from;
			concreteRelation.ToItem = to;
			// The relation lives in the nearest container shared by both ends, and its model owner
			// follows that container, becoming null when there is none.
			concreteRelation.Container = ContainerHelper.GetNearestCommonContainer(concreteRelation.FromItem, concreteRelation.ToItem);
			concreteRelation.ModelElement.Owner = concreteRelation.Container?.ModelElement;

			createdRelationship = concreteRelation;
			return createdRelationship;
		}
	}
}
