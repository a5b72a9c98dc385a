/*
 * A user control for picking a named type set from a project, using a drop-down list plus a "..."
 * button that opens the type-set dialog. Assigning Project fills the list with the names of the
 * project's used type sets. A change of selection, from the list or from the dialog, resolves the
 * name back to a TypeSet through the project's TypeManager and raises TypeSetChanged. TypeSetName
 * can be set before a matching TypeSet exists; the getter then returns that stored name.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using GarreTix.Controls.ThemedControls;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Types;
using ElleRen.Dialogs.Lists;

namespace ElleRen.Controls.TypeSetChoice
{
	public class TypeSetPicker : UserControl
    {
        TypeSet typeSet;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public TypeSet TypeSet
        {
			get { return typeSet; }
			set { typeSet = value; }
        }

        string typeSetName;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string TypeSetName
        {
            // Prefers the resolved set's own name and falls back to the stored name only while no
            // TypeSet is held.
            get
            {
                if (typeSet == null)
                    return typeSetName;
                return typeSet.Name;
            }
            set
            {
                // The name is kept as well as pushed to the list, so the getter still returns it
                // if typeSet is null.
                typeSetName = value;
                typeSetComboBox.SelectedValue = typeSetName;
            }
        }

        Project project;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Project Project
        {
            get { return project; }
            set
            {
                // Each assignment rebuilds the list, so later selections are matched against the
                // new project's type sets.
                project = value;
                InitializeTypeSets();
            }
        }

        private ThemedComboBox typeSetComboBox;
        private Button chooseButton;

        private System.ComponentModel.IContainer components = null;

        public TypeSetPicker()
        {
            InitializeComponent();
        }
 
        public event TypeSetChangedEventHandler TypeSetChanged;
        protected void OnTypeSetChanged(EventArgs e)
        {
            if (TypeSetChanged != null)
            {
                TypeSetChanged(this, e);
            }
        }

        private void InitializeTypeSets()
        {
            if (project == null)
                return;
            // Only non-null names are listed, because the list value is what the selection handler
            // looks up by name.
            typeSetComboBox.SetItems(project.TypeManager.UsedTypeSets
                .Select(x => x.Name).Where(x => x != null)
                .ToArray());
        }

        private void chooseButton_Click(object sender, System.EventArgs e)
        {
            if (project == null)
                return;

            using (TypesForm form = new TypesForm(project.TypeManager))
            {
                // Owning the dialog to the parent form keeps it above the window that hosts this
                // control.
                form.Owner = this.ParentForm;
                if (form.ShowDialog() == DialogResult.OK)
                {
                    // The list is rebuilt before selecting, so a set chosen in the dialog can be
                    // matched by name.
                    InitializeTypeSets();
                    if (form.SelectedTypeSet != null)
                        typeSetComboBox.SelectedValue = form.SelectedTypeSet.Name;
                    // If the chosen name is not in the list, or the dialog returned no set, the
                    // first entry is selected as a fallback when one exists.
                    if (typeSetComboBox.SelectedListItem == null && typeSetComboBox.ItemsCount > 0)
                    {
                        typeSetComboBox.SelectedIndex = 0;
                    }
                }
            }
        }

        private void typeSetComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The selected value is treated as a type-set name, and a non-string value becomes
            // null before the lookup.
            typeSetName = typeSetComboBox.SelectedValue as string;
            typeSet = project.TypeManager.GetTypeSet(typeSetName);
            OnTypeSetChanged(EventArgs.Empty);
        }

        protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            typeSetComboBox = new ThemedComboBox();
            chooseButton = new Button();
            SuspendLayout();
            // 
            // typeSetComboBox
            // 
            typeSetComboBox.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right));
            typeSetComboBox.AutoHeight = false;
            typeSetComboBox.DropDownKind = ComboBoxKind.DropDownList;
            typeSetComboBox.Location = new Point(0, 0);
            typeSetComboBox.Name = "typeSetComboBox";
            typeSetComboBox.Size = new Size(272, 24);
            typeSetComboBox.TabIndex = 6;
            typeSetComboBox.SelectedIndexChanged += new System.EventHandler(this.typeSetComboBox_SelectedIndexChanged);
            // 
            // chooseButton
            // 
            chooseButton.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Right));
            chooseButton.Location = new Point(278, 0);
            chooseButton.Name = "chooseButton";
            chooseButton.Size = new Size(33, 24);
            chooseButton.TabIndex = 7;
            chooseButton.Text = "...";
            chooseButton.UseVisualStyleBackColor = true;
            chooseButton.Click += new System.EventHandler(this.chooseButton_Click);
            // 
            // TypeSetPicker
            // 
            AutoScaleMode = AutoScaleMode.None;
            Controls.Add(chooseButton);
            Controls.Add(typeSetComboBox);
            Name = "TypeSetPicker";
            Size = new Size(311, 24);
            ResumeLayout(false);
		}
		#endregion
    }
}
