/*
 * Routes every auto-path relation whose bounds touch a given rectangle, as one undoable step made
 * of smaller commands. The constructor collects the relations and creates all subcommands at once,
 * so the work list and the shared DiagramMap come from the diagram as it stands when the command
 * is built, not when it runs. Execute, Undo and Redo forward to each stored subcommand. For each
 * relation the list first holds an endpoint adjustment and a rectangular cleanup. After every
 * relation has that first pair, the list holds an auto-path step and a second cleanup for each
 * relation.
 */
using GarreTix.Common.Geometry;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using ElleRen.Core.Algorithms.PathFinding;
using ElleRen.Core.DiagramItems;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.Geometry;
using ElleRen.Core.Projecting;
using ElleRen.Core.Utils;
namespace ElleRen.Core.Commands
{
	public class ApplyAutoPathsToDiagramCommand : Command
	{
		#region Properties

		private Diagram Diagram
		{
			get { return (Diagram)Parameter; }
		}

		/// <summary>
		/// Used only to pick relations: a relation qualifies when its Bounds intersect this
		/// rectangle.
		/// </summary>
		private Rectangle AffectedBounds { get; set; }

		#endregion

		#region Variables

		/// <summary>
		/// Filled once by PreExecute, and the order of this list is the order in which subcommands
		/// run.
		/// </summary>
		private List<GarreTix.Common.Commands.Command> subcommands = new List<GarreTix.Common.Commands.Command>();

		#endregion

		#region Constructors

		public ApplyAutoPathsToDiagramCommand(Diagram diagram, Rectangle affectedBounds)
			: base(diagram)
		{
			AffectedBounds = affectedBounds;
			// Subcommands must exist before Execute is called, because Execute, Undo and Redo only
			// walk this list.
			PreExecute();
		}

		#endregion

		#region Methods

		/// <summary>
		/// The map spans the bounds of the whole diagram, rounded to integer coordinates by
		/// Rectangle.Round.
		/// </summary>
		internal static DiagramMap BuildMap(Diagram diagram, List<ConcreteRelation> relations)
		{
			DiagramMapBuilder mapBuilder = new DiagramMapBuilder(diagram);
			Rectangle diagramBounds = Rectangle.Round(diagram.GetBounds());
			return mapBuilder.GetMap(diagramBounds);
		}

		private void PreExecute()
		{
			List<ConcreteRelation> affectedRelations = GetAffectedRelations();

			foreach (ConcreteRelation relation in affectedRelations)
			{
				subcommands.Add(new AdjustEndPointPositionsCommand(relation));
				subcommands.Add(new Layout.AdjustRectangularPointsCommand(relation, false));
			}

			// One map is built after the first loop and shared by every ApplyAutoPathCommand.
			// Nothing has executed yet at this point, so the map reflects the diagram before any
			// endpoint adjustment.
			DiagramMap map = BuildMap(Diagram, affectedRelations);

			foreach (ConcreteRelation relation in affectedRelations)
			{
				subcommands.Add(new ApplyAutoPathCommand(relation, Diagram, map));
				subcommands.Add(new Layout.AdjustRectangularPointsCommand(relation, false));
			}
		}

		private List<ConcreteRelation> GetAffectedRelations()
		{
			List<ConcreteRelation> affectedRelations = new List<ConcreteRelation>();
			IList<IConcreteDiagramElement> allElements = Diagram.AllElements;

			// Sorting by Uid gives a repeatable order, so the same diagram always produces the
			// same subcommand sequence.
			List<ConcreteRelation> relations = allElements
				.Where(x => x is ConcreteRelation)
				.Select(x => (ConcreteRelation)x)
				.OrderBy(x => x.Uid)
				.ToList();

			foreach (ConcreteRelation relation in relations)
			{
				// A relation with AutoPath None is left alone even when it lies inside the
				// rectangle.
				if (relation.AutoPath != AutoPathType.None)
				{
					if (relation.Bounds.IntersectsWith(AffectedBounds))
						affectedRelations.Add(relation);
				}
			}

			return affectedRelations;
		}

		/// <summary>
		/// Reports whether any segment between consecutive control points crosses one of the four
		/// edges of a shape other than the relation's two ends. A relation with fewer than two
		/// control points has no segments and yields false.
		/// </summary>
		private bool IsPathOverlapped(List<IConcreteDiagramElement> shapes, ConcreteRelation relation)
		{
			foreach (IConcreteDiagramElement shape in shapes)
			{
				if (shape != relation.FromItem && shape != relation.ToItem)
				{
					Line leftLine = new Line(shape.Bounds.X, shape.Bounds.Y, shape.Bounds.X, shape.Bounds.Bottom);
					Line rightLine = new Line(shape.Bounds.Right, shape.Bounds.Y, shape.Bounds.Right, shape.Bounds.Bottom);
					Line topLine = new Line(shape.Bounds.X, shape.Bounds.Y, shape.Bounds.Right, shape.Bounds.Y);
					Line bottomLine = new Line(shape.Bounds.X, shape.Bounds.Bottom, shape.Bounds.Right, shape.Bounds.Bottom);

					for (int i = 1; i < relation.ControlPoints.Count; i++)
					{
						Line segment = new Line(relation.ControlPoints[i - 1], relation.ControlPoints[i]);
						if (DrawingUtils.ExistsIntersectionBetween(segment, leftLine) ||
							DrawingUtils.ExistsIntersectionBetween(segment, rightLine) ||
							DrawingUtils.ExistsIntersectionBetween(segment, topLine) ||
							DrawingUtils.ExistsIntersectionBetween(segment, bottomLine))
						{
							return true;
						}
					}
				}
			}

			return false;
		}

		#endregion

		#region Command Members

		/// <summary>
		/// Runs the subcommands in list order, so every relation's endpoints are adjusted before
		/// any auto path is applied.
		/// </summary>
		public override Command Execute()
		{
			foreach (GarreTix.Common.Commands.Command subcommand in subcommands)
			{
				subcommand.Execute();
			}

			return this;
		}

		public override void Undo()
		{
			foreach (GarreTix.Common.Commands.Command subcommand in subcommands)
			{
				subcommand.Undo();
			}
		}

		public override void Redo()
		{
			foreach (GarreTix.Common.Commands.Command subcommand in subcommands)
			{
				subcommand.Redo();
			}
		}

		#endregion
	}
}
