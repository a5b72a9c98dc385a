/*
 * Records one grip drag on a diagram element from a start location to an end location and applies
 * it through the element's DoGripAction, together with the grid and resize settings. If Normalize
 * is set, the element is normalized afterwards.
 */
using ElleRen.Core.Commands.Mementos;
using ElleRen.Core.DiagramRendering.Grips;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Settings;
using System.Drawing;
namespace ElleRen.Core.Commands
{
	public class BoundsCommand : MementoCommand, Commands.CommandCategories.IBoundsCommand
	{
		#region Properties

		ItemGrip grip;
		public ItemGrip Grip
		{
			get { return grip; }
			private set { grip = value; }
		}

		/// <summary>
		/// The grip returned by DoGripAction, replaced on each Execute.
		/// </summary>
		ItemGrip newGrip;
		public ItemGrip NewGrip
		{
			get { return newGrip; }
			private set { newGrip = value; }
		}

		Point startLocation;
		public Point StartLocation
		{
			get { return startLocation; }
			private set { startLocation = value; }
		}

		Point endLocation;
		public Point EndLocation
		{
			get { return endLocation; }
			set { endLocation = value; }
		}

		GridSettings gridSettings;
		public GridSettings GridSettings
		{
			get { return gridSettings; }
			set { gridSettings = value; }
		}

		bool normalize;
		public bool Normalize
		{
			get { return normalize; }
			set { normalize = value; }
		}

		ChangeBoundsSettings settings;
		public ChangeBoundsSettings Settings
		{
			get { return settings; }
		}

		#endregion

		#region Constructors

		public BoundsCommand(IConcreteDiagramElement item, ItemGrip grip, Point startLocation, Point endLocation, LocationSizeMemento memento, GridSettings gridSettings, ChangeBoundsSettings settings)
			: base(item)
		{
			this.Grip = grip;
			this.StartLocation = startLocation;
			this.EndLocation = endLocation;
			this.memento = memento;
			this.gridSettings = gridSettings;
			this.settings = settings;
		}

		#endregion

		#region Command Members

		public override Command Execute()
		{
			// The base execution runs only when no memento was passed in; a memento supplied by
			// the caller is used as it is.
			if (memento == null)
				base.Execute();

			// The memento is cast to LocationSizeMemento, so any other type makes the cast throw.
			newGrip = ((IConcreteDiagramElement)MementoOriginator).DoGripAction(grip, startLocation, endLocation, (LocationSizeMemento)memento, gridSettings, settings);

			// Normalize stays false unless it is set through its property, because the constructor
			// never assigns it.
			if (normalize)
				((IConcreteDiagramElement)MementoOriginator).NormalizeAfterBoundsChange();

			return this;
		}

		public override string ToString()
		{
			return string.Format("Change Bounds ({0}) - [{1} -> {2}]", grip.ToString(), startLocation.ToString(), endLocation.ToString());
		}

		#endregion
	}
}
