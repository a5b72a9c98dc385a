using ElleRen.Core.Diagrams.Presentation;

namespace ElleRen.Core.Commands.Presentation
{
	/// <summary>
	/// Moves an animation of a slide from one place of its order to another; with a target index
	/// of -1 it removes the animation instead, and undo puts it back at its place.
	/// </summary>
	public class MoveAnimationCommand : Command
	{
		private readonly Slide slide;
		private readonly int fromIndex;
		private readonly int toIndex;
		private Animation removed;

		public MoveAnimationCommand(Slide slide, int fromIndex, int toIndex)
			: base(slide)
		{
			this.slide = slide;
			this.fromIndex = fromIndex;
			this.toIndex = toIndex;
		}

		public override Command Execute()
		{
			if (toIndex < 0)
			{
				removed = slide.Animations[fromIndex];
				slide.Animations.RemoveAt(fromIndex);
			}
			else
				slide.Animations.Move(fromIndex, toIndex);
			return this;
		}

		public override void Undo()
		{
			if (toIndex < 0)
				slide.Animations.Insert(fromIndex, removed);
			else
				slide.Animations.Move(toIndex, fromIndex);
		}

		public override void Redo()
		{
			Execute();
		}
	}
}
