/*
 * Sets or adds a rotation angle on a group of elements, keeping each element's prior angle so Undo
 * can restore it. Redo runs Execute again, which saves the angles anew first.
 */
using System.Collections.Generic;
using ElleRen.Core.Commands.CommandCategories;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Commands
{
	/// <summary>
	/// Rotates the specified items by an angle
	/// </summary>
	public class RotateCommand : GroupCommand<IConcreteDiagramElement> , IBoundsCommand
	{
		private float angle;

		public float Angle
		{
			get {
				return angle; 
			}
			private set {
				angle = value; 
			}
		}
		
		/// <summary>
		/// When true, angle is added to each item's current rotation, so 30 on an item at 45 gives
		/// 75. When false, every item is set to exactly 30.
		/// </summary>
		bool addAngle;
		protected Dictionary<IConcreteDiagramElement,float> savedValues = new Dictionary<IConcreteDiagramElement, float>();
		
		public RotateCommand(List<IConcreteDiagramElement> items, float angle, bool addAngle)
		    : base(items)
		{
			this.addAngle = addAngle;
			this.angle = angle;
		}

		public override Command Execute()
		{
			// The saved angles are cleared first so that a Redo does not fail on keys already
			// present.
			savedValues.Clear();
			foreach (var item in Items.Items)
			{				
				savedValues.Add(item, item.RotationAngle);
				if (addAngle)
				    item.RotationAngle += angle;
				else
                    item.RotationAngle = angle;
			}
				
			return this;
		}
		
		public override string ToString()
		{
			return "Rotate ("+angle+"°)";
		}
		
		public override void Undo()
		{
			foreach (var item in Items.Items)
			{
				item.RotationAngle = savedValues[item];
			}
		}
		
		public override void Redo()
		{
			Execute();
		}
	}
}
