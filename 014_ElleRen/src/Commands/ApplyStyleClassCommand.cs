using System.Collections.Generic;

using ElleRen.Core.Projecting;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.Commands.CommandCategories;
using IPropertiesCommand = GarreTix.Common.Commands.CommandCategories.IPropertiesCommand;
using ElleRen.Core.Commands.Mementos;
using ElleRen.Core.DiagramRendering;

namespace ElleRen.Core.Commands {
	/// <summary>
	/// Command for modification of style class of diagram items.
	/// </summary>
	public class ApplyStyleClassCommand: MementoGroupCommand<IModelElement>, IPropertiesCommand {

		#region properties

		private string styleClass;
		/// <summary>
		/// New style class.
		/// </summary>
		public string StyleClass {
			get {
				return styleClass;
			}
			set {
				styleClass=value;
			}
		}

		/// <summary>
		/// Consecutive style class changes may be merged into one undo step.
		/// </summary>
		public override bool IsAutoCumulative {
			get {
				return true;
			}
		}

		/// <summary>
		/// Saved values of old style classes.
		/// </summary>
		protected Dictionary<IModelElement, string> savedValues=new Dictionary<IModelElement, string>();
		protected Dictionary<IModelElement, ItemStyle> savedValues2=new Dictionary<IModelElement, ItemStyle>();

		#endregion

		#region constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="ApplyStyleClassCommand"/> class.
		/// </summary>
		/// <param name="items">Items.</param>
		/// <param name="styleClass">New style class.</param>
		public ApplyStyleClassCommand(List<IModelElement> items, string styleClass)
			: base(items) {

			this.styleClass=styleClass;
		}

		#endregion

		#region methods

		/// <summary>
		/// Both the old class and the old explicit style are saved, because applying a class clears
		/// the item's own style so the class takes effect.
		/// </summary>
		public override Command Execute() {
			savedValues.Clear();
			savedValues2.Clear();
			foreach (IModelElement _item in Items.Items) {
				if (_item != null) {
					// A duplicate item in the list would make Add throw.
					savedValues.Add(_item, _item.StyleClass);
					savedValues2.Add(_item, _item.Style);
					_item.StyleClass=styleClass;
					_item.Style=null;
				}
			}
			return this;
		}

		/// <summary>
		/// Null items were skipped in Execute, so they are skipped here too to avoid a missing key.
		/// </summary>
		public override void Undo() {
			foreach (IModelElement _item in Items.Items) {
				if (_item != null) {
					_item.StyleClass=savedValues[_item];
					_item.Style=savedValues2[_item];
				}
			}
		}

		/// <summary>
		/// Redo re-executes, which captures the current values again before reapplying.
		/// </summary>
		public override void Redo() {
			Execute();
		}

		public override string ToString() {
			return "Apply Style Class";
		}

		#endregion

	}
}
