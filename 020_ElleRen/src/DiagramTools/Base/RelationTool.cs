/*
 * Abstract base for tools that draw relations between diagram elements on a canvas; subclasses
 * supply the relation through CreateRelationship and may narrow which elements it can join. With
 * the primary pen, PenDown creates the relation, binds its start to the element under the pen and
 * adds it to the diagram at once; PenMove drags the free end, and PenUp binds the end, decides
 * which ends are locked and which fields are used, and then selects the finished relation. With
 * the secondary pen, the pen positions are collected into a stroke, and on release a freehand
 * relation is built from it. GetDefaultCommand and GetDefaultCommandFor build creation commands
 * without any dragging. The reversed direction flag and the remembered items and fields are set in
 * PenDown and read in PenMove and PenUp, so one drag must begin with PenDown.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using ElleRen.Core.Commands;
using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.Diagramming.Tools.Settings;
using ElleRen.Core.DiagramItems;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.Geometry;
using ElleRen.Core.Layouts.Lines;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Fields;
using ElleRen.Core.SmartHelpers;
using ElleRen.Core.Utils;
using ElleRen.Drawing;
using GarreTix.Common.Drawing;
using GarreTix.Common.Geometry;
using Side = ElleRen.Core.Projecting.Side;

namespace ElleRen.Core.Diagramming.Tools.Base
{
	public abstract class RelationTool : Tool
	{
		/// <summary>
		/// Element under the secondary pen when a stroke starts; CreateFreehandRelation uses it as
		/// the FromItem. It is null when CanBeItemInRelation rejected that element.
		/// </summary>
		private IConcreteDiagramElement fromItem;
		/// <summary>
		/// Relation created by the last primary PenDown or by the last freehand stroke.
		/// </summary>
		protected ConcreteRelation editedRelationship;
		/// <summary>
		/// Refreshed on every PenDown from the tool settings. When true, the point where the drag
		/// starts fills ToItem and the point where it ends fills FromItem.
		/// </summary>
		private bool isReversedDirection;
		/// <summary>
		/// Item field that the relation's FromItem end binds to. PenDown resets both field slots,
		/// so a value never carries over from one drag to the next.
		/// </summary>
		private IItemField fromField;
		private IItemField toField;

		/// <summary>
		/// When a placement found by RelationPlacementHelper is exact and this returns true,
		/// GetDefaultCommand creates the relation without asking the user.
		/// </summary>
		public abstract bool IsSymmetric();

		/// <summary>
		/// Called once for every relation the tool builds, including once per selected element in a
		/// multiple selection.
		/// </summary>
		public abstract ConcreteRelation CreateRelationship();

		/// <summary>
		/// When false, a relation with no ToItem is still completed on release, and
		/// SetItemNearRelationEnds does not look for an element to put at the end.
		/// </summary>
		public virtual bool MustBeDefinedEndItem => true;

		/// <summary>
		/// The line style of the relation a relation tool drew last: the style that relations get
		/// where a diagram or a transition asks for the last used one.
		/// </summary>
		public static LineStyle LastUsedLineStyle { get; set; } = LineStyle.Default;

		public override bool AllowRightButtonPanning => false;

		protected IConcreteDiagramElement FromItem => fromItem;

		protected bool IsReversedDirection => isReversedDirection;
		protected IItemField FromField => fromField;
		protected IItemField ToField => toField;

		/// <summary>
		/// Whether a line dropped on a displayed field of an element is bound to that field.
		/// </summary>
		public virtual bool AllowLockToFields => true;

		public RelationTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
			: base(canvas, definition, parameters)
		{
			// While a relation is being dragged the tool cannot be swapped for a temporary one.
			AllowTemporaryTools = false;
		}

		public override SizeF GetDefaultSize()
		{
			return new SizeF(1, 1);
		}

		/// <summary>
		/// Any setting that is not a PathToolSetting with ReversedDirection, including a missing
		/// setting, leaves the normal direction.
		/// </summary>
		private void InitializeSettings()
		{
			isReversedDirection = false;
			ToolSetting setting = ToolSettingManager.Default.GetSettingsFor<Tool>(this, Name);

			if (setting is PathToolSetting && ((PathToolSetting)setting).Direction == PathDirectionType.ReversedDirection)
			{
				isReversedDirection = true;
			}
		}

		public override void PenDown(PenEventArgs e)
		{
			base.PenDown(e);

			// Settings are read on each press, so a changed direction setting takes effect from
			// the next drag.
			InitializeSettings();
			fromField = null;
			toField = null;

			System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Cross;

			if (e.Mode == PenMode.Primary)
			{
				ConcreteRelation relation = CreateRelationship();
				editedRelationship = relation;
				// The default style from the common tool settings is also recorded as the last
				// used style.
				relation.LineStyle = Canvas.CommonToolSettings.DefaultLineStyle;
				LastUsedLineStyle = relation.LineStyle;

				// The start binds only to an element that CanBeItemInRelation accepts. Otherwise
				// that end is set to null, and PenUp's SetItemNearRelationEnds may fill it later.
				IConcreteDiagramElement endElement = Canvas.GetEndElementForConnector(e.Location, relation, false);

				if (endElement != null && CanBeItemInRelation(endElement.ModelElement))
				{
					if (isReversedDirection)
					{
						relation.ToItem = endElement;
					}
					else
					{
						relation.FromItem = endElement;
					}
				}
				else
				{
					if (isReversedDirection)
					{
						relation.ToItem = null;
					}
					else
					{
						relation.FromItem = null;
					}
				}

				// Both end points start on the grid-snapped press point, so the line has zero
				// length until PenMove moves the free end.
				if (isReversedDirection)
				{
					relation.EndPoint = (PointF)Canvas.GridSettings.Apply(startPosition);
					relation.StartPoint = relation.EndPoint;
				}
				else
				{
					relation.StartPoint = (PointF)Canvas.GridSettings.Apply(startPosition);
					relation.EndPoint = relation.StartPoint;
				}

				// The start is locked when Shift or Alt is held, when the press lands on another
				// relation, or when it lands in the border band of a large enough element. The
				// locked StartPoint takes the raw, unsnapped press position.
				if (e.Modifiers.Shift || e.Modifiers.Alt || endElement is ConcreteRelation || (CanBeAutoLockedToBorder(endElement) && IsInLockToBorderPosition(endElement, startPosition)))
				{
					relation.StartPoint = (PointF)startPosition;
					relation.LockedStartPoint = true;
				}

				if (e.HoverField != null && e.HoverField.FieldObject is IItemField)
				{
					// A hovered field binds the start only when the press is outside the small box
					// at the element's center; a press in that box binds to the whole element.
					if (!GetSmallestCenterLockBounds(endElement).Contains(e.Location))
					{
						fromField = (IItemField)e.HoverField.FieldObject;
					}
					else
					{
						fromField = null;
					}
				}

				// In reversed mode the field picked at the press belongs to the relation's ToItem
				// end.
				if (isReversedDirection)
				{
					toField = fromField;
					fromField = null;
				}

				// The relation goes into the diagram through a command at press time, so it can be
				// seen while it is dragged.
				Canvas.Project.Execute(new CreateCommand(relation, Canvas.Diagram, Canvas.CommonToolSettings.DefaultElementProjectVisibility));
				Canvas.ActiveElement = relation;
			}
			else if (e.Mode == PenMode.Secondary)
			{
				// Secondary mode only records pen positions; the relation is built in PenUp by
				// CreateFreehandRelation.
				Canvas.CurrentStroke = new Stroke();
				Canvas.CurrentStroke.Points.Add(e.Location);

				if (e.OverElement != null && CanBeItemInRelation(e.OverElement.ModelElement))
				{
					fromItem = e.OverElement;
				}
				else
				{
					fromItem = null;
				}
			}
		}

		/// <summary>
		/// GetModelElement passes null for a missing element, so an override can be called with
		/// null.
		/// </summary>
		protected virtual bool CanBeItemInRelation(IModelElement item)
		{
			return true;
		}
		
		/// <summary>
		/// The cases are tried in order. First, an element that is not a container, or is an empty
		/// one, with nothing else selected gets a self relation. Next, a selection together with a
		/// hovered element gives one relation from each selected element to the hovered one; Shift
		/// swaps the ends. Last, RelationPlacementHelper proposes ends at the location. Null means
		/// that no relation is created.
		/// </summary>
		public override Command GetDefaultCommand(PointF location, IConcreteDiagramElement overItem)
		{
			if (overItem != null && (overItem.IsContainer == false || overItem.NestedElements.Count == 0))
			{
				if (Canvas.Selection.IsEmpty() || (Canvas.Selection.Count == 1 && Canvas.Selection.Element == overItem))
				{
					return CreateSelfRelationship(overItem);
				}
			}

			if (Canvas.Selection.Element != null && overItem != null)
			{
				if (Canvas.Selection.Count == 1)
				{
					ConcreteRelation relation = CreateRelationship();
					if (ShiftModifier)
					{
						relation.FromItem = overItem;
						relation.ToItem = Canvas.Selection.Element;
					}
					else
					{
						relation.FromItem = Canvas.Selection.Element;
						relation.ToItem = overItem;
					}
					relation.UpdatePoints();

					return new CreateCommand(relation, Canvas.Diagram, Canvas.CommonToolSettings.DefaultElementProjectVisibility);
				}
				// Each selected element gets its own relation and CreateCommand, and all of them
				// are returned as one combined command that names overItem.
				if (Canvas.Selection.Count > 1)
				{
					List<IConcreteDiagramElement> createdRelations = new List<IConcreteDiagramElement>();
					var commands = new List<ElleRen.Core.Commands.Command>();

					foreach (IConcreteDiagramElement element in Canvas.Selection.Elements)
					{
						ConcreteRelation relation = CreateRelationship();
						if (ShiftModifier)
						{
							relation.FromItem = overItem;
							relation.ToItem = element;
						}
						else
						{
							relation.FromItem = element;
							relation.ToItem = overItem;
						}

						if (isReversedDirection)
						{
							relation.Reverse();
						}

						relation.UpdatePoints();

						commands.Add(new CreateCommand(relation, Canvas.Diagram, Canvas.CommonToolSettings.DefaultElementProjectVisibility));
						createdRelations.Add(relation);
					}

					return new CombinedCreateCommand("CreateMultipleRelations", commands, createdRelations, overItem);
				}
			}

			RelationPlacementResult relationPlacementResult = new RelationPlacementHelper(Canvas.Diagram).GetPlacement(location);

			if (relationPlacementResult != null)
			{
				// The user is asked unless the placement is exact and the tool is symmetric. A
				// confirmed answer is rebuilt with its exact flag set to true; a cancelled one
				// gives null.
				if (!(relationPlacementResult.Exactly && IsSymmetric()))
				{
					// The program's handler asks the user and answers with the confirmed placement,
					// or with nothing when the user cancels.
					UserInputEventArgs request = new UserInputEventArgs("RelationInsert", relationPlacementResult);
					Canvas.RequestUserInput(request);
					if (request.CustomData is RelationPlacementResult confirmed)
					{
						relationPlacementResult = new RelationPlacementResult(confirmed.FromItem, confirmed.ToItem, true);
					}
					else
					{
						return null;
					}
				}

				ConcreteRelation relation = CreateRelationship();
				relation.FromItem = relationPlacementResult.FromItem;
				relation.ToItem = relationPlacementResult.ToItem;
				relation.UpdatePoints();

				return new CreateCommand(relation, Canvas.Diagram, Canvas.CommonToolSettings.DefaultElementProjectVisibility);
			}
			else
			{
				return null;
			}
		}

		/// <summary>
		/// A relation from the item back to itself, with both ends locked and the loop worked out
		/// on the item's top side.
		/// </summary>
		private Command CreateSelfRelationship(IConcreteDiagramElement item)
		{
			ConcreteRelation relation = CreateRelationship();
			relation.FromItem = item;
			relation.ToItem = item;

			relation.LockedStartPoint = true;
			relation.LockedEndPoint = true;

			relation.CalculateSelfRelation(item, Side.Top, 0, 40);
			relation.UpdatePoints();

			return new CreateCommand(relation, Canvas.Diagram, Canvas.CommonToolSettings.DefaultElementProjectVisibility);
		}

		/// <summary>
		/// Shift constraints are applied before the free end follows the snapped pen position. Any
		/// exception during a move is swallowed so that the drag goes on.
		/// </summary>
		public override void PenMove(PenEventArgs e)
		{
			base.PenMove(e);

			try
			{
				if (e.Mode == PenMode.Primary)
				{
					if (Canvas.ActiveElement is ConcreteRelation)
					{
						ApplyConstraints(e);
						ConcreteRelation relation = (ConcreteRelation)Canvas.ActiveElement;
						if (isReversedDirection)
						{
							relation.StartPoint = (PointF)Canvas.GridSettings.Apply(endPosition);
						}
						else
						{
							relation.EndPoint = (PointF)Canvas.GridSettings.Apply(endPosition);
						}
					}
				}
				else if (e.Mode == PenMode.Secondary)
				{
					if (Canvas.CurrentStroke != null)
					{
						Canvas.CurrentStroke.Points.Add(e.Location);
					}
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// Relations always qualify; other elements qualify when their width or height is over 30.
		/// A 20x40 element qualifies and a 20x20 one does not; null never qualifies.
		/// </summary>
		public static bool CanBeAutoLockedToBorder(IConcreteDiagramElement item)
		{
			return (item != null && !(item is ConcreteRelation) && (item.Bounds.Width > 30 || item.Bounds.Height > 30)) || item is ConcreteRelation;
		}

		public override void PenUp(PenEventArgs e)
		{
			base.PenUp(e);

			if (e.Mode == PenMode.Primary)
			{
				// A release without a relation in progress just clears the active element.
				if (!(Canvas.ActiveElement is ConcreteRelation))
				{
					Canvas.ActiveElement = null;
					return;
				}

				ConcreteRelation relation = (ConcreteRelation)Canvas.ActiveElement;
				if (relation != null)
				{
					ApplyConstraints(e);

					// The end bound at PenDown is ToItem in reversed mode and FromItem otherwise.
					IConcreteDiagramElement startElement = isReversedDirection ? relation.ToItem : relation.FromItem;
					IConcreteDiagramElement endElement = Canvas.GetEndElementForConnector(e.Location, relation, false);

					if (e.Modifiers.Shift || e.Modifiers.Alt || startElement is ConcreteRelation || (CanBeAutoLockedToBorder(startElement) && IsInLockToBorderPosition(startElement, startPosition)))
					{
						relation.LockedStartPoint = true;
					}

					if (e.Modifiers.Shift || e.Modifiers.Alt || e.OverElement is ConcreteRelation || (CanBeAutoLockedToBorder(endElement) && IsInLockToBorderPosition(endElement, endPosition)))
					{
						relation.LockedEndPoint = true;
					}

					// The drop element becomes the end only when both ends pass
					// CanBeItemsInRelation and, for an abstract relation model, CanBeEndItem
					// accepts it.
					if (endElement != null && CanBeItemsInRelation(GetModelElement(startElement), GetModelElement(endElement)))
					{
						if (!(relation.ModelElement is IAbstractRelation endRelation) || endRelation.CanBeEndItem(endElement.ModelElement))
						{
							if (isReversedDirection)
							{
								relation.FromItem = endElement;
							}
							else
							{
								relation.ToItem = endElement;
							}
						}
					}

					// Ends that are still empty may be filled from elements near the press and
					// drop points.
					SetItemNearRelationEnds(relation, e.Location);

					// The relation is completed only with a FromItem, and with a ToItem unless
					// MustBeDefinedEndItem is false. Otherwise the relation created at PenDown is
					// neither selected nor announced.
					if (relation.FromItem != null && (relation.ToItem != null || MustBeDefinedEndItem == false))
					{
						if (fromField != null || toField != null || (e.HoverField != null && e.HoverField.FieldObject != null))
						{
							// A field hovered at the drop outside the element's center box becomes
							// the end field: toField normally, or fromField in reversed mode.
							if (e.HoverField != null && e.HoverField.FieldObject is IItemField)
							{
								if (!GetSmallestCenterLockBounds(e.OverElement).Contains(e.Location))
								{
									var tempField = (IItemField)e.HoverField.FieldObject;

									if (isReversedDirection)
									{
										fromField = tempField;
									}
									else
									{
										toField = tempField;
									}
								}
							}

							if (fromField != null)
							{
								relation.FromFieldID = fromField.Uid;
							}

							if (toField != null)
							{
								relation.ToFieldID = toField.Uid;
							}
						}

						if (fromField != null || toField != null)
						{
							relation.LockedToFields = true;
						}

						// The order matters here: snap the end, compute where both ends meet the
						// element perimeters, build the line's points, and then update them.
						relation.EndPoint = (PointF)Canvas.GridSettings.Apply(endPosition);
						relation.CalculatePerimeterStartPosition(false);
						relation.CalculatePerimeterEndPosition(false);
						relation.InitializePointsOfRelationLine();
						relation.UpdatePoints();

						// A drop back onto the start element turns the line into a loop on that
						// element's left side, with both ends locked.
						if (relation.FromItem == relation.ToItem && relation.FromItem != null)
						{
							relation.CalculateSelfRelation(relation.FromItem, Side.Left, 0, 40);
							relation.LockedStartPoint = true;
							relation.LockedEndPoint = true;
							relation.UpdatePoints();
						}

						FixRelation(relation);

						Canvas.Selection.Element = Canvas.ActiveElement;
						Canvas.NotifyNewItemCreated(Canvas.ActiveElement, true);
					}
					else
					{
						relation = null;
					}
				}
				Canvas.ActiveElement = null;
			}
			else
			{
				if (Canvas.CurrentStroke != null)
				{
					CreateFreehandRelation(e);
				}
			}
		}

		/// <summary>
		/// A box centered on the element, with each side half of the element's side but at most 50.
		/// For bounds (0,0,300,80): width is 50 and height is 40, giving the rectangle
		/// (125,20,50,40).
		/// </summary>
		public static RectangleF GetSmallestCenterLockBounds(IConcreteDiagramElement hoverItem)
		{
			int width = (int)Math.Min(hoverItem.Bounds.Width / 2, 50);
			int height = (int)Math.Min(hoverItem.Bounds.Height / 2, 50);

			return new RectangleF(hoverItem.Bounds.X + hoverItem.Bounds.Width / 2 - width / 2, hoverItem.Bounds.Y + hoverItem.Bounds.Height / 2 - height / 2, width, height);
		}

		/// <summary>
		/// True for relations. For an element narrower or shorter than 100, the bounds are inflated
		/// by minus two thirds of the smaller side: for a 60x200 element that is minus 40. Larger
		/// elements use minus 50. A point outside the inflated rectangle counts as the border.
		/// </summary>
		public static bool IsInLockToBorderPosition(IConcreteDiagramElement hoverItem, Point hoverPosition)
		{
			if (hoverItem is ConcreteRelation)
			{
				return true;
			}

			if (hoverItem.Bounds.Width < 100 || hoverItem.Bounds.Height < 100)
			{
				return !DrawingUtils.InflateRectangle(hoverItem.Bounds, -Math.Min(hoverItem.Bounds.Width, hoverItem.Bounds.Height) / 3 * 2).Contains(hoverPosition);
			}

			return !DrawingUtils.InflateRectangle(hoverItem.Bounds, -50).Contains(hoverPosition);
		}

		/// <summary>
		/// The release point is added to the stroke, and RectangularLineCalculator turns the stroke
		/// into line points. The relation is created only when it has a valid FromItem and end and
		/// at least two points. The stroke is cleared in every case.
		/// </summary>
		private void CreateFreehandRelation(PenEventArgs e)
		{
			ConcreteRelation relation = CreateRelationship();
			editedRelationship = relation;
			relation.LineStyle = LineStyle.Freehand;

			relation.FromItem = fromItem;

			if (e.OverElement != null && CanBeItemsInRelation(GetModelElement(fromItem), GetModelElement(e.OverElement)))
			{
				// For an abstract relation model, the element under the release point must pass
				// CanBeEndItem before it becomes ToItem.
				if (!(relation.ModelElement is IAbstractRelation overRelation) || overRelation.CanBeEndItem(e.OverElement.ModelElement))
				{
					relation.ToItem = e.OverElement;
				}
			}
			
			Canvas.CurrentStroke.Points.Add(e.Location);
			
			List<PointF> linePoints = new RectangularLineCalculator().Calculate(Canvas.CurrentStroke.Points.ToList());
			
			relation.SetLinePoints(linePoints);

			if (relation.FromItem != null && (relation.ToItem != null || MustBeDefinedEndItem == false))
			{
				if (linePoints.Count > 1)
				{
					// Reverse runs before the end points are set, so the first stroke point stays
					// the StartPoint.
					if (isReversedDirection)
					{
						relation.Reverse();
					}

					relation.StartPoint = linePoints[0];
					relation.EndPoint = linePoints[linePoints.Count - 1];
					relation.CalculatePerimeterStartPosition(false);
					relation.CalculatePerimeterEndPosition(false);
					FixRelation(relation);

					Canvas.Selection.Element = Canvas.ActiveElement;
					Canvas.Project.Execute(new CreateCommand(relation, Canvas.Diagram, Canvas.CommonToolSettings.DefaultElementProjectVisibility));
					Canvas.NotifyNewItemCreated(Canvas.Selection.Element, true);
				}
			}
			Canvas.CurrentStroke = null;
		}
		
		/// <summary>
		/// When both ends are the same container, each end is moved to the element nearest its own
		/// point, which may be an element nested inside that container. Otherwise only the empty
		/// ends are filled. Every search goes through GetNearestElementAt with the arguments true
		/// and 60, and the local fromItem hides the field of the same name.
		/// </summary>
		private void SetItemNearRelationEnds(ConcreteRelation relation, Point location)
		{
			if (relation.FromItem != null && relation.FromItem == relation.ToItem && relation.FromItem.IsContainer)
			{
				IConcreteDiagramElement fromItem = Canvas.Diagram.GetNearestElementAt(relation, startPosition, true, 60);
				IConcreteDiagramElement toItem = Canvas.Diagram.GetNearestElementAt(relation, location, true, 60);

				if (fromItem != null && toItem != null)
				{
					if (isReversedDirection)
					{
						relation.FromItem = toItem;
						relation.ToItem = fromItem;
					}
					else
					{
						relation.FromItem = fromItem;
						relation.ToItem = toItem;
					}
				}
			}
			else
			{
				if (relation.FromItem == null)
				{
					IConcreteDiagramElement item = Canvas.Diagram.GetNearestElementAt(relation, relation.StartPoint, true, 60);

					if (isReversedDirection)
					{
						relation.ToItem = item;
					}
					else
					{
						relation.FromItem = item;
					}
				}

				if (MustBeDefinedEndItem && relation.ToItem == null)
				{
					var item = Canvas.Diagram.GetNearestElementAt(relation, relation.EndPoint, true, 60);
					if (isReversedDirection)
					{
						relation.FromItem = item;
					}
					else
					{
						relation.ToItem = item;
					}
				}
			}
		}

		private void FixRelation(ConcreteRelation relation)
		{

		}

		/// <summary>
		/// Last step before the created elements are added: tools may change them, or ask the user
		/// about them.
		/// </summary>
		protected virtual void AdjustCreation(IList<ConcreteDiagramElementBase> elements)
		{
		}

		/// <summary>
		/// Lets a missing end pass through the relation checks as a null model element.
		/// </summary>
		private IModelElement GetModelElement(IConcreteDiagramElement element)
		{
			if (element == null)
			{
				return null;
			}
			else
			{
				return element.ModelElement;
			}
		}

		protected virtual bool CanBeItemsInRelation(IModelElement fromElement, IModelElement toElement)
		{
			return CanBeItemInRelation(fromElement) && CanBeItemInRelation(toElement);
		}

		/// <summary>
		/// The start always goes back to the point where the drag began. With Shift held, the end
		/// moves to the nearest multiple of 45 degrees and keeps the drag length. For a drag from
		/// (0,0) to (100,40), the angle of about 21.8 rounds to 0, so the end becomes (108,0).
		/// </summary>
		protected override void ApplyConstraints(PenEventArgs e)
		{
			startPosition.X = originalStartPoint.X;
			startPosition.Y = originalStartPoint.Y;

			if (e.Modifiers.Shift)
			{
				Line line = new Line(startPosition, endPosition);
				double length = line.GetLength();
				double angle = Math.Round(line.GetAngle() / 45) * 45;
				Line roundedLine = new Line(startPosition,              MathUtils.DegreeToRad(angle), length);

				endPosition = Point.Round(roundedLine.EndPoint);
			}
		}

		/// <summary>
		/// A new, unbound relation on each call.
		/// </summary>
		public override IConcreteDiagramElement GetElement()
		{
			return CreateRelationship();
		}

		/// <summary>The relation that the tool creates, not yet attached to any element.</summary>
		public CreationResult<ConcreteRelation> CreateNewEntity()
		{
			return new CreationResult<ConcreteRelation>(CreateRelationship());
		}

		/// <summary>
		/// The command creating a relation from startItem to endItem through the given end points;
		/// lockPoints keeps those points where they are.
		/// </summary>
		public Command GetDefaultCommandFor(IConcreteDiagramElement startItem, IConcreteDiagramElement endItem, bool lockPoints, PointF startPoint, PointF endPoint)
		{
			// The end points are applied as given, and lockPoints locks both ends or neither.
			ConcreteRelation relation = CreateRelationship();
			relation.FromItem = startItem;
			relation.ToItem = endItem;
			relation.StartPoint = startPoint;
			relation.EndPoint = endPoint;
			relation.LockedStartPoint = lockPoints;
			relation.LockedEndPoint = lockPoints;
			relation.UpdatePoints();

			return new CreateCommand(relation, Canvas.Diagram, Canvas.CommonToolSettings.DefaultElementProjectVisibility);
		}
	}
}
