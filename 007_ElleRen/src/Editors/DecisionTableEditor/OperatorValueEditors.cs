/*
 * Edits a decision table condition cell as an operator plus a typed value, and reads or writes
 * both together as one ValueWithOperator. The abstract base builds a drop-down of operators docked
 * to the left of a value control that each subclass supplies. EditedContent joins the selected
 * operator with the subclass's EditedValue. The subclasses differ only in their value control and
 * in how a value moves to and from it: a date, a time of day, a decimal number or a text.
 */
using System;
using System.Linq;
using System.Windows.Forms;

using GarreTix.Controls.FastGrid;
using ElleRen.Core.DiagramItems.DecisionTable;

namespace ElleRen.Editors.DecisionTableEditor
{
	/// <summary>
	/// The decision table grid's editor of a condition cell that is compared with an operator: an
	/// operator list beside a value control; its content is a <see cref="ValueWithOperator"/>.
	/// </summary>
	public abstract class OperatorValueEditor : UserControl, IFastGridCustomEditor
	{
		private readonly ComboBox operatorComboBox = new ComboBox();

		/// <summary>
		/// The base constructor reads this to dock and add the control, so each subclass creates
		/// its control on first access and not in its own constructor.
		/// </summary>
		protected abstract Control ValueControl { get; }

		/// <summary>
		/// The value in the subclass's own type; given a value of another type, the date, time and
		/// number setters leave their control unchanged.
		/// </summary>
		protected abstract object EditedValue { get; set; }

		protected OperatorValueEditor(params DecisionTableValueOperator[] operators)
		{
			operatorComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
			operatorComboBox.Dock = DockStyle.Left;
			operatorComboBox.Width = 45;
			operatorComboBox.FormattingEnabled = true;
			// The list holds the operator enum values and only displays their signs, so
			// SelectedItem casts back to an operator and Items.Contains compares operators.
			operatorComboBox.Format += (s, e) => e.Value = ValueWithOperator.OperatorSign((DecisionTableValueOperator)e.ListItem);
			operatorComboBox.Items.AddRange(operators.Cast<object>().ToArray());
			// Selecting the first operator gives EditedContent an operator to read even before the
			// user picks one.
			operatorComboBox.SelectedIndex = 0;
			// The filling value control is added before the left-docked list, so the list keeps
			// its 45 pixels and the value control takes the remaining width.
			ValueControl.Dock = DockStyle.Fill;
			Controls.Add(ValueControl);
			Controls.Add(operatorComboBox);
		}

		/// <summary>
		/// Offers the six comparison operators; TextValueEditor passes its own shorter list
		/// instead.
		/// </summary>
		protected OperatorValueEditor()
			: this(DecisionTableValueOperator.Equals, DecisionTableValueOperator.NotEquals, DecisionTableValueOperator.LessThan,
				DecisionTableValueOperator.LessOrEquals, DecisionTableValueOperator.GreaterThan, DecisionTableValueOperator.GreaterOrEquals)
		{
		}

		public object EditedContent
		{
			get { return new ValueWithOperator((DecisionTableValueOperator)operatorComboBox.SelectedItem, EditedValue); }
			set
			{
				ValueWithOperator content = value as ValueWithOperator;
				if (content == null)
					return;
				// An operator this editor doesn't offer, such as Contains given to a date editor,
				// leaves the current selection as it is, while the value is still applied.
				if (operatorComboBox.Items.Contains(content.Operator))
					operatorComboBox.SelectedItem = content.Operator;
				EditedValue = content.Value;
			}
		}

		public bool IsMultiLineEditor => false;

		public bool CanNavigateToCellAbove => true;

		public bool CanNavigateToCellBelow => true;
	}

	/// <summary>A date compared with an operator.</summary>
	public class DateValueEditor : OperatorValueEditor
	{
		private DateTimePicker picker;

		protected override Control ValueControl => picker ??= new DateTimePicker() { Format = DateTimePickerFormat.Short };

		protected override object EditedValue
		{
			// Drops the picker's time part, so the date comes back with a midnight time.
			get { return picker.Value.Date; }
			set { if (value is DateTime date) picker.Value = date; }
		}
	}

	/// <summary>A time of day compared with an operator.</summary>
	public class TimeValueEditor : OperatorValueEditor
	{
		private DateTimePicker picker;

		protected override Control ValueControl => picker ??= new DateTimePicker() { Format = DateTimePickerFormat.Time, ShowUpDown = true };

		protected override object EditedValue
		{
			get { return picker.Value.TimeOfDay; }
			// The picker needs a full DateTime, so the time is placed on today's date; the getter
			// reads back only TimeOfDay, so 14:30 in gives 14:30 out.
			set { if (value is TimeSpan time) picker.Value = DateTime.Today + time; }
		}
	}

	/// <summary>A number compared with an operator.</summary>
	public class DecimalValueEditor : OperatorValueEditor
	{
		private NumericUpDown numberBox;

		/// <summary>
		/// The range spans every decimal, so any stored number can be set without the control
		/// rejecting it; two decimal places are shown.
		/// </summary>
		protected override Control ValueControl => numberBox ??= new NumericUpDown() { DecimalPlaces = 2, Minimum = decimal.MinValue, Maximum = decimal.MaxValue };

		protected override object EditedValue
		{
			get { return numberBox.Value; }
			set { if (value is decimal number) numberBox.Value = number; }
		}
	}

	/// <summary>A text compared with an operator (equal, not equal or containing).</summary>
	public class TextValueEditor : OperatorValueEditor
	{
		private TextBox textBox;

		public TextValueEditor()
			: base(DecisionTableValueOperator.Equals, DecisionTableValueOperator.NotEquals, DecisionTableValueOperator.Contains)
		{
		}

		protected override Control ValueControl => textBox ??= new TextBox();

		protected override object EditedValue
		{
			get { return textBox.Text; }
			// A missing or non-text value empties the box.
			set { textBox.Text = value as string ?? ""; }
		}
	}
}
