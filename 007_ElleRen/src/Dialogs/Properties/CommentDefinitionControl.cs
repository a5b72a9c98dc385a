/*
 * Edits the text of a UML comment as one page of a properties dialog. The dialog base class drives
 * the page: LoadElement copies the comment's text into a multiline box, and each keystroke is
 * reported through FieldValueChanged. GetSaveCommand turns the box contents into a single
 * SetCommentTextCommand for the model element. The comment changes only when that command runs.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using ElleRen.Core.Commands.PropertiesCommands;
using ElleRen.Core.DiagramItems.Uml;
using ElleRen.Core.Projecting;

using GarreTix.Common.Commands;
using GarreTix.Localization;
using ElleRen.Core.DiagramItems.UmlObjects;

namespace ElleRen.Dialogs.Properties
{
    public class CommentDefinitionControl : PropertiesEditorPage, ILocalizable
    {
        #region Constructor
        /// <summary>
        /// The controls must exist before ApplyLocalization runs, because it sets the text of
        /// commentLabel.
        /// </summary>
        public CommentDefinitionControl(IPropertiesDialog form, Project project) : base(form, project)
        {
            InitializeComponent();
            ApplyLocalization();
        }
        #endregion Constructor

        #region Interface Methods

        /// <summary>
        /// A diagram element is edited through the model element it presents, so both load paths
        /// share one cast and one assignment.
        /// </summary>
        protected override bool LoadElement(IConcreteDiagramElement item)
        {
            return LoadElement(item.ModelElement);
        }

        protected override bool LoadElement(IModelElement item)
        {
            // Throws InvalidCastException if the page is handed any element other than a
            // UmlComment.
            UmlComment comment = (UmlComment) item;
            this.commentText.Text = comment.CommentText;

            return true;
        }

        /// <summary>
        /// The diagram element carries nothing this page edits, so this overload gives no command
        /// and changes come only from the model element overload.
        /// </summary>
        public override Command GetSaveCommand(ref IConcreteDiagramElement item)
        {
            return null;
        }

        public override Command GetSaveCommand(ref IModelElement item)
        {
            return new SetCommentTextCommand((UmlComment) item, this.commentText.Text);
        }
        #endregion

        #region ILocalizable Members

        /// <summary>
        /// Localizes only the label, using the "Comment" key under the "CommentDefinition" form
        /// name and the "Control" section; the box text is left as loaded.
        /// </summary>
        public SpecializedLocalizer ApplyLocalization()
        {
            SpecializedLocalizer localizer = Localizer.Instance.GetSpecializedLocalizer(LocalizedFormName, "Control");
            localizer.Localize("Comment", commentLabel);

            return localizer;
        }

        public string LocalizedFormName
        {
            get { return "CommentDefinition"; }
        }

        #endregion

		#region Events Handlers

		private void commentText_TextChanged(object sender, EventArgs e)
        {
            FieldValueChanged();
        }

		#endregion Events Handlers

		#region Windows Forms Designer

		protected override void Dispose(bool disposing)
		{
            if (disposing && (components != null))
            {
	            components.Dispose();
            }

			base.Dispose(disposing);
        }

		/// <summary>
		/// Setting AcceptsReturn along with Multiline lets Enter add a line break to the comment
		/// instead of pressing the dialog's default button.
		/// </summary>
		private void InitializeComponent()
		{
        this.commentText = new System.Windows.Forms.TextBox();
        this.commentLabel = new System.Windows.Forms.Label();
        this.SuspendLayout();
        // 
        // commentText
        // 
        this.commentText.AcceptsReturn = true;
        this.commentText.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
        this.commentText.Location = new System.Drawing.Point(6, 16);
        this.commentText.Multiline = true;
        this.commentText.Name = "commentText";
        this.commentText.Size = new System.Drawing.Size(291, 120);
        this.commentText.TabIndex = 3;
        this.commentText.TextChanged += new System.EventHandler(this.commentText_TextChanged);
        // 
        // commentLabel
        // 
        this.commentLabel.AutoSize = true;
        this.commentLabel.Location = new System.Drawing.Point(3, 0);
        this.commentLabel.Name = "commentLabel";
        this.commentLabel.Size = new System.Drawing.Size(54, 13);
        this.commentLabel.TabIndex = 2;
        this.commentLabel.Text = "Comment:";
        // 
        // CommentDefinitionControl
        // 
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
        this.Controls.Add(this.commentText);
        this.Controls.Add(this.commentLabel);
        this.Name = "CommentDefinitionControl";
        this.Size = new System.Drawing.Size(300, 139);
        this.ResumeLayout(false);
        this.PerformLayout();
		}

		#endregion Windows Forms Designer

		#region Controls
		private System.ComponentModel.IContainer components;

		private System.Windows.Forms.TextBox commentText;
        private System.Windows.Forms.Label commentLabel;
        #endregion Controls
    }
}
