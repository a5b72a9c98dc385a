using ElleRen.Core.Projecting;
using System.Linq;

namespace ElleRen.Core.SmartHelpers
{
    /// <summary>
    /// Stores whether two <see cref="IConcreteDiagramElement"/>s can be related, and a value indicating if they can only be
    /// related exactly in that order, and not the reverse.
    /// </summary>
	public class RelationPlacementResult
	{
		/// <summary>
		/// The fields are only assigned in the constructor; the private setters leave the result
		/// unchangeable from outside.
		/// </summary>
		IConcreteDiagramElement fromItem;
		IConcreteDiagramElement toItem;
		bool exactly;

        /// <summary>
        /// The origin <see cref="IConcreteDiagramElement"/>.
        /// </summary>
		public IConcreteDiagramElement FromItem
		{
			get { return fromItem; }
			private set { fromItem = value; }
		}

        /// <summary>
        /// The target <see cref="IConcreteDiagramElement"/>.
        /// </summary>
		public IConcreteDiagramElement ToItem
		{
			get { return toItem; }
			private set { toItem = value; }
		}

        /// <summary>
        /// Whether the <see cref="RelationPlacementResult"/> can only be formed exactly in that order.
        /// </summary>
		public bool Exactly
		{
			get { return exactly; }
			private set { exactly = value; }
		}

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="from">The origin <see cref="IConcreteDiagramElement"/>.</param>
        /// <param name="to">The target <see cref="IConcreteDiagramElement"/>.</param>
        /// <param name="exactly">Value determining whether the <see cref="RelationPlacementResult"/> can only be formed exactly in that order.</param>
		public RelationPlacementResult(IConcreteDiagramElement from, IConcreteDiagramElement to, bool exactly)
		{
			// No null check: either element may be stored as null and is returned as such.
			this.fromItem = from;
			this.toItem = to;
			// When false, the relation may also be formed with FromItem and ToItem swapped.
			this.exactly = exactly;
		}
	}
}
