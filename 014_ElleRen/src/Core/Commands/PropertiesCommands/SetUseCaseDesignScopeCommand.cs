/*
 * Sets a use case's design scope as an undoable change built on ChangeTrackedCommand.
 * SpecificExecute saves the current scope before applying the new one, so SpecificUndo can restore
 * it. SpecificRedo applies the new scope again without reading the old one.
 */
using ElleRen.Core.Commands.BaseCommands;
using ElleRen.Core.DiagramItems.UmlObjects;

namespace ElleRen.Core.Commands.PropertiesCommands
{
	public class SetUseCaseDesignScopeCommand : ChangeTrackedCommand
	{
		private UmlUseCase useCase;
		public UmlUseCase UseCase { get { return this.useCase; } }
		private Projecting.DesignScope oldDesignScope;
		private Projecting.DesignScope newDesignScope;

		public SetUseCaseDesignScopeCommand(UmlUseCase useCase, Projecting.DesignScope designScope)
			: base(useCase)
		{
			this.useCase = useCase;
			this.newDesignScope = designScope;
		}

		protected override void SpecificExecute()
		{
			this.oldDesignScope = this.UseCase.DesignScope;
			this.UseCase.DesignScope = this.newDesignScope;
		}

		protected override void SpecificUndo()
		{
			this.UseCase.DesignScope = this.oldDesignScope;
		}

		protected override void SpecificRedo()
		{
			this.UseCase.DesignScope = this.newDesignScope;
		}
	}
}
