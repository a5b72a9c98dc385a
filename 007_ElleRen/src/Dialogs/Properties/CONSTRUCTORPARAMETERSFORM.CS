using System;
using System.Collections.Generic;
using System.ComponentModel;
using GarreTix.Controls.EnhancedList;
using ElleRen.Core.DiagramItems;
using ElleRen.Core.DiagramItems.Fields;
using ElleRen.Core.DiagramItems.Uml;
using ElleRen.Types;
using System.Drawing;
using System.Windows.Forms;
using GarreTix.Controls;
using GarreTix.Controls.Base;

namespace ElleRen.Dialogs.Properties {
    public class ConstructorParametersForm : DialogForm {
        private IUmlClass targetClass;
        private Button cancelButton;
        private Button okButton;
        private GroupBox attributesGroupBox;
        private Button noneButton;
        private Button invertSelectionButton;
        private Button selectAllButton;
        private EnhancedListBox attributesListBox;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IUmlClass TargetClass {
            get { return targetClass; }
            set { targetClass = value; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public List<AttributeField> SelectedAttributes {
            get { return selectedAttributes; }
            set { selectedAttributes = value; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool HasNoAttributes { get; private set; }

        private List<AttributeField> selectedAttributes = new List<AttributeField>();
        private IContainer components = null;

        public ConstructorParametersForm(IUmlClass targetClass) {
            InitializeComponent();
            InitializeScalingAndTheme();
            this.targetClass = targetClass;
            LoadAttributes(this.targetClass, new List<IUmlClass>(), true);
            HasNoAttributes = attributesListBox.Items.Count == 0;
        }

        private void LoadAttributes(IUmlClass targetClass, List<IUmlClass> processedClasses, bool includePrivate) {
            if (processedClasses.Contains(targetClass)) return;
            IElementWithAttributes attributesHost = (IElementWithAttributes)targetClass;
            foreach (AttributeField attribute in attributesHost.Attributes) {
                if (attribute.Visibility != VisibilityType.Private | includePrivate) {
                    attributesListBox.AddItem(new EnhancedListItem(attribute.Name, false, attribute), true);
                }
            }
            processedClasses.Add(targetClass);
            List<IUmlClass> superClasses = targetClass.GetSuperClasses();
            foreach (IUmlClass superClass in superClasses) {
                LoadAttributes(superClass, processedClasses, false);
            }
        }

        public override string LocalizedFormName {
            get { return "NewConstructorForm"; }
        }

        private void okButton_Click(object sender, EventArgs e) {
            foreach (EnhancedListItem item in this.attributesListBox.GetCheckedItems()) {
                selectedAttributes.Add((AttributeField)item.Tag);
            }
        }

        private void selectAllButton_Click(object sender, EventArgs e) {
            this.attributesListBox.CheckAllVisible();
        }

        private void invertSelectionButton_Click(object sender, EventArgs e) {
            this.attributesListBox.InvertVisibleChecks();
        }

        private void noneButton_Click(object sender, EventArgs e) {
            this.attributesListBox.UncheckAllVisible();
        }

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            cancelButton = new Button();
            okButton = new Button();
            attributesGroupBox = new GroupBox();
            attributesListBox = new EnhancedListBox();
            noneButton = new Button();
            invertSelectionButton = new Button();
            selectAllButton = new Button();
            attributesGroupBox.SuspendLayout();
            SuspendLayout();
            cancelButton.Anchor = AnchorStyles.Bottom|AnchorStyles.Right;
            cancelButton.DialogResult = DialogResult.Cancel;
            cancelButton.Location = new Point(328, 336);
            cancelButton.Name = "cancelButton";
            cancelButton.Size = new Size(75, 23);
            cancelButton.TabIndex = 2;
            cancelButton.Text = "%%Buttons.Cancel";
            cancelButton.UseVisualStyleBackColor = true;
            okButton.Anchor = AnchorStyles.Bottom|AnchorStyles.Right;
            okButton.DialogResult = DialogResult.OK;
            okButton.Location = new Point(247, 336);
            okButton.Name = "okButton";
            okButton.Size = new Size(75, 23);
            okButton.TabIndex = 1;
            okButton.Text = "%%Buttons.OK";
            okButton.UseVisualStyleBackColor = true;
            okButton.Click += new EventHandler(okButton_Click);
            attributesGroupBox.Anchor = AnchorStyles.Top|AnchorStyles.Bottom|AnchorStyles.Left|AnchorStyles.Right;
            attributesGroupBox.Controls.Add(attributesListBox);
            attributesGroupBox.Controls.Add(noneButton);
            attributesGroupBox.Controls.Add(invertSelectionButton);
            attributesGroupBox.Controls.Add(selectAllButton);
            attributesGroupBox.Location = new Point(12, 12);
            attributesGroupBox.Name = "attributesGroupBox";
            attributesGroupBox.Size = new Size(391, 318);
            attributesGroupBox.TabIndex = 0;
            attributesGroupBox.TabStop = false;
            attributesGroupBox.Text = "##Attributes";
            attributesListBox.AllowDrop = true;
            attributesListBox.AllowItemMoving = false;
            attributesListBox.Anchor = AnchorStyles.Top|AnchorStyles.Bottom|AnchorStyles.Left|AnchorStyles.Right;
            attributesListBox.AutoHideScrollbar = false;
            attributesListBox.BackColor = Color.White;
            attributesListBox.BorderStyle = BorderStyle.FixedSingle;
            attributesListBox.CheckOnClick = false;
            attributesListBox.BasicGroupHeaderHeight = 18;
            attributesListBox.BasicItemHeight = 20;
            attributesListBox.ListBoxType = null;
            attributesListBox.Location = new Point(6, 19);
            attributesListBox.Name = "attributesListBox";
            attributesListBox.ScrollY = 0;
            attributesListBox.SelectedIndex = -1;
            attributesListBox.SelectionMode = GarreTix.Controls.EnhancedList.SelectionMode.None;
            attributesListBox.ShowCheckBoxes = true;
            attributesListBox.Size = new Size(298, 293);
            attributesListBox.TabIndex = 4;
            noneButton.Anchor = AnchorStyles.Top|AnchorStyles.Right;
            noneButton.Location = new Point(310, 48);
            noneButton.Name = "noneButton";
            noneButton.Size = new Size(75, 23);
            noneButton.TabIndex = 2;
            noneButton.Text = "%%Buttons.SelectNone";
            noneButton.UseVisualStyleBackColor = true;
            noneButton.Click += new EventHandler(noneButton_Click);
            invertSelectionButton.Anchor = AnchorStyles.Top|AnchorStyles.Right;
            invertSelectionButton.Location = new Point(310, 77);
            invertSelectionButton.Name = "invertSelectionButton";
            invertSelectionButton.Size = new Size(75, 23);
            invertSelectionButton.TabIndex = 3;
            invertSelectionButton.Text = "%%Buttons.SelectInvert";
            invertSelectionButton.UseVisualStyleBackColor = true;
            invertSelectionButton.Click += new EventHandler(invertSelectionButton_Click);
            selectAllButton.Anchor = AnchorStyles.Top|AnchorStyles.Right;
            selectAllButton.Location = new Point(310, 19);
            selectAllButton.Name = "selectAllButton";
            selectAllButton.Size = new Size(75, 23);
            selectAllButton.TabIndex = 1;
            selectAllButton.Text = "%%Buttons.SelectAll";
            selectAllButton.UseVisualStyleBackColor = true;
            selectAllButton.Click += new EventHandler(selectAllButton_Click);
            AcceptButton = okButton;
            AutoScaleMode = AutoScaleMode.None;
            CancelButton = cancelButton;
            ClientSize = new Size(415, 371);
            Controls.Add(attributesGroupBox);
            Controls.Add(cancelButton);
            Controls.Add(okButton);
            Location = new Point(0, 0);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "ObjectAttributeForm";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = @"Add Attributes";
            attributesGroupBox.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
