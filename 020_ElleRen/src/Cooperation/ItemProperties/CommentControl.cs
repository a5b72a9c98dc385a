namespace ElleRen.Cooperation.ItemProperties
{
   using System.Collections.Generic;
   using System.ComponentModel;
   using System.Windows.Forms;
   using GarreTix;
   using GarreTix.Controls;
   using GarreTix.Localization;
   using ElleRen.Core.Projecting;
   using ElleRen.Core.Projecting.Cooperation;
   using ElleRen.Properties;

   /// <summary>
   /// Comment control
   /// </summary>
   public class CommentControl : UserControl, ILocalizable
   {
      /// <summary>
      /// The model element
      /// </summary>
      private IModelElement item;

      /// <summary>
      /// Initializes a new instance of the CommentControl class
      /// </summary>
      public CommentControl()
      {
         this.InitializeComponent();
      }

      /// <summary>
      /// Raises the OnLoad event
      /// </summary>
      /// <param name="e">The OnLoad event parameter</param>
      protected override void OnLoad(System.EventArgs e)
      {
         base.OnLoad(e);
         // Captions are translated on load, once the child controls created in the constructor
         // exist.
         this.ApplyLocalization();
         // The toolbar draws with the application-wide renderer so it matches the chosen visual
         // style.
         this.toolStrip.Renderer = ApplicationDefaults.DefaultToolStripRenderer;
      }

      #region Public properties

      /// <summary>
      /// Gets or sets the model element
      /// </summary>
      [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
      public IModelElement Item
      {
         get 
         { 
            return this.item; 
         }
         
         set 
         { 
            this.item = value;
            // The panel keeps its own reference to the element, so both are updated here; setting
            // only the field would leave the panel showing the previous element.
            this.commentPanel.Item = value;
         }
      }

      /// <summary>
      /// Gets or sets the comments
      /// </summary>
      [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
      public List<Comment> Comments
      {
         get 
         {
            // No copy of the comments is kept in this control; the list is whatever the panel
            // currently holds.
            return this.commentPanel.Comments;
         }

         set
         {
            this.commentPanel.Comments = value;
         }
      }

      #endregion Public properties

      #region Public methods

      /// <summary>
      /// Applies localization on the control
      /// </summary>
      /// <returns>An instance of the specialized localizer used to translate the control</returns>
      public SpecializedLocalizer ApplyLocalization() 
      {
         SpecializedLocalizer localizer = Localizer.Instance.GetControlLocalizer(this);
         localizer.AutoLocalizeControl(this);
         return localizer;
      }

      /// <summary>
      /// Gets the form name used in translations
      /// </summary>
      public string LocalizedFormName
      {
         // Translation lookups use this name, not the class name, so it must stay "CommentPanel"
         // to keep matching the existing translations.
         get { return "CommentPanel"; }
      }

      #endregion Public methods

      #region Private methods

      /// <summary>
      /// Adds a new comment
      /// </summary>
      /// <param name="sender">The sender object</param>
      /// <param name="e">Event parameter</param>
      private void addCommentToolStripButton_Click(object sender, System.EventArgs e)
      {
         // The panel owns the comments, so the new one is added there.
         this.commentPanel.AddNewComment();
      }

      /// <summary>
      /// Clean up any resources being used.
      /// </summary>
      /// <param name="disposing">True if managed resources should be disposed; otherwise, false.</param>
      protected override void Dispose(bool disposing)
      {
         // The designer code never assigns the components container, so it can still be null here.
         if (disposing && (this.components != null))
         {
            this.components.Dispose();
         }

         base.Dispose(disposing);
      }

      #region Component Designer generated code

      /// <summary>
      /// Required method for Designer support - do not modify
      /// the contents of this method with the code editor.
      /// </summary>
      private void InitializeComponent()
      {
         this.toolStrip = new ToolStrip();
         this.addCommentToolStripButton = new ToolStripButton();
         this.commentPanel = new CommentPanel();

         this.toolStrip.SuspendLayout();
         this.SuspendLayout();

         // toolStrip
         // 
         this.toolStrip.Items.AddRange(new ToolStripItem[] { this.addCommentToolStripButton});
         this.toolStrip.Location = new System.Drawing.Point(0, 0);
         this.toolStrip.Name = "toolStrip";
         this.toolStrip.Size = new System.Drawing.Size(340, 25);
         this.toolStrip.TabIndex = 7;
         this.toolStrip.Text = "toolStrip1";

         // addCommentToolStripButton
         // 
         this.addCommentToolStripButton.Image = global::ElleRen.Properties.Resources.add;
         this.addCommentToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
         this.addCommentToolStripButton.Name = "addCommentToolStripButton";
         this.addCommentToolStripButton.Size = new System.Drawing.Size(117, 22);
         this.addCommentToolStripButton.Text = "##AddComment";
         this.addCommentToolStripButton.Click += new System.EventHandler(this.addCommentToolStripButton_Click);

         // commentPanel
         // 
         this.commentPanel.BackColor = System.Drawing.SystemColors.Window;
         this.commentPanel.BorderStyle = BorderStyle.FixedSingle;
         this.commentPanel.Dock = DockStyle.Fill;
         this.commentPanel.Location = new System.Drawing.Point(0, 25);
         this.commentPanel.Name = "commentPanel";
         this.commentPanel.Size = new System.Drawing.Size(340, 350);
         this.commentPanel.TabIndex = 8;

         // CommentControl
         // 
         this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
         this.Controls.Add(this.commentPanel);
         this.Controls.Add(this.toolStrip);
         this.Name = "CommentControl";
         this.Size = new System.Drawing.Size(340, 375);
         this.toolStrip.ResumeLayout(false);
         this.toolStrip.PerformLayout();
         this.ResumeLayout(false);
         this.PerformLayout();
      }

      #endregion Component Designer generated code

      /// <summary>
      /// Required designer variable.
      /// </summary>
      private System.ComponentModel.IContainer components = null;
      private ToolStrip toolStrip;
      private ToolStripButton addCommentToolStripButton;
      private CommentPanel commentPanel;
      #endregion Private methods
   }
}
