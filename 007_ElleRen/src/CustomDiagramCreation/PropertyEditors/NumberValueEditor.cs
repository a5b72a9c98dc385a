/*
 * Numeric up-down used as a property value editor: it takes values as objects and raises
 * ContentChanged only for changes made while it has focus.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using GarreTix.Common.Utils;
using ElleRen.Core.CustomDiagramming;

namespace ElleRen.CustomDiagramCreation.PropertyEditors
{
	public class NumberValueEditor : NumericUpDown, IPropertyValueEditor
	{
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public PropertyDefinition Definition { get; set; }

		object IPropertyValueEditor.Value
		{
			get
			{
				return this.Value;
			}
			set
			{
				// Null becomes 0, and any other value is parsed from its string form.
				// NumericUpDown throws if the result lies outside Minimum..Maximum.
				if (value == null)
				{
					this.Value = 0;
				} else {
					this.Value = Parsers.ParseDecimal(value.ToString(), 0);
				}
			}
		}

		public bool IsLargeEditor
		{
			get { return false; }
		}

		public NumberValueEditor(int decimalPlaces)
		{
			this.DecimalPlaces = decimalPlaces;
		}

		protected override void UpdateEditText()
		{
			// Trailing zeros are dropped. With DecimalPlaces 2 the format is "0.##", so 3.50 shows
			// as "3.5" and 2 shows as "2".
			this.Text = this.Value.ToString("0." + new string('#', this.DecimalPlaces));
		}

		public AddionalPropertyTypeDefinition TypeDefinition
		{
			get { return null; }
		}

		public event ContentChangedEventHandler ContentChanged;

		protected void OnContentChanged(EventArgs e)
		{
			if (ContentChanged != null)
				ContentChanged(this, e);
		}

		protected override void OnValueChanged(EventArgs e)
		{
			base.OnValueChanged(e);
			// Assignments made while the control is unfocused, such as through the Value setter
			// above, do not raise ContentChanged.
			if (this.Focused)
				OnContentChanged(e);
		}

		private void InitializeComponent()
		{
			((ISupportInitialize)this).BeginInit();
			this.SuspendLayout();
			this.Maximum = new decimal(new int[] { 1000000000, 0, 0, 0 });
			this.Minimum = new decimal(new int[] { 1000000000, 0, 0, int.MinValue });
			((ISupportInitialize)this).EndInit();
			this.ResumeLayout(false);
		}
	}
}
