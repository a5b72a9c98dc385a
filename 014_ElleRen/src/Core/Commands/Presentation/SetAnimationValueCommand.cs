using System;
using ElleRen.Core.Diagrams.Presentation;

namespace ElleRen.Core.Commands.Presentation
{
	/// <summary>
	/// Sets one value of a slide's animation (its effect, duration, waits, whether it waits for a
	/// click); undo gives the former value back.
	/// </summary>
	public class SetAnimationValueCommand<T> : Command
	{
		private readonly Animation animation;
		private readonly Func<Animation, T> get;
		private readonly Action<Animation, T> set;
		private readonly T newValue;
		private T oldValue;

		public SetAnimationValueCommand(Animation animation, Func<Animation, T> get, Action<Animation, T> set, T value)
			: base(animation)
		{
			this.animation = animation;
			this.get = get;
			this.set = set;
			newValue = value;
		}

		public override Command Execute()
		{
			oldValue = get(animation);
			set(animation, newValue);
			return this;
		}

		public override void Undo()
		{
			set(animation, oldValue);
		}

		public override void Redo()
		{
			set(animation, newValue);
		}
	}
}
