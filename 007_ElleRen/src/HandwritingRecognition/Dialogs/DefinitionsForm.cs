/*
 * Dialog that shows the element types of the meta-model in a tree and lists the stored handwriting
 * definitions for the selected type. It also draws a scaled preview of the chosen definition's
 * bitmap. Selecting a tree node filters the list again from DefinitionDatabase.DefaultDatabase.
 * Selecting a list item invalidates the picture box, so its Paint handler redraws the preview. The
 * default database has to be loaded before the form is opened, because binding reads it directly.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using GarreTix.Common.Utils;
using ElleRen.Core.DiagramItems;
using ElleRen.Core.MetaModel;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;

namespace ElleRen.HandwritingRecognition.Dialogs
{
	public class DefinitionsForm : Form
	{
		private IContainer components;
		private TreeView objectsTreeView;
		private GroupBox definitionsGroupBox;
		private ListBox definitionsListBox;
		private Button removeButton;
		private Button addButton;
		private GroupBox previewGroupBox;
		private PictureBox previewPictureBox;
		public DefinitionsForm()
		{
			InitializeComponent();

			BindData();
		}

		/// <summary>
		/// Builds one root node with a child per element type, each child tagged with the type's
		/// Id, then binds the list for whatever node is selected.
		/// </summary>
		private void BindData()
		{
			TreeNode root = objectsTreeView.Nodes.Add("Elements");

			foreach (ElementType et in MetaModel.Instance.ElementTypes)
			{
				TreeNode node = new TreeNode();
				node.Text = et.Name;
                node.Tag=et.Id;

				root.Nodes.Add(node);
			}

			// Returns at once unless a node is already selected at this point.
			BindDefinitions();
		}

		private void BindDefinitions()
		{
			// The root node is added from a string and has no Tag. Selecting it returns before the
			// list is cleared, so the previous type's definitions stay shown.
			if (objectsTreeView.SelectedNode == null) return;
			if (objectsTreeView.SelectedNode.Tag == null) return;

            StereotypedType st=(StereotypedType)objectsTreeView.SelectedNode.Tag;

			// Labels count only the matching definitions, from 1, in database order. The same
			// definition can get a different number when earlier ones are added or removed.
			int curDefinition = 1;

			definitionsListBox.Items.Clear();

			foreach (ElementDefinition ed in DefinitionDatabase.DefaultDatabase.Definitions)
			{
				if (ed.ElementType.Equals(st))
				{
					definitionsListBox.Items.Add(new ObjectComboItem(string.Format("Definition {0}", curDefinition.ToString()), ed));
					++curDefinition;
				}
			}
		}

		private void objectsTreeView_AfterSelect(object sender, TreeViewEventArgs e)
		{
			BindDefinitions();
		}

		private void definitionsListBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			previewPictureBox.Invalidate();
		}

		private void previewPictureBox_Paint(object sender, PaintEventArgs e)
		{
			// SelectedItem is null when nothing is selected, and then nothing is drawn.
			ObjectComboItem oci = (ObjectComboItem)definitionsListBox.SelectedItem;

			if (oci != null)
			{
				ElementDefinition ed = (ElementDefinition)oci.ObjectItem;

				Graphics g = e.Graphics;
				g.SmoothingMode = SmoothingMode.HighQuality;
				// The definition bitmap is stretched to the picture box's current size, so
				// resizing changes the scale, not the content.
				g.DrawImage(ed.Bitmap, new Rectangle(0, 0, previewPictureBox.Width, previewPictureBox.Height));
			}

		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.objectsTreeView = new TreeView();
			this.definitionsGroupBox = new GroupBox();
			this.definitionsListBox = new ListBox();
			this.addButton = new Button();
			this.removeButton = new Button();
			this.previewGroupBox = new GroupBox();
			this.previewPictureBox = new PictureBox();
			this.definitionsGroupBox.SuspendLayout();
			this.previewGroupBox.SuspendLayout();
			((ISupportInitialize)(this.previewPictureBox)).BeginInit();
			this.SuspendLayout();
			this.objectsTreeView.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom) 
            | AnchorStyles.Left)));
			this.objectsTreeView.Location = new Point(12, 12);
			this.objectsTreeView.Name = "objectsTreeView";
			this.objectsTreeView.Size = new Size(199, 416);
			this.objectsTreeView.TabIndex = 0;
			this.objectsTreeView.AfterSelect += new TreeViewEventHandler(this.objectsTreeView_AfterSelect);
			this.definitionsGroupBox.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) 
            | AnchorStyles.Left) 
            | AnchorStyles.Right)));
			this.definitionsGroupBox.Controls.Add(this.removeButton);
			this.definitionsGroupBox.Controls.Add(this.addButton);
			this.definitionsGroupBox.Controls.Add(this.definitionsListBox);
			this.definitionsGroupBox.Location = new Point(217, 12);
			this.definitionsGroupBox.Name = "definitionsGroupBox";
			this.definitionsGroupBox.Size = new Size(478, 167);
			this.definitionsGroupBox.TabIndex = 1;
			this.definitionsGroupBox.TabStop = false;
			this.definitionsGroupBox.Text = "Definitions";
			this.definitionsListBox.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) 
            | AnchorStyles.Left) 
            | AnchorStyles.Right)));
			this.definitionsListBox.FormattingEnabled = true;
			this.definitionsListBox.IntegralHeight = false;
			this.definitionsListBox.Location = new Point(6, 48);
			this.definitionsListBox.Name = "definitionsListBox";
			this.definitionsListBox.Size = new Size(466, 113);
			this.definitionsListBox.TabIndex = 0;
			this.definitionsListBox.SelectedIndexChanged += new EventHandler(this.definitionsListBox_SelectedIndexChanged);
			this.addButton.Location = new Point(6, 19);
			this.addButton.Name = "addButton";
			this.addButton.Size = new Size(75, 23);
			this.addButton.TabIndex = 1;
			this.addButton.Text = "&Add";
			this.addButton.UseVisualStyleBackColor = true;
			this.removeButton.Location = new Point(87, 19);
			this.removeButton.Name = "removeButton";
			this.removeButton.Size = new Size(75, 23);
			this.removeButton.TabIndex = 2;
			this.removeButton.Text = "&Remove";
			this.removeButton.UseVisualStyleBackColor = true;
			this.previewGroupBox.Anchor = ((AnchorStyles)(((AnchorStyles.Bottom | AnchorStyles.Left) 
            | AnchorStyles.Right)));
			this.previewGroupBox.Controls.Add(this.previewPictureBox);
			this.previewGroupBox.Location = new Point(217, 185);
			this.previewGroupBox.Name = "previewGroupBox";
			this.previewGroupBox.Size = new Size(478, 243);
			this.previewGroupBox.TabIndex = 2;
			this.previewGroupBox.TabStop = false;
			this.previewGroupBox.Text = "Preview";
			this.previewPictureBox.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) 
            | AnchorStyles.Left) 
            | AnchorStyles.Right)));
			this.previewPictureBox.Location = new Point(6, 19);
			this.previewPictureBox.Name = "previewPictureBox";
			this.previewPictureBox.Size = new Size(466, 218);
			this.previewPictureBox.TabIndex = 0;
			this.previewPictureBox.TabStop = false;
			this.previewPictureBox.Paint += new PaintEventHandler(this.previewPictureBox_Paint);
			base.AutoScaleDimensions = new SizeF(6f, 13f);
			base.AutoScaleMode = AutoScaleMode.None;
			base.ClientSize = new Size(707, 440);
			base.Controls.Add(this.previewGroupBox);
			base.Controls.Add(this.definitionsGroupBox);
			base.Controls.Add(this.objectsTreeView);
			base.MaximizeBox = false;
			base.MinimizeBox = false;
			base.Name = "DefinitionsForm";
			base.ShowIcon = false;
			base.ShowInTaskbar = false;
			base.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Definitions for Handwriting Recognition";
			this.definitionsGroupBox.ResumeLayout(false);
			this.previewGroupBox.ResumeLayout(false);
			((ISupportInitialize)(this.previewPictureBox)).EndInit();
			this.ResumeLayout(false);
		}

		#endregion
	}
}
