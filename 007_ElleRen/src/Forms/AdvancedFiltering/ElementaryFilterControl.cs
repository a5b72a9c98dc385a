/*
 * Edits one elementary filter as a row of controls: a filter-kind list, a property name and
 * operator shown only for the Other kind, a value box, and option check boxes. The Filter getter
 * reads the controls and builds the matching filter object, wrapping it in NotFilter when Negate
 * is checked. The setter first fills the lists, unwraps a NotFilter, then selects the kind and
 * writes the text through SetFilter. Changing the kind re-lays out the row and reloads suggestions
 * from the shared autocomplete cache. The lists are filled at most once, either on load or on the
 * first Filter assignment, whichever comes first.
 */
using GarreTix.Common;
using GarreTix.Common.Utils;
using GarreTix.Controls.ThemedControls;
using GarreTix.Localization;
using ElleRen.Core;
using ElleRen.Core.Filters;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using ElleRen.Core.MetaModel;
using MetaModel = ElleRen.Core.MetaModel;

namespace ElleRen.Forms.AdvancedFiltering {
    public class ElementaryFilterControl : UserControl {
        /// <summary>
        /// The cache is only stored here; BindAutoCompleteData reads it when the Collaboration,
        /// Stereotype, Type or TaggedValueTag kind is selected, so it must be non-null before one
        /// of those is chosen.
        /// </summary>
        public ElementaryFilterControl(FilterAutoCompleteCache autoCompleteCache) {
            InitializeComponent();

            this.autoCompleteCache = autoCompleteCache;
        }

        private FilterAutoCompleteCache autoCompleteCache;
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public SpecializedLocalizer Localizer {
            get { return localizer; }
            set { this.localizer = value; }
        }
        /// <summary>
        /// The list items are built with whatever localizer this holds when InitializeForm first
        /// runs, so assign Localizer before Filter or before the control loads.
        /// </summary>
        SpecializedLocalizer localizer;
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Filter Filter {
            // Returns null when no kind is selected, so callers must skip null. The value box text
            // is passed through as is, except for the Type and Other kinds.
            get {
                var filtertype = filterTypeComboBox.GetSelectedObjectItemValue<FilterType>();
                if (filtertype == FilterType.None) return null;

                Filter result = null;
                switch (filtertype) {
                    case FilterType.Name:
                        result = new NameFilter(valueComboBox.Text) {
                            MatchWhole = matchWholeCheckBox.Checked,
                            UseRegex = regexCheckBox.Checked,
                            IsCaseSensitive = caseSensitiveCheckBox.Checked,
                        };
                        break;
                    case FilterType.Stereotype:
                        result = new StereotypeFilter(valueComboBox.Text);
                        break;
                    case FilterType.TaggedValueTag:
                        result = new TaggedValueFilter(valueComboBox.Text, null);
                        break;
                    case FilterType.TaggedValueValue:
                        result = new TaggedValueFilter(null, valueComboBox.Text);
                        break;
                    case FilterType.Collaboration:
                        result = new CollaborationFilter(valueComboBox.Text);
                        break;
                    // Type reads the selected item, not the typed text; text that matches no item
                    // leaves result null, so the getter returns null even if Negate is checked.
                    case FilterType.Type:
                        var selectedElementType = valueComboBox.SelectedValue as MetaModel.ElementType;
                        if (selectedElementType != null) {
                            result = new TypeFilter(selectedElementType.Id);
                        }
                        break;
                    // Other needs an operator; with none selected the getter returns null at once,
                    // before negation.
                    case FilterType.Other:
                        var oper = operatorComboBox.GetSelectedObjectItemValue<Operator>();
                        if (oper == Operator.None)
                            return null;

                        List<object> values = new List<object>();
                        // Only In and Like split on semicolons: with In, "a;b" gives two values
                        // "a" and "b", while with Equals it stays the single value "a;b". Split
                        // keeps empty parts, so "a;;b" gives "a", "", "b".
                        if ((oper == Operator.In || oper == Operator.Like) && valueComboBox.Text.Contains(';')) {
                            values.AddRange(valueComboBox.Text.Split(';'));
                        }
                        else {
                            values.Add(valueComboBox.Text);
                        }
                        result = new PropertyFilter(propertyComboBox.Text, values) {
                            Operator = oper,
                            IsCaseSensitive = caseSensitiveCheckBox.Checked,
                        };
                        break;
                }
                // Negation wraps the finished filter, so any kind can be inverted; a null result
                // is never wrapped.
                if (result != null && negateCheckBox.Checked) {
                    result = new NotFilter(result);
                }
                return result;
            }
            // InitializeForm must run first so the lists contain the items that SetFilter selects.
            // The type checks are tried in order and the first match wins; a null or unrecognised
            // filter only fills the lists.
            set {
                InitializeForm();
                var realfilter = value;
                var notfilter = realfilter as NotFilter;
                if (notfilter != null) {
                    negateCheckBox.Checked = true;
                    realfilter = notfilter.NestedFilter;
                }
                var namefilter = realfilter as NameFilter;
                if (namefilter != null) {
                    SetFilter(FilterType.Name, Operator.Equals, null, namefilter.Name);
                    caseSensitiveCheckBox.Checked = namefilter.IsCaseSensitive;
                    matchWholeCheckBox.Checked = namefilter.MatchWhole;
                    regexCheckBox.Checked = namefilter.UseRegex;
                }
                else {
                    var stereotypefilter = realfilter as StereotypeFilter;
                    if (stereotypefilter != null) {
                        SetFilter(FilterType.Stereotype, Operator.Equals, null, stereotypefilter.Stereotype);
                    }
                    else {
                        var taggedfilter = realfilter as TaggedValueFilter;
                        if (taggedfilter != null) {
                            SetFilter(FilterType.TaggedValueTag, Operator.Equals, null, taggedfilter.Tag);
                        }
                        else {
                            var collabfilter = realfilter as CollaborationFilter;
                            if (collabfilter != null) {
                                SetFilter(FilterType.Collaboration, Operator.Equals, null, collabfilter.Collaboration);
                            }
                            else {
                                var typefilter = realfilter as TypeFilter;
                                if (typefilter != null) {
                                    // The type is looked up by the id kept in TypeName. SetFilter
                                    // turns it into text, so a lookup that finds nothing leaves
                                    // the value box empty.
                                    var type = MetaModel.MetaModel.Instance.GetElementTypeById(typefilter.TypeName);
                                    SetFilter(FilterType.Type, Operator.Equals, null, type);
                                }
                                else {
                                    var systypefilter = realfilter as SystemTypeFilter;
                                    if (systypefilter != null) {
                                        // A filter keyed by type names is shown as the Type kind,
                                        // using the first element type that the name lookup
                                        // returns.
                                        var type = MetaModel.MetaModel.Instance.GetElementTypesByNames(systypefilter.TypeName).FirstOrDefault();
                                        SetFilter(FilterType.Type, Operator.Equals, null, type);
                                    }
                                    else {
                                        var propfilter = realfilter as PropertyFilter;
                                        if (propfilter != null) {
                                            // The values are joined with semicolons, so a filter
                                            // that the In operator split comes back as the same
                                            // text, for example "a;b".
                                            SetFilter(FilterType.Other, propfilter.Operator, propfilter.Property, propfilter.Values.ToArray());
                                            caseSensitiveCheckBox.Checked = propfilter.IsCaseSensitive;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// This covers a control that is shown without Filter ever being set; the guards in each
        /// initializer keep a second call from adding duplicate items.
        /// </summary>
        protected override void OnLoad(EventArgs e) {
            base.OnLoad(e);
            InitializeForm();
        }

        private void InitializeForm() {
            InitializeFilterTypes();
            InitializeOperators();
            InitializePropertyNames();
        }

        /// <summary>
        /// The property list is editable, so these four names are suggestions and any other
        /// property name can be typed.
        /// </summary>
        private void InitializePropertyNames() {
            if (propertyComboBox.ItemsCount > 0)
                return;

            propertyComboBox.BeginUpdate();
            propertyComboBox.AddItem("Name");
            propertyComboBox.AddItem("CustomID");
            propertyComboBox.AddItem("ChangeTrackingState");
            propertyComboBox.AddItem("Visibility");
            propertyComboBox.EndUpdate();
        }

        /// <summary>
        /// FilterType.None is not offered, so it can only come from a row where nothing is
        /// selected, which the getter and LayoutBoxes treat as "no filter".
        /// </summary>
        private void InitializeFilterTypes() {
            if (filterTypeComboBox.ItemsCount > 0)
                return;

            filterTypeComboBox.BeginUpdate();
            filterTypeComboBox.AddItem(new LocalizedComboItem(localizer, "Name", FilterType.Name, false));
            filterTypeComboBox.AddItem(new LocalizedComboItem(localizer, "Type", FilterType.Type, false));
            filterTypeComboBox.AddItem(new LocalizedComboItem(localizer, "Stereotype", FilterType.Stereotype, false));
            filterTypeComboBox.AddItem(new LocalizedComboItem(localizer, "Collaboration", FilterType.Collaboration, false));
            filterTypeComboBox.AddItem(new LocalizedComboItem(localizer, "TaggedValueTag", FilterType.TaggedValueTag, false));
            filterTypeComboBox.AddItem(new LocalizedComboItem(localizer, "TaggedValueValue", FilterType.TaggedValueValue, false));
            filterTypeComboBox.AddItem(new LocalizedComboItem(localizer, "Other", FilterType.Other, false));
            filterTypeComboBox.EndUpdate();
        }

        private void InitializeOperators() {
            if (operatorComboBox.ItemsCount > 0)
                return;

            operatorComboBox.BeginUpdate();
            operatorComboBox.AddItem(new LocalizedComboItem(localizer, "=", Operator.Equals, false));
            operatorComboBox.AddItem(new LocalizedComboItem(localizer, "≠", Operator.Differs, false));
            operatorComboBox.AddItem(new LocalizedComboItem(localizer, "<", Operator.LessThan, false));
            operatorComboBox.AddItem(new LocalizedComboItem(localizer, ">", Operator.MoreThan, false));
            operatorComboBox.AddItem(new LocalizedComboItem(localizer, ">=", Operator.NoLessThan, false));
            operatorComboBox.AddItem(new LocalizedComboItem(localizer, "<=", Operator.NoMoreThan, false));
            operatorComboBox.AddItem(new LocalizedComboItem(localizer, "Contains", Operator.Contains, false));
            operatorComboBox.AddItem(new LocalizedComboItem(localizer, "StartsWith", Operator.StartsWith, false));
            operatorComboBox.AddItem(new LocalizedComboItem(localizer, "EndsWith", Operator.EndsWith, false));
            operatorComboBox.AddItem(new LocalizedComboItem(localizer, "In", Operator.In, false));
            operatorComboBox.AddItem(new LocalizedComboItem(localizer, "Regex", Operator.Regex, false));
            operatorComboBox.EndUpdate();
        }


        /// <summary>
        /// Layout comes before the value list is rebound, so the value box has its new position
        /// before its items change.
        /// </summary>
        private void filterTypeComboBox_SelectedIndexChanged(object sender, System.EventArgs e) {
            LayoutBoxes();
            BindAutoCompleteData();
        }

        /// <summary>
        /// The list is cleared for every kind; Name, TaggedValueValue and Other get no suggestions
        /// and keep an empty list.
        /// </summary>
        private void BindAutoCompleteData() {
            var type = filterTypeComboBox.GetSelectedObjectItemValue<FilterType>();
            if (type == FilterType.None)
                return;

            valueComboBox.BeginUpdate();
            valueComboBox.Clear();
            switch (type) {
                case FilterType.Collaboration:
                    valueComboBox.AddItems(autoCompleteCache.Collaborations);
                    break;
                case FilterType.Stereotype:
                    valueComboBox.AddItems(autoCompleteCache.Stereotypes);
                    break;
                case FilterType.Type:
                    valueComboBox.AddItems(autoCompleteCache.ElementTypes);
                    break;
                case FilterType.TaggedValueTag:
                    valueComboBox.AddItems(autoCompleteCache.TaggedValueTags);
                    break;
            }
            valueComboBox.EndUpdate();
        }

        /// <summary>
        /// With the designer sizes, Other puts the value box at 303 + 8 = 311 and makes it 551 - 8
        /// - 311 = 232 wide. Other kinds move it left to the property box at 131 and make it 551 -
        /// 8 - 131 = 412 wide. Match Whole and Regex are hidden for Other because the getter reads
        /// them only for the Name kind.
        /// </summary>
        private void LayoutBoxes() {
            var type = filterTypeComboBox.GetSelectedObjectItemValue<FilterType>();
            if (type == FilterType.None)
                return;

            if (type == FilterType.Other) {
                propertyComboBox.Visible = true;
                operatorComboBox.Visible = true;
                valueComboBox.Left = operatorComboBox.Right + 8;
                valueComboBox.Width = Width - 8 - valueComboBox.Left;
                matchWholeCheckBox.Visible = false;
                caseSensitiveCheckBox.Visible = true;
                regexCheckBox.Visible = false;
            }
            else {
                propertyComboBox.Visible = false;
                operatorComboBox.Visible = false;
                valueComboBox.Left = propertyComboBox.Left;
                valueComboBox.Width = Width - 8 - propertyComboBox.Left;
                matchWholeCheckBox.Visible = true;
                caseSensitiveCheckBox.Visible = true;
                regexCheckBox.Visible = true;
            }
        }

        /// <summary>
        /// Once removed, this row no longer appears in ElementaryFilterList.Filters, because that
        /// property enumerates the parent's current children.
        /// </summary>
        private void removeButton_Click(object sender, EventArgs e) {
            Parent.Controls.Remove(this);
        }

        /// <summary>
        /// Values are shown joined with semicolons, for example { "a", "b" } gives "a;b". A null or
        /// empty array clears the value box.
        /// </summary>
        private void SetFilter(FilterType type, Operator @operator, string property, params object[] values) {
            filterTypeComboBox.SetSelectedObjectItemValue(type);
            operatorComboBox.SetSelectedObjectItemValue(@operator);
            propertyComboBox.Text = property;
            if (values != null && values.Length > 0)
                valueComboBox.Text = string.Join(";", values);
            else
                valueComboBox.Text = "";
        }

        private void CaseSensitiveCheckBox_CheckedChanged(object sender, EventArgs e) {
        }

        private void NegateCheckBox_CheckedChanged(object sender, EventArgs e) {
        }

        public void UpdateLayoutByCurrentDpi() {
        }

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Auto scaling is off here because ElementaryFilterList scales each row itself after
        /// creating it.
        /// </summary>
        private void InitializeComponent() {
            this.filterTypeComboBox = new ThemedComboBox();
            this.valueComboBox = new ThemedComboBox();
            this.propertyComboBox = new ThemedComboBox();
            this.operatorComboBox = new ThemedComboBox();
            this.negateCheckBox = new CheckBox();
            this.removeButton = new Button();
            this.caseSensitiveCheckBox = new CheckBox();
            this.regexCheckBox = new CheckBox();
            this.matchWholeCheckBox = new CheckBox();
            this.SuspendLayout();
            // 
            // filterTypeComboBox
            // 
            this.filterTypeComboBox.DropDownKind = ComboBoxKind.DropDownList;
            this.filterTypeComboBox.Location = new System.Drawing.Point(3, 3);
            this.filterTypeComboBox.Name = "filterTypeComboBox";
            this.filterTypeComboBox.Size = new System.Drawing.Size(122, 21);
            this.filterTypeComboBox.TabIndex = 0;
            this.filterTypeComboBox.SelectedIndexChanged += new System.EventHandler(this.filterTypeComboBox_SelectedIndexChanged);
            // 
            // valueComboBox
            // 
            this.valueComboBox.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right));
            this.valueComboBox.AutoCompleteFromDropDown = true;
            this.valueComboBox.Location = new System.Drawing.Point(309, 3);
            this.valueComboBox.Name = "valueComboBox";
            this.valueComboBox.Size = new System.Drawing.Size(239, 21);
            this.valueComboBox.TabIndex = 3;
            // 
            // propertyComboBox
            // 
            this.propertyComboBox.Location = new System.Drawing.Point(131, 3);
            this.propertyComboBox.Name = "propertyComboBox";
            this.propertyComboBox.Size = new System.Drawing.Size(117, 21);
            this.propertyComboBox.TabIndex = 1;
            // 
            // operatorComboBox
            // 
            this.operatorComboBox.DropDownKind = ComboBoxKind.DropDownList;
            this.operatorComboBox.Location = new System.Drawing.Point(254, 3);
            this.operatorComboBox.Name = "operatorComboBox";
            this.operatorComboBox.Size = new System.Drawing.Size(49, 21);
            this.operatorComboBox.TabIndex = 2;
            // 
            // negateCheckBox
            // 
            this.negateCheckBox.AutoSize = true;
            this.negateCheckBox.Location = new System.Drawing.Point(3, 34);
            this.negateCheckBox.Name = "negateCheckBox";
            this.negateCheckBox.Size = new System.Drawing.Size(75, 17);
            this.negateCheckBox.TabIndex = 4;
            this.negateCheckBox.Text = "##Negate";
            this.negateCheckBox.UseVisualStyleBackColor = true;
            this.negateCheckBox.CheckedChanged += new System.EventHandler(this.NegateCheckBox_CheckedChanged);
            // 
            // removeButton
            // 
            this.removeButton.Anchor = ((AnchorStyles)(AnchorStyles.Top | AnchorStyles.Right));
            this.removeButton.Location = new System.Drawing.Point(473, 30);
            this.removeButton.Name = "removeButton";
            this.removeButton.Size = new System.Drawing.Size(75, 23);
            this.removeButton.TabIndex = 8;
            this.removeButton.Text = "##Remove";
            this.removeButton.UseVisualStyleBackColor = true;
            this.removeButton.Click += new System.EventHandler(this.removeButton_Click);
            // 
            // caseSensitiveCheckBox
            // 
            this.caseSensitiveCheckBox.AutoSize = true;
            this.caseSensitiveCheckBox.Location = new System.Drawing.Point(161, 34);
            this.caseSensitiveCheckBox.Name = "caseSensitiveCheckBox";
            this.caseSensitiveCheckBox.Size = new System.Drawing.Size(107, 17);
            this.caseSensitiveCheckBox.TabIndex = 6;
            this.caseSensitiveCheckBox.Text = "##CaseSensitive";
            this.caseSensitiveCheckBox.UseVisualStyleBackColor = true;
            this.caseSensitiveCheckBox.CheckedChanged += new System.EventHandler(this.CaseSensitiveCheckBox_CheckedChanged);
            // 
            // regexCheckBox
            // 
            this.regexCheckBox.AutoSize = true;
            this.regexCheckBox.Location = new System.Drawing.Point(84, 34);
            this.regexCheckBox.Name = "regexCheckBox";
            this.regexCheckBox.Size = new System.Drawing.Size(71, 17);
            this.regexCheckBox.TabIndex = 5;
            this.regexCheckBox.Text = "##Regex";
            this.regexCheckBox.UseVisualStyleBackColor = true;
            // 
            // matchWholeCheckBox
            // 
            this.matchWholeCheckBox.AutoSize = true;
            this.matchWholeCheckBox.Location = new System.Drawing.Point(292, 34);
            this.matchWholeCheckBox.Name = "matchWholeCheckBox";
            this.matchWholeCheckBox.Size = new System.Drawing.Size(101, 17);
            this.matchWholeCheckBox.TabIndex = 7;
            this.matchWholeCheckBox.Text = "##MatchWhole";
            this.matchWholeCheckBox.UseVisualStyleBackColor = true;
            // 
            // ElementaryFilterControl
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.Controls.Add(this.removeButton);
            this.Controls.Add(this.matchWholeCheckBox);
            this.Controls.Add(this.regexCheckBox);
            this.Controls.Add(this.caseSensitiveCheckBox);
            this.Controls.Add(this.negateCheckBox);
            this.Controls.Add(this.operatorComboBox);
            this.Controls.Add(this.propertyComboBox);
            this.Controls.Add(this.valueComboBox);
            this.Controls.Add(this.filterTypeComboBox);
            this.Name = "ElementaryFilterControl";
            this.Size = new System.Drawing.Size(551, 52);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private ThemedComboBox filterTypeComboBox;
        private ThemedComboBox valueComboBox;
        private ThemedComboBox propertyComboBox;
        private ThemedComboBox operatorComboBox;
        private CheckBox negateCheckBox;
        private Button removeButton;
        private CheckBox caseSensitiveCheckBox;
        private CheckBox regexCheckBox;
        private CheckBox matchWholeCheckBox;
    }
}
