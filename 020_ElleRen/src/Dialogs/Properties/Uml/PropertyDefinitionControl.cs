/*
 * Edits the definition of a UML property through a WinForms user control. LoadElement copies an
 * IUmlProperty's values into the controls, filling the type, ordering, uniqueness, multiplicity,
 * aggregation and redefines/subsets lists first. Each edit handler calls FieldValueChanged, which
 * sets WasChanged and raises Changed. GetSaveCommand then compares every control with the property
 * and wraps one command per differing field into a single CombinedCommand. Project must be set
 * before LoadElement so the enum combo boxes get filled, and LoadElement must run before
 * GetSaveCommand.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using GarreTix;
using GarreTix.Common.Commands;
using GarreTix.Common.Utils;
using GarreTix.Localization;
using ElleRen.Core.Commands.PropertiesCommands;
using ElleRen.Core.Commands.PropertiesCommands.Uml.Property;
using ElleRen.Core.DiagramItems.Fields;
using ElleRen.Core.DiagramItems.Uml;
using ElleRen.Core.DiagramItems.Uml.Interfaces;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Types;
using ElleRen.Core.DiagramItems.UmlObjects;

#endregion

namespace ElleRen.Dialogs.Properties.Uml
{
	public partial class PropertyDefinitionControl : UserControl, ILocalizable
	{
		/// <summary>
		/// Localized "None" entry placed at index 0 of the redefines and subsets lists; LoadElement
		/// selects index 0 when the property has no redefined or subsetted property.
		/// </summary>
		private string noneAttribute;
		private Project project;
		/// <summary>
		/// Set through WasChanged so that turning it on also raises Changed.
		/// </summary>
		private bool wasChanged;
		/// <summary>
		/// While true, FieldValueChanged does not mark the control as changed.
		/// </summary>
		private bool initializing;

		#region Public Properties

		/// <summary>
		/// Gets or sets the project.
		/// </summary>
		/// <value>The project.</value>
		[System.ComponentModel.DesignerSerializationVisibility(
			System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		public Project Project
		{
			get
			{
				return project;
			}
			set
			{
				project = value;
			}
		}

		[System.ComponentModel.DesignerSerializationVisibility(
			System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		public bool WasChanged
		{
			get
			{
				return wasChanged;
			}
			// Raises Changed only when the flag becomes true; resetting it to false raises
			// nothing.
			protected set
			{
				wasChanged = value;
				if (wasChanged)
					OnChanged(EventArgs.Empty);
			}
		}

		[System.ComponentModel.DesignerSerializationVisibility(
			System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		public bool Initializing
		{
			get { return initializing; }
			private set { initializing = value; }
		}
		#endregion

		#region Events

		public event EventHandler Changed;
		/// <summary>
		/// Skips raising when no handler is attached.
		/// </summary>
		private void OnChanged(EventArgs e)
		{
			if (Changed != null)
				Changed(this, e);
		}
		#endregion // Events

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="PropertyDefinitionControl"/> class.
		/// </summary>
		public PropertyDefinitionControl()
		{
			// Controls must exist before ApplyLocalization walks them to localize their texts.
			InitializeComponent();
			ApplyLocalization();
		}
		#endregion

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
		}

		/// <summary>
		/// Fills the ordering, uniqueness, multiplicity and aggregation-kind lists and gives the
		/// type picker the project and the default-value combo box it works with.
		/// </summary>
		private void InitializeTypes()
		{
			InitializationHelper.InitializeOrdering(orderingComboBox);
			InitializationHelper.InitializeUniqueness(uniquenessComboBox);
			InitializationHelper.InitializeMultiplicity(multiplicityComboBox);
			InitializationHelper.InitializeAggregationKind(aggregationKindComboBox);
			typePicker.Project = project;
			typePicker.DefaultValueComboBox = defaultValueComboBox;
		}

		private void InitializeAttributeRefs(IUmlProperty property)
		{
			// Uses LocalizedFormName to find the "None" text in this form's localization section.
			SpecializedLocalizer localizer = Localizer.Instance.GetSpecializedLocalizer(
				LocalizedFormName, "Form");
			noneAttribute = localizer.Get("None", true);
			redefinesComboBox.Items.Add(noneAttribute);
			subsetsComboBox.Items.Add(noneAttribute);

			// Only a property owned by a UmlClass gets candidates; otherwise the lists hold just
			// the "None" entry.
			UmlClass umlClass = property.Class as UmlClass;
			if (umlClass != null)
			{
				// Candidates are the owned items of all super classes of the owning class,
				// flattened into one array and added to both lists.
				IModelElement[] items = umlClass.GetSuperElements<UmlClass>().
					SelectMany(x => x.OwnedItems).ToArray();

				redefinesComboBox.Items.AddRange(items);
				subsetsComboBox.Items.AddRange(items);
			}
		}

		#region ILocalizable Members

		public SpecializedLocalizer ApplyLocalization()
		{
			SpecializedLocalizer localizer = Localizer.Instance.GetControlLocalizer(this);
			localizer.AutoLocalizeControl(this);
			return localizer;
		}

		public string LocalizedFormName
		{
			get
			{
				return "PropertyDefinition";
			}
		}
		#endregion

		public bool LoadElement(IUmlProperty property)
		{
			// Without a project the enum combo boxes stay empty.
			if (Project != null)
				InitializeTypes();

			InitializeAttributeRefs(property);

			// Setting control values here fires their change handlers, which mark the control as
			// changed unless Initializing is true.
			if (property.Type != null)
				typePicker.SelectedType = property.Type;

			// An enumeration item reference takes precedence over the plain default-value text.
			if (property.DefaultValueReference != null)
				defaultValueComboBox.SelectedItem = property.DefaultValueReference;
			else
				defaultValueComboBox.Text = property.DefaultValue;

			// The three enum combo boxes select the item whose wrapped object equals the
			// property's value.
			aggregationKindComboBox.SetSelectedObjectItemValue(property.AggregationKind);
			uniquenessComboBox.SetSelectedObjectItemValue(property.Uniqueness);
			orderingComboBox.SetSelectedObjectItemValue(property.Ordering);

			multiplicityComboBox.Text = property.Multiplicity;
			readOnlyCheckBox.Checked = property.IsReadOnly;
			idCheckBox.Checked = property.IsID;
			derivedCheckBox.Checked = property.IsDerived;
			derivedUnionCheckBox.Checked = property.IsDerivedUnion;

			constraintTextBox.Text = property.Constraint;
			if (property.Redefines == null)
				redefinesComboBox.SelectedIndex = 0;
			else
				redefinesComboBox.SelectedItem = property.Redefines;
			if (property.Subsets == null)
				subsetsComboBox.SelectedIndex = 0;
			else
				subsetsComboBox.SelectedItem = property.Subsets;

			// Returns true in every case.
			return true;
		}

		public Command GetSaveCommand(IUmlProperty property)
		{
			// Only fields whose control value differs from the property get a command, so an
			// unchanged form yields a combined command with an empty list.
			List<Command> commandList = new List<Command>();

			// Type
			UmlType type = typePicker.SelectedType;
			if (property.Type != type)
				commandList.Add(new SetTypeCommand(property, type));

			// Default value
			if (defaultValueComboBox.SelectedItem == null)
			{
				// With no list item selected the text is the default value; the command is also
				// added when only a reference was set, so typing "5" over a chosen enumeration
				// item replaces the reference with the text.
				if (property.DefaultValue != defaultValueComboBox.Text ||
					property.DefaultValueReference != null)
				{
					commandList.Add(new SetDefaultValueCommand(property,
						defaultValueComboBox.Text));
				}
			}
			else
			{
				// A selected item that is not an EnumerationItemField casts to null and is
				// compared as such.
				EnumerationItemField field =
					 defaultValueComboBox.SelectedItem as EnumerationItemField;
				if (property.DefaultValueReference != field)
				{
					commandList.Add(new SetDefaultValueReferenceCommand(property, field));
				}
			}

			// Constraint
			if (property.Constraint != constraintTextBox.Text)
				commandList.Add(new SetPropertyConstraintCommand(property,
					constraintTextBox.Text));

			// Multiplicity
			if (property.Multiplicity != multiplicityComboBox.Text)
				commandList.Add(new SetMultiplicityCommand(property,
					multiplicityComboBox.Text));

			// Ordering
			Ordering ordering = (Ordering)((ObjectComboItem)orderingComboBox.SelectedItem).
				ObjectItem;
			// The ordering, uniqueness and aggregation-kind casts need a selected ObjectComboItem
			// in each combo box; with no selection, reading ObjectItem throws.
			if (property.Ordering != ordering)
				commandList.Add(new SetOrderingCommand(property, ordering));

			// Uniqueness
			Uniqueness uniqueness = (Uniqueness)((ObjectComboItem)uniquenessComboBox.SelectedItem).
				ObjectItem;
			if (property.Uniqueness != uniqueness)
				commandList.Add(new SetUniquenessCommand(property, uniqueness));

			// Redefines
			IUmlProperty sequencedProperty = redefinesComboBox.SelectedItem as IUmlProperty;
			// The "None" string is not an IUmlProperty, so selecting it casts to null and matches
			// a property with no redefined property.
			if (property.Redefines != sequencedProperty)
				commandList.Add(new SetRedefinesCommand(property, sequencedProperty));

			// Subsets
			sequencedProperty = subsetsComboBox.SelectedItem as IUmlProperty;
			if (property.Subsets != sequencedProperty)
				commandList.Add(new SetSubsetsCommand(property, sequencedProperty));

			// ID
			if (property.IsID != idCheckBox.Checked)
				commandList.Add(new SetIdCommand(property, idCheckBox.Checked));

			// Derived
			if (property.IsDerived != derivedCheckBox.Checked)
				commandList.Add(new SetDerivedCommand(property, derivedCheckBox.Checked));

			// Derived union
			if (property.IsDerivedUnion != derivedUnionCheckBox.Checked)
				commandList.Add(new SetDerivedUnionCommand(property,
					derivedUnionCheckBox.Checked));

			// Read only
			if (property.IsReadOnly != readOnlyCheckBox.Checked)
				commandList.Add(new SetReadOnlyCommand(property, readOnlyCheckBox.Checked));

			// Aggregation kind
			UmlAggregationKind aggregationKind =
				(UmlAggregationKind)((ObjectComboItem)aggregationKindComboBox.SelectedItem).
					ObjectItem;
			if (property.AggregationKind != aggregationKind)
				commandList.Add(new SetAggregationKindCommand(property, aggregationKind));

			// All collected commands are grouped under the name "SetProperty".
			return new CombinedCommand("SetProperty", commandList);
		}
		#region Field Changed Events

		/// <summary>
		/// Each handler below only forwards to FieldValueChanged, so every edit goes through the
		/// same Initializing check.
		/// </summary>
		private void defaultValueTextBox_TextChanged(object sender, EventArgs e)
		{
			FieldValueChanged();
		}

		private void multiplicityComboBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			FieldValueChanged();
		}

		private void orderingComboBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			FieldValueChanged();
		}

		private void uniquenessComboBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			FieldValueChanged();
		}
		#endregion // Field Changed Events

		private void PropertyDefinitionControl_Load(object sender, EventArgs e)
		{

		}

		private void idCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			FieldValueChanged();
		}

		private void readOnlyCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			FieldValueChanged();
		}

		private void staticCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			FieldValueChanged();
		}

		private void derivedCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			FieldValueChanged();
		}

		private void derivedUnionCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			FieldValueChanged();
		}

		private void typeComboBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			FieldValueChanged();
		}

		private void multiplicityComboBox_TextChanged(object sender, EventArgs e)
		{
			FieldValueChanged();
		}

		private void typeComboBox_TextChanged(object sender, EventArgs e)
		{
			FieldValueChanged();
		}

		/// <summary>
		/// Central place where edits become a change notification; it never clears WasChanged.
		/// </summary>
		protected void FieldValueChanged()
		{
			if (!initializing)
				WasChanged = true;
		}
	}
}
