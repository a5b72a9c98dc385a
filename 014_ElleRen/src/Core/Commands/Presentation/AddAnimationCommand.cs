using System.Collections.Generic;
using ElleRen.Core.Diagrams.Presentation;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Commands.Presentation
{
	/// <summary>
	/// Adds an animation of the given effect to the end of a slide's order, animating the given
	/// elements of the slide; undo takes it out again.
	/// </summary>
	public class AddAnimationCommand : Command
	{
		private readonly Slide slide;
		private readonly Animation animation;

		public AddAnimationCommand(Slide slide, AnimationType type, IEnumerable<IConcreteDiagramElement> elements)
			: base(slide)
		{
			this.slide = slide;
			animation = new Animation { Owner = slide, Type = type };
			foreach (IConcreteDiagramElement element in elements)
				animation.AnimatedElements.Add(element);
		}

		public Animation Animation
		{
			get { return animation; }
		}

		public override Command Execute()
		{
			Redo();
			return this;
		}

		public override void Undo()
		{
			slide.Animations.Remove(animation);
		}

		public override void Redo()
		{
			slide.Animations.Add(animation);
		}
	}
}
