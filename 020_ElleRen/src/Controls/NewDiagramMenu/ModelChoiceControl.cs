/*
 * Lets the user pick a folder of a project from a drop-down list. Setting Project fills the list
 * with each folder under its name, and SelectedModel reads back the folder behind the chosen
 * entry, or null when nothing is chosen. Clicking the list sets PreventClose on ParentMenu, so
 * that property must be set before the user can click.
 */
namespace ElleRen.Controls.NewDiagramMenu
{
    using GarreTix.Common.Utils;
    using ElleRen.Core.Projecting;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;

    public class ModelChoiceControl : UserControl
    {
        private Project project;

        private IContainer components;
        private ComboBox modelComboBox;
        private Label modelLabel;

        public Project Project
        {
            get
            {
                return project;
            }

            // Clears and refills the list, dropping any earlier selection; project must not be
            // null here.
            set
            {
                project = value;
                modelComboBox.Items.Clear();
                modelComboBox.Items.AddRange(project.GetAllFolders().Select(x => new ObjectComboItem(x.Name, x)).ToArray());
            }
        }

        public NewDiagramMenu ParentMenu
        {
            get;
            set;
        } 

        public Folder SelectedModel
        {
            get
            {
                ObjectComboItem selectedItem = modelComboBox.SelectedItem as ObjectComboItem;
                if (selectedItem != null)
                {
                    return selectedItem.ObjectItem as Folder;
                }
                return null;
            }

            set 
            {
                modelComboBox.SetSelectedObjectItemValue(value);
            }
        }

        public ModelChoiceControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Sets PreventClose on the parent menu when the list is clicked; it throws if ParentMenu
        /// was never set.
        /// </summary>
        private void modelComboBox_MouseClick(object sender, MouseEventArgs e)
        {
            ParentMenu.PreventClose = true;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// DropDownList limits the choice to the listed folders, and no text can be typed.
        /// </summary>
        private void InitializeComponent()
        {
            modelComboBox = new ComboBox();
            modelLabel = new Label();
            SuspendLayout();

            modelComboBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            modelComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            modelComboBox.FormattingEnabled = true;
            modelComboBox.Location = new Point(85, 4);
            modelComboBox.Name = "modelComboBox";
            modelComboBox.Size = new Size(256, 21);
            modelComboBox.TabIndex = 0;
            modelComboBox.MouseClick += new MouseEventHandler(modelComboBox_MouseClick);

            modelLabel.AutoSize = true;
            modelLabel.Location = new Point(3, 7);
            modelLabel.Name = "modelLabel";
            modelLabel.Size = new Size(39, 13);
            modelLabel.TabIndex = 1;
            modelLabel.Text = "Model:";

            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.None;
            Controls.Add(modelLabel);
            Controls.Add(modelComboBox);
            Name = "ModelChoiceControl";
            Size = new Size(344, 30);
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
