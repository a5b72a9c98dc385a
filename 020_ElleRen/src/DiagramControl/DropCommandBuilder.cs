/*
 * Builds the undoable commands that create a diagram element linked to an existing one, and finds
 * where to put it. TransitionGenerator either makes a new element of the transition's target type
 * or reuses a matching target, then adds a relationship command, bundling both into one combined
 * command. When no drop point is given, ElementPositionCounter tallies on which side of the source
 * its existing relations lie, and the matching FindFreePosition method steps outward until the
 * diagram reports empty space. MainNewElement and CreatedRelationship are filled in as side
 * effects, so they hold values only after the corresponding call.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using ElleRen.Core.Commands;
using ElleRen.Core.MetaModel;
using ElleRen.Core.Projecting;
using ElleRen.Core.Utils;
using ElleRen.Core.Projecting.Stereotypes;
using ElleRen.Core.Projecting.Settings;
using ElleRen.Core.DiagramItems;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramItems.Stereotyping;

namespace ElleRen.DiagramControl
{
	/// <summary>
	/// Counts, over several element pairs, on which side of a main element each related element
	/// lies; the setters let callers seed counts, which only this class reads back.
	/// </summary>
	public class ElementPositionCounter
	{
		public int Left { private get; set; }

		public int Right { private get; set; }

		public int Above { private get; set; }

		public int Below { private get; set; }

		/// <summary>
		/// Classifies by the larger gap between the two bounding boxes: a related box 50 above and
		/// 20 to the left counts as Above. A tie takes the horizontal branch, so a pair whose boxes
		/// overlap on both axes adds no count.
		/// </summary>
		public void Add(IConcreteDiagramElement mainElement, IConcreteDiagramElement relatedElement)
		{
			float horizontalDistance = 0;
			float verticalduibtance = 0;

			if (relatedElement.Bounds.Right < mainElement.Bounds.X)
			{
				horizontalDistance = mainElement.Bounds.X - relatedElement.Bounds.Right;
			}
			else if (relatedElement.Bounds.Left > mainElement.Bounds.Right)
			{
				horizontalDistance = relatedElement.Bounds.X - mainElement.Bounds.Right;
			}

			if (relatedElement.Bounds.Bottom < mainElement.Bounds.Y)
			{
				verticalduibtance = mainElement.Bounds.Y - relatedElement.Bounds.Bottom;
			}
			else if (relatedElement.Bounds.Top > mainElement.Bounds.Bottom)
			{
				verticalduibtance = relatedElement.Bounds.Y - mainElement.Bounds.Bottom;
			}
		
			if (verticalduibtance > horizontalDistance)
			{
				if (relatedElement.Bounds.Bottom < mainElement.Bounds.Y)
				{
					Above++;
				}
				else if (relatedElement.Bounds.Top > mainElement.Bounds.Bottom)
				{
					Below++;
				}
			}
			else
			{
				if (relatedElement.Bounds.Right < mainElement.Bounds.X)
				{
					horizontalDistance = mainElement.Bounds.X - relatedElement.Bounds.Right;
					Left++;
				}
				else if (relatedElement.Bounds.Left > mainElement.Bounds.Right)
				{
					horizontalDistance = relatedElement.Bounds.X - mainElement.Bounds.Right;
					Right++;
				}
			}
		}

		public enum Position
		{
			Left,
			Right,
			Above,
			Below
		}

		/// <summary>
		/// A horizontal side wins only if it strictly beats the other three counts, otherwise Above
		/// or Below; e.g. Left 2, Right 0, Above 2, Below 1 gives Above, and all zeros give Below.
		/// With Left and Right tied, only Right is tested.
		/// </summary>
		public Position GetPreferredPosition()
		{
			if (Left > Right)
			{
				if (Left > Above && Left > Below) return Position.Left;
				if (Above > Below) return Position.Above;
				return Position.Below;
			}
			else
			{
				if (Right > Above && Right > Below) return Position.Right;
				if (Above > Below) return Position.Above;
				return Position.Below;
			}
		}
	}

	public class ElementDropResult
	{
		public Command Command { get; set; }
		public IConcreteDiagramElement CreatedElement { get; set; }

		public ElementDropResult(Command command, IConcreteDiagramElement createdElement)
		{
			this.Command = command;
			this.CreatedElement = createdElement;
		}
	}

	public enum ElementDropType { None, IndependentCopy, SharedModelCopy }

	public delegate void SimpleActionDelegate();

	/// <summary>
	/// Wraps either a plain action or a command delegate; each constructor sets one and leaves the
	/// other null, so callers test which is present.
	/// </summary>
	public class MenuAction
	{
		SimpleActionDelegate action;
		SimpleCommandDelegate command;

		public SimpleActionDelegate Action
		{
			get { return this.action; }
		}

		public SimpleCommandDelegate Command
		{
			get { return this.command; }
		}

		public MenuAction(SimpleActionDelegate action)
		{
			this.action = action;
		}

		public MenuAction(SimpleCommandDelegate command)
		{
			this.command = command;
		}
	}

	public class TransitionGenerator
	{
		Project project;
		ConcreteRelation createdRelationship;
		IConcreteDiagramElement mainNewElement;
		Diagram diagram;

		public ConcreteRelation CreatedRelationship
		{
			get { return this.createdRelationship; }
		}

		public IConcreteDiagramElement MainNewElement
		{
			get { return this.mainNewElement; }
		}

		public GridSettings GridSettings
		{
			get;
			set;
		}

		public TransitionGenerator(Diagram diagram)
		{
			this.project = diagram.Project;
			this.diagram = diagram;
		}

		/// <summary>
		/// A new element is made when there is no target or the target's model type differs from
		/// the transition's target type; otherwise the target itself becomes the main element and
		/// no create command is added. The relationship runs from source to main element, or the
		/// reverse when the transition is reversed.
		/// </summary>
		public CombinedCreateCommand GetCreateTransitionCommand(AllowedTransition transition, IConcreteDiagramElement sourceElement, IConcreteDiagramElement targetElement, PointF? targetPoint)
		{
			List<Command> commands = new List<Command>();

			if (targetElement == null || targetElement.ModelElement.GetType() != transition.ToElement.Type)
			{
				// Instantiates the model class through its (project, name) constructor with a
				// project default name, then takes its diagram representation.
				IConcreteDiagramElement newElement = ((ModelElement)Activator.CreateInstance(transition.ToElement.Type, project, project.GetDefaultName(transition.ToElement.Type, "")))
					.CreateDiagramElement();

				newElement.SetDefaultSize();

				// Centers the element on the drop point: an 80x40 element dropped at (200,150)
				// gets location (160,130).
				if (targetPoint != null)
				{
					newElement.Location = new PointF(targetPoint.Value.X - newElement.Bounds.Width / 2,
						targetPoint.Value.Y - newElement.Bounds.Height / 2);
				}
				else
				{
					PlaceItem(transition, sourceElement, newElement);
				}

				if (!string.IsNullOrWhiteSpace(transition.ToStereotype))
				{
					((IStereotypableElement)newElement).AddStereotype((Stereotype)transition.ToStereotype);
				}

				this.mainNewElement = newElement;

				// Grid snapping adjusts location first, then size; relations are not snapped.
				if (this.GridSettings != null && newElement != null && !(newElement is ConcreteRelation))
				{
					newElement.Bounds = GridSettings.ApplyOnlyForLocation(newElement.Bounds);
					newElement.Bounds = GridSettings.ApplyOnlyForSize(newElement.Bounds, false, false);
				}

				// A target of a different type that is a container becomes the new element's
				// container.
				if (targetElement != null && targetElement.IsContainer)
				{
					newElement.Container = targetElement;
				}

				commands.Add(new CreateCommand(newElement, diagram, Properties.Settings.Default.DefaultElementProjectVisibility));
			}
			else
			{
				this.mainNewElement = targetElement;
			}

			if (transition.IsReversed)
			{
				// The last argument is true only when no target element was given.
				commands.Add(GetCreateRelationshipCommand(transition.Relationship, transition.RelationshipDefinition, mainNewElement, sourceElement, transition.CreationAction, targetElement == null));
			}
			else
			{
				commands.Add(GetCreateRelationshipCommand(transition.Relationship, transition.RelationshipDefinition, sourceElement, mainNewElement, transition.CreationAction, targetElement == null));
			}

			return new CombinedCreateCommand("CreateTransition", commands, mainNewElement);
		}

		/// <summary>
		/// Only transitions preferring the forward direction are placed here; otherwise the element
		/// keeps the bounds it already has. The side most used by the source's existing relations
		/// decides where it goes.
		/// </summary>
		void PlaceItem(AllowedTransition transition, IConcreteDiagramElement sourceElement, IConcreteDiagramElement placingItem)
		{
			if (transition.PreferredDirection == TransitionDirection.Forward)
			{
				ElementPositionCounter c = CountPositions(sourceElement);

				switch (c.GetPreferredPosition())
				{
					case ElementPositionCounter.Position.Left: placingItem.Bounds = FindFreePositionOnLeft(sourceElement.Bounds, placingItem.Size); break;
					case ElementPositionCounter.Position.Right: placingItem.Bounds = FindFreePositionOnRight(sourceElement.Bounds, placingItem.Size); break;
					case ElementPositionCounter.Position.Below: placingItem.Bounds = FindFreePositionBellow(sourceElement.Bounds, placingItem.Size); break;
					case ElementPositionCounter.Position.Above: placingItem.Bounds = FindFreePositionAbove(sourceElement.Bounds, placingItem.Size); break;
				}
			}
		}

		/// <summary>
		/// Feeds into the counter each relation that has both ends set, one of them this element,
		/// always with its from item as the main element.
		/// </summary>
		ElementPositionCounter CountPositions(IConcreteDiagramElement element)
		{
			ElementPositionCounter pc = new ElementPositionCounter();

			foreach (ConcreteRelation rel in element.Relationships)
			{
				if ((rel.FromItem == element && rel.ToItem != null)
					|| (rel.FromItem != null && rel.ToItem == element))
				{
					pc.Add(rel.FromItem, rel.ToItem);
				}
			}

			return pc;
		}

		/// <summary>
		/// Tries a spot 100 units below, horizontally centered, shifting sideways by 0, 10, -20,
		/// 30, -40 and so on; it loops until the diagram reports empty space.
		/// </summary>
		public RectangleF FindFreePositionBellow(RectangleF contextBounds, SizeF placedSize)
		{
			RectangleF result;
			int shift = 0;

			do
			{
				result = new RectangleF(contextBounds.X + shift + (contextBounds.Width - placedSize.Width) / 2,
					contextBounds.Bottom + 100,
					placedSize.Width, placedSize.Height);

				if (shift > 0)
				{
					shift = -shift - 10;
				}
				else
				{
					shift = -shift + 10;
				}
			} while (!this.diagram.IsEmptySpace(result));

			return result;
		}

		/// <summary>
		/// Uses the same alternating sideways search 100 units above the context; once the offset
		/// passes 1000 it restarts at 0 and moves the row by a layer step of 50, -100, 150, -200
		/// and so on.
		/// </summary>
		public RectangleF FindFreePositionAbove(RectangleF contextBounds, SizeF placedSize)
		{
			RectangleF result;
			int shift = 0;
			int layerStep = 0;

			do
			{
				result = new RectangleF(contextBounds.X + shift + (contextBounds.Width - placedSize.Width) / 2,
					contextBounds.Y - placedSize.Height - 100 + layerStep,
					placedSize.Width, placedSize.Height);

				if (shift > 0)
				{
					shift = -shift - 10;
				}
				else
				{
					shift = -shift + 10;
				}

				if (Math.Abs(shift) > 1000)
				{
					shift = 0;

					if (layerStep > 0)
					{
						layerStep = -layerStep - 50;
					}
					else
					{
						layerStep = -layerStep + 50;
					}
				}
			} while (!this.diagram.IsEmptySpace(result));

			return result;
		}

		/// <summary>
		/// Places the item 100 units right of the context, vertically centered, with the same
		/// alternating vertical shift.
		/// </summary>
		public RectangleF FindFreePositionOnRight(RectangleF contextBounds, SizeF placedSize)
		{
			RectangleF result;
			int shift = 0;

			do
			{
				result = new RectangleF(contextBounds.Right + 100,
					contextBounds.Y + (contextBounds.Height - placedSize.Height) / 2 + shift,
					placedSize.Width, placedSize.Height);

				if (shift > 0)
				{
					shift = -shift - 10;
				}
				else
				{
					shift = -shift + 10;
				}
			} while (!this.diagram.IsEmptySpace(result));

			return result;
		}

		/// <summary>
		/// Mirrors FindFreePositionOnRight: the item's right edge ends 100 units left of the
		/// context.
		/// </summary>
		public RectangleF FindFreePositionOnLeft(RectangleF contextBounds, SizeF placedSize)
		{
			RectangleF result;
			int shift = 0;

			do
			{
				result = new RectangleF(contextBounds.Left - placedSize.Width - 100,
					contextBounds.Y + (contextBounds.Height - placedSize.Height) / 2 + shift,
					placedSize.Width, placedSize.Height);

				if (shift > 0)
				{
					shift = -shift - 10;
				}
				else
				{
					shift = -shift + 10;
				}
			} while (!this.diagram.IsEmptySpace(result));

			return result;
		}

		/// <summary>
		/// Walks a circle around the context's center, first at radius 100 in steps of 15; each
		/// full turn adds 40 to the radius and sets the step to pi/20 times the radius, so at
		/// radius 140 the step is about 22. The found rectangle's top-left corner sits on the
		/// circle.
		/// </summary>
		public RectangleF FindFreePositionAround(RectangleF contextBounds, SizeF placedSize)
		{
			PointF startPoint = DrawingUtils.GetCenterOfRectangle(contextBounds);
			RectangleF result;
			int rangePixels = 100;
			float currentAngle = 0;
			float step = 15;

			do
			{
				PointF startPointOnRange = new PointF(startPoint.X + rangePixels, startPoint.Y);
				PointF rotatedPoint = MathUtils.RotatePoint(startPoint, startPointOnRange, currentAngle);

				result = new RectangleF(rotatedPoint.X, rotatedPoint.Y,
					placedSize.Width, placedSize.Height);

				currentAngle += step;

				if (currentAngle >= 360) { currentAngle = 0; rangePixels += 40; step = (float)(Math.PI / 20 * rangePixels); }
			} while (!this.diagram.IsEmptySpace(result));

			return result;
		}
		
		/// <summary>
		/// Creates the relationship through its (project, name) constructor with an empty name,
		/// lets the definition delegate configure it, and runs the creation action with a null
		/// target when targetElementExists is true. The returned command sets the from item, then
		/// the to item, then adds the relationship to the diagram; CreatedRelationship is set
		/// before that command runs.
		/// </summary>
		public CombinedCommand GetCreateRelationshipCommand(
			ElementType relationshipType,
			ElementAdditionalDefinitionDelegate relationshipDefinition,
			IConcreteDiagramElement from,
			IConcreteDiagramElement to,
			Action<IConcreteDiagramElement, IConcreteDiagramElement, ConcreteRelation> creationAction,
			bool targetElementExists)
		{
			List<Command> commands = new List<Command>();

			ConcreteRelation newRelationship = (ConcreteRelation)((IAbstractRelation)Activator.CreateInstance(relationshipType.Type, project, ""))
				.CreateDiagramElement();

			if (relationshipDefinition != null)
			{
				relationshipDefinition(newRelationship);
			}

			if (creationAction != null)
			{
				if (targetElementExists)
				{
					creationAction(from, null, newRelationship);
				}
				else
				{
					creationAction(from, to, newRelationship);
				}
			}

			commands.Add(new SetFromItemCommand(newRelationship, from));
			commands.Add(new SetToItemCommand(newRelationship, to));
			commands.Add(new CreateCommand(newRelationship, diagram, Properties.Settings.Default.DefaultElementProjectVisibility));
			this.createdRelationship = newRelationship;

			return new CombinedCommand("CreateRelationship", commands);
		}
	}
}
