using System.Collections.Generic;

using ElleRen.Core.Projecting;
using ElleRen.Core.DiagramItems;
using ElleRen.Types;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.Commands.CommandCategories;
using IPropertiesCommand = GarreTix.Common.Commands.CommandCategories.IPropertiesCommand;
using ElleRen.Core.Commands.Mementos;
using ElleRen.Core.DiagramRendering;

namespace ElleRen.Core.Commands {
	/// <summary>
	/// Command for modification of the visibility of diagram items.
	/// </summary>
	public class VisibilityCommand: GroupCommand<IUmlVisible> , IPropertiesCommand {
		#region properties

		private VisibilityType visibility;
		/// <summary>
		/// New visibility.
		/// </summary>
		public VisibilityType Visibility {
			get {
				return visibility;
			}
			set {
				visibility=value;
			}
		}

		/// <summary>
		/// Saved values of old visibilitys.
		/// </summary>
		protected Dictionary<IUmlVisible, VisibilityType> savedValues=new Dictionary<IUmlVisible, VisibilityType>();

		#endregion
		#region constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="VisibilityCommand"/> class.
		/// <see cref="GroupCommand&lt;IUmlVisible&gt;.GroupCommand(List&lt;IUmlVisible&gt;)"/>
		/// </summary>
		/// <param name="items">Items.</param>
		/// <param name="visibility"><see cref="Visibility"/></param>
		public VisibilityCommand(List<IUmlVisible> items, VisibilityType visibility) : base(items) {
			this.visibility=visibility;
		}

		public VisibilityCommand(IUmlVisible item, VisibilityType visibility) : this(new List<IUmlVisible> { item }, visibility) {
		}
		#endregion
		#region methods


		/// <summary>
		/// Null items are not skipped here, so the item list must contain no nulls; a duplicate
		/// item makes Add throw.
		/// </summary>
		public override Command Execute() {
			savedValues.Clear();
			foreach (IUmlVisible _item in Items.Items) {
				// Old values are captured again on every run, so Redo stays consistent after Undo.
				savedValues.Add(_item, _item.Visibility);
				_item.Visibility=visibility;
			}
			return this;
		}

		public override string ToString() {
			return "Visibility";
		}

		public override void Undo() {
			foreach (IUmlVisible _item in Items.Items) {
				// Every item must have a saved entry from Execute; a missing one throws.
				_item.Visibility=savedValues[_item];
			}
		}

		public override void Redo() {
			Execute();
		}

		#endregion
	}
}
