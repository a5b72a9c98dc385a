/*
 * Hosts a comment panel below a toolbar with one add button, and passes the commented element, the
 * comment list, scrolling and sizing through to that panel. Clicking the button asks the panel to
 * add a new comment, and the panel's CommentAdded is re-raised as this control's own event. The
 * toolbar is localized when it is built, and the whole control again when it loads.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using GarreTix.Controls;
using ElleRen.Core.Projecting.Cooperation;
using System.ComponentModel;
using ElleRen.Resources.Properties;
using ElleRen.Svg;
using GarreTix.Controls.BetterToolbars.Model;
using ElleRen.Core.Projecting;
using GarreTix.Localization;
using GarreTix.Controls.BetterToolbars.Toolbar;

namespace ElleRen.Cooperation.ItemProperties
{
	using Resources = ElleRen.Resources.Properties.Resources;

	public class CommentControl : UserControl, ILocalizable
	{
		private BetterToolbar mainToolbar;
		private Item addCommentButton;
		private IModelElement commentedElement;
		private bool isDialogShown;
		private CommentPanel commentPanel;
		private IContainer components = null;

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IModelElement CommentedElement {
			get { return commentedElement; }
			set {
				// The element is stored here and also handed to the panel as its Item, so the
				// panel works on the same element this getter returns.
				commentedElement = value;
				commentPanel.Item = value;
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public List<Comment> Comments {
			// No list is kept here; both accessors go straight to the panel.
			get { return commentPanel.Comments; }
			set { commentPanel.Comments = value; }
		}

		public event EventHandler CommentAdded;

		public CommentControl()
		{
			// InitializeComponent adds the Fill-docked panel before the Top-docked toolbar is
			// added. WinForms docks later-added controls first, so the toolbar takes the top strip
			// and the panel fills the rest.
			InitializeComponent();
			InitializeToolbar();
		}

		protected void OnCommentAdded(EventArgs e)
		{
			if (CommentAdded != null) {
				CommentAdded(this, e);
			}
		}

		private void InitializeToolbar()
		{
			SpecializedLocalizer localizer = Localizer.Instance.GetLocalizer(this);

			mainToolbar = new BetterToolbar();
			mainToolbar.Renderer = ApplicationDefaults.DefaultBetterToolbarRenderer;
			mainToolbar.Localizer = localizer;
			mainToolbar.AutoHeight = true;
			mainToolbar.Dock = DockStyle.Top;
			mainToolbar.Visible = true;
			Controls.Add(mainToolbar);

			addCommentButton = mainToolbar.AddButton("AddComment", SvgIcon.FromBytes(Resources.Add1), new ItemEventHandler(AddCommentButton_Click));
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			ApplyLocalization();
		}

		public SpecializedLocalizer ApplyLocalization()
		{
			SpecializedLocalizer localizer = Localizer.Instance.GetControlLocalizer(this);
			localizer.AutoLocalizeControl(this);
			return localizer;
		}

		public string LocalizedFormName
		{
			get { return "CommentPanel"; }
		}

		public bool IsDialogShown {
			// True while either this control or its panel reports an open dialog.
			get { return isDialogShown || commentPanel.IsDialogShown; }
		}

		private void AddCommentButton_Click(object sender, EventArgs e)
		{
			commentPanel.AddNewComment();
		}

		public   void ScrollToEnd()
		{
			commentPanel.ScrollToEnd();
		}

		public Size GetRecommendedSize()
		{
			Size recommendedSizeForPanel = commentPanel.GetRecommendedSize();
			// Example: a 340x375 control around a 340x350 panel gives deltas of 0 and 25, the
			// toolbar strip. A panel recommendation of 300x200 then becomes 300x225.
			int deltaX = Bounds.Width - commentPanel.Bounds.Width;
			int deltaY = Bounds.Height - commentPanel.Bounds.Height;
			recommendedSizeForPanel.Width += deltaX;
			recommendedSizeForPanel.Height += deltaY;
			return recommendedSizeForPanel;
		}

		private void CommentPanel_CommentAdded(object sender, EventArgs e)
		{
			// Re-raises the event with this control as sender, so subscribers never see the panel.
			OnCommentAdded(e);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.commentPanel = new CommentPanel();
			this.SuspendLayout();
			// 
			// commentPanel
			// 
			this.commentPanel.BackColor = SystemColors.Window;
			this.commentPanel.BorderStyle = BorderStyle.FixedSingle;
			this.commentPanel.Dock = DockStyle.Fill;
			this.commentPanel.Location = new Point(0, 25);
			this.commentPanel.Name = "commentPanel";
			this.commentPanel.Size = new Size(340, 350);
			this.commentPanel.TabIndex = 8;
			this.commentPanel.CommentAdded += new EventHandler(this.CommentPanel_CommentAdded);
			// 
			// CommentControl
			// 
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.None;
			this.Controls.Add(this.commentPanel);
			this.Name = "CommentControl";
			this.Size = new Size(340, 375);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
