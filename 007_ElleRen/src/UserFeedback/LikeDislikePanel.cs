/*
 * A WinForms control for a like-or-dislike survey question with an optional details text. Clicking
 * one of the two buttons sets IsPositiveResponse on the answer object, hides the other button and
 * moves focus to the text box. Once load has adopted or built the answer object, each text change
 * is copied into its TextResponse.
 */
using System.Windows.Forms;
using System.ComponentModel;
using System;
using System.Drawing;
using ElleRen.Core;
using ElleRen.Core.UserFeedback;

namespace ElleRen.UserFeedback {

	public class LikeDislikePanel : UserControl {
		Label aspectLabel;
		TextBox textBox;
		Button likeButton;
		Button dislikeButton;
		TableLayoutPanel tableLayoutPanel;
		Panel detailsPanel;

		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public SurveyQuestion Question {
			get;
			internal set;
		}

		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public FilledSurveyQuestion FilledQuestion {
			get;
			internal set;
		}

		private bool initialized = false;

		private IContainer components = null;

		public LikeDislikePanel() {
			InitializeComponent();
		}

		public LikeDislikePanel( SurveyQuestion question, FilledSurveyQuestion filledSurveyQuestion ) : this() {
			Question = question;
			FilledQuestion = filledSurveyQuestion;
		}

		protected override void OnLoad( EventArgs e ) {
			base.OnLoad(e);
			Initialize();
		}

		void Initialize() {
			if ( initialized )
				return;
			if ( FilledQuestion == null )
				FilledQuestion = new FilledSurveyQuestion( Question );
			// Only the text is restored here; both buttons start visible whatever
			// IsPositiveResponse already holds.
			textBox.Text = FilledQuestion.TextResponse;
			initialized = true;
		}

		private void textBox_TextChanged( object sender, EventArgs e ) {
			Save();
		}

		void Save() {
			// Text changes that come before load are dropped, because the answer object may not
			// exist yet.
			if ( !initialized )
				return;
			FilledQuestion.TextResponse = textBox.Text;
		}

		/// <summary>
		/// The click handlers skip the initialized check and write to FilledQuestion directly.
		/// </summary>
		private void likeButton_Click( object sender, EventArgs e ) {
			FilledQuestion.IsPositiveResponse = true;
			// After one button is hidden, only the chosen one remains, and clicking it again sets
			// the same value.
			dislikeButton.Visible = false;
			textBox.Focus();
		}

		private void dislikeButton_Click( object sender, EventArgs e ) {
			FilledQuestion.IsPositiveResponse = false;
			likeButton.Visible = false;
			textBox.Focus();
		}

		protected override void Dispose( bool disposing ) {
			if ( disposing && components != null ) {
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent() {
			this.aspectLabel = new Label();
			this.textBox = new TextBox();
			this.likeButton = new Button();
			this.dislikeButton = new Button();
			this.tableLayoutPanel = new TableLayoutPanel();
			this.detailsPanel = new Panel();
			this.tableLayoutPanel.SuspendLayout();
			this.detailsPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// aspectLabel
			// 
			this.aspectLabel.AutoSize = true;
			this.aspectLabel.Location = new Point( 3, 3 );
			this.aspectLabel.Name = "aspectLabel";
			this.aspectLabel.Size = new Size( 53, 13 );
			this.aspectLabel.TabIndex = 30;
			this.aspectLabel.Text = "##Details";
			// 
			// textBox
			// 
			this.textBox.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.textBox.Location = new Point( 3, 19 );
			this.textBox.Multiline = true;
			this.textBox.Name = "textBox";
			this.textBox.Size = new Size( 506, 91 );
			this.textBox.TabIndex = 29;
			this.textBox.TextChanged += new EventHandler( this.textBox_TextChanged );
			// 
			// likeButton
			// 
			this.likeButton.Dock = DockStyle.Fill;
			this.likeButton.Location = new Point( 3, 3 );
			this.likeButton.Name = "likeButton";
			this.likeButton.Size = new Size( 250, 182 );
			this.likeButton.TabIndex = 31;
			this.likeButton.Text = "##Like";
			this.likeButton.UseVisualStyleBackColor = true;
			this.likeButton.Click += new EventHandler( this.likeButton_Click );
			// 
			// dislikeButton
			// 
			this.dislikeButton.Dock = DockStyle.Fill;
			this.dislikeButton.Location = new Point( 259, 3 );
			this.dislikeButton.Name = "dislikeButton";
			this.dislikeButton.Size = new Size( 250, 182 );
			this.dislikeButton.TabIndex = 32;
			this.dislikeButton.Text = "##Dislike";
			this.dislikeButton.UseVisualStyleBackColor = true;
			this.dislikeButton.Click += new EventHandler( this.dislikeButton_Click );
			// 
			// tableLayoutPanel
			// 
			this.tableLayoutPanel.ColumnCount = 2;
			this.tableLayoutPanel.ColumnStyles.Add( new ColumnStyle( SizeType.Percent, 50F ) );
			this.tableLayoutPanel.ColumnStyles.Add( new ColumnStyle( SizeType.Percent, 50F ) );
			this.tableLayoutPanel.Controls.Add( this.dislikeButton, 1, 0 );
			this.tableLayoutPanel.Controls.Add( this.likeButton, 0, 0 );
			this.tableLayoutPanel.Dock = DockStyle.Fill;
			this.tableLayoutPanel.Location = new Point( 0, 0 );
			this.tableLayoutPanel.Name = "tableLayoutPanel";
			this.tableLayoutPanel.RowCount = 1;
			this.tableLayoutPanel.RowStyles.Add( new RowStyle( SizeType.Percent, 50F ) );
			this.tableLayoutPanel.RowStyles.Add( new RowStyle( SizeType.Percent, 50F ) );
			this.tableLayoutPanel.Size = new Size( 512, 188 );
			this.tableLayoutPanel.TabIndex = 33;
			// 
			// detailsPanel
			// 
			this.detailsPanel.Controls.Add( this.aspectLabel );
			this.detailsPanel.Controls.Add( this.textBox );
			this.detailsPanel.Dock = DockStyle.Bottom;
			this.detailsPanel.Location = new Point( 0, 188 );
			this.detailsPanel.Name = "detailsPanel";
			this.detailsPanel.Size = new Size( 512, 113 );
			this.detailsPanel.TabIndex = 34;
			// 
			// LikeDislikePanel
			// 
			this.AutoScaleDimensions = new SizeF( 6F, 13F );
			this.AutoScaleMode = AutoScaleMode.None;
			this.Controls.Add( this.tableLayoutPanel );
			this.Controls.Add( this.detailsPanel );
			this.Name = "LikeDislikePanel";
			this.Size = new Size( 512, 301 );
			this.tableLayoutPanel.ResumeLayout( false );
			this.detailsPanel.ResumeLayout( false );
			this.detailsPanel.PerformLayout();
			this.ResumeLayout( false );
		}
	}
}
