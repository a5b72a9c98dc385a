/*
 * Reverses each relation in the list. Undo and Redo both just run Execute again, reversing each
 * relation once more.
 */
using System;
using System.Collections.Generic;
using ElleRen.Core.DiagramItems.Concrete;

namespace ElleRen.Core.Commands
{
	public class ReverseRelationCommand : Command
	{
		private List<ConcreteRelation> Relations
		{
			get
			{
				// Parameter holds the list passed to the constructor, so the cast depends on it
				// being that list type.
				return (List<ConcreteRelation>)Parameter;
			}
		}
		
		public ReverseRelationCommand(List<ConcreteRelation> relations)
		    : base(relations)
		{
		}
		
		public override Command Execute()
		{
			foreach (var relation in Relations)
			{
				relation.Reverse();
			}
			return this;
		}

		public override void Undo()
		{
			Execute();
		}
		
		public override void Redo()
		{
			Execute();
		}
	}
}
