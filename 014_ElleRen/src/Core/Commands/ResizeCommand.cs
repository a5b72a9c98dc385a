/*
 * Grows or shrinks the bounds of a group of elements by a separate amount on each edge, saving
 * each element's old bounds so Undo can put them back.
 */
using System.Collections.Generic;
using System.Drawing;
using ElleRen.Core.Commands.CommandCategories;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Commands
{
	public class ResizeCommand : GroupCommand<IConcreteDiagramElement>, IBoundsCommand
	{
		private float left;
		private float right;
		private float top;
		private float bottom;

		public float Left
		{
			get {
				return left; 
			}
			set {
				left = value; 
			}
		} 

		public float Right
		{
			get {
				return right; 
			}
			set {
				right = value; 
			}
		} 

		public float Top
		{
			get {
				return top; 
			}
			set {
				top = value; 
			}
		} 

		public float Bottom
		{
			get {
				return bottom; 
			}
			set {
				bottom = value; 
			}
		}
		
		protected Dictionary<IConcreteDiagramElement,RectangleF> savedValues = new Dictionary<IConcreteDiagramElement, RectangleF>();
		
		public ResizeCommand(List<IConcreteDiagramElement> items, float left, float right, float top, float bottom)
		    : base(items)
		{
			this.left = left;
			this.right = right;
			this.top = top;
			this.bottom = bottom;
		}
		
		/// <summary>
		/// Splits the size change evenly between the two sides, so a width of 20 moves the left and
		/// right edges out by 10 each.
		/// </summary>
		public ResizeCommand(List<IConcreteDiagramElement> items, float width, float height)
		    : base(items)
		{
			left = width/2;
			right = width/2;
			top = height/2;
			bottom = height/2;
		}
		
		public override Command Execute()
		{
			// The saved bounds are rebuilt on every run, so Redo records the bounds as they are at
			// that moment. Because Add throws on a duplicate key, an item listed twice throws.
			savedValues.Clear();
			foreach (var item in Items.Items)
			{				
				savedValues.Add(item, item.Bounds);
				// With bounds (10,10,100,50) and left=right=5, top=bottom=2, the new bounds are
				// (5,8,110,54). Negative amounts shrink the element.
				item.Bounds = new RectangleF(item.Bounds.X - left, item.Bounds.Y - top, item.Bounds.Width+right+left, item.Bounds.Height+bottom+top);
			}
			
			return this;
		}
		
		public override string ToString()
		{
			return "Resize ("+left+", "+right+","+top+","+bottom +")";
		}
		
		public override void Undo()
		{
			foreach (var item in Items.Items)
			{
				item.Bounds = savedValues[item];
			}
		}
		
		public override void Redo()
		{
			Execute();
		}
	}
}
