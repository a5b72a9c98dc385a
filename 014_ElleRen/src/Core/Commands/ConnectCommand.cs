/*
 * Connects a set of elements to one target element, or disconnects them when the target is null.
 * It remembers each element's previous connection so Undo can reconnect it. When any item's
 * OrderIndex is not above the target's, the items are renumbered to follow the target.
 */
using System.Collections.Generic;
using System.Linq;
using ElleRen.Core.Projecting;
namespace ElleRen.Core.Commands
{
	public class ConnectCommand : Command
	{
		#region Properties

		IConcreteDiagramElement connectingTarget;
		public IConcreteDiagramElement ConnectingTarget
		{
			get { return connectingTarget; }
			private set { connectingTarget = value; }
		}

		private List<IConcreteDiagramElement> Items
		{
			get { return (List<IConcreteDiagramElement>)Parameter; }
		}

		/// <summary>
		/// Keyed by item, so each item is added once per Execute. Redo replaces this dictionary
		/// before running Execute again, because Add throws on a key that is already present.
		/// </summary>
		Dictionary<IConcreteDiagramElement, IConcreteDiagramElement> oldConnections =
			new Dictionary<IConcreteDiagramElement, IConcreteDiagramElement>();

		#endregion

		#region Constructors

		public ConnectCommand(IEnumerable<IConcreteDiagramElement> items, IConcreteDiagramElement connectingTarget)
			: base(items)
		{
			this.connectingTarget = connectingTarget;
		}

		#endregion

		#region Command Members

		public override Command Execute()
		{
			// Checked before any item changes, so it compares against the original order indexes.
			bool isReorderNeeded = IsReorderNeeded();
			int orderIndexDiff = 1;

			// Items are taken in ascending OrderIndex so their relative order survives
			// renumbering: with the target at 5 and items at 2 and 7, they become 6 and 7.
			foreach (IConcreteDiagramElement item in Items.OrderBy(x => x.OrderIndex))
			{
				IConcreteDiagramElement oldConnection = item.GetConnectedElement();
				oldConnections.Add(item, oldConnection);

				item.ConnectWith(connectingTarget);

				if (isReorderNeeded && connectingTarget != null)
				{
					item.OrderIndex = connectingTarget.OrderIndex + orderIndexDiff;
					orderIndexDiff++;
				}
			}

			return this;
		}

		public override void Undo()
		{
			foreach (var pair in oldConnections)
			{
				pair.Key.ConnectWith(pair.Value);
			}
		}

		public override void Redo()
		{
			oldConnections = new Dictionary<IConcreteDiagramElement, IConcreteDiagramElement>();
			Execute();
		}

		/// <summary>
		/// True as soon as one item's OrderIndex is at or below the target's; a null target never
		/// triggers reordering.
		/// </summary>
		bool IsReorderNeeded()
		{
			if (connectingTarget == null)
				return false;

			foreach (IConcreteDiagramElement item in Items)
			{
				if (item.OrderIndex <= connectingTarget.OrderIndex)
					return true;
			}

			return false;
		}

		public override string ToString()
		{
			if (connectingTarget == null)
				return "Unconnect";

			return string.Format("Connect To ({0})", connectingTarget.Name);
		}

		#endregion
	}
}
