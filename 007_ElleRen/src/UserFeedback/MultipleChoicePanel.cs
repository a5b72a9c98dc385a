/*
 * A WinForms control for a multiple-choice survey question. Each option of Question becomes a
 * checkable list item, pre-checked when its Value is already in the answer's MultipleResponses.
 * Checking an item or editing the text calls Save, which rebuilds the response list from the
 * checked items. Save also shows the details text area only while a checked option has
 * ActivatesFreeText set, and copies the text. None of this runs until load has adopted or built
 * the answer object.
 */
using System.Windows.Forms;
using System.ComponentModel;
using System;
using System.Drawing;
using ElleRen.Core;
using ElleRen.Core.UserFeedback;
using System.Linq;
using GarreTix.Controls.EnhancedList;

namespace ElleRen.UserFeedback {

	public class MultipleChoicePanel : UserControl {
		EnhancedListBox enhancedListBox;
		Panel detailsPanel;
		Label aspectLabel;
		TextBox textBox;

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

		public MultipleChoicePanel() {
			InitializeComponent();
		}

		public MultipleChoicePanel( SurveyQuestion question, FilledSurveyQuestion filledSurveyQuestion ) : this() {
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

			// The list is cleared before options are added, so the items match Question.Options
			// one to one.
			enhancedListBox.Clear();
			for ( int i = 0; i < Question.Options.Count; i++ ) {
				SurveyQuestionOption option = Question.Options[i];
				string value = option.Value;
				// Items are matched by option Value, not Text; with saved responses ["a","c"],
				// options "a" and "c" start checked and "b" does not.
				bool isChecked = FilledQuestion.MultipleResponses.Any( x => x == value );
				// The option is stored in Tag so that Save can read its Value and
				// ActivatesFreeText back from the checked items.
				enhancedListBox.AddItem( new EnhancedListItem( option.Text, isChecked ) { Tag = option }, false );
			}

			textBox.Text = FilledQuestion.TextResponse;
			initialized = true;
		}

		private void EnhancedListBox_ItemChecked( object sender, EventArgs e ) {
			Save();
		}

		void Save() {
			if ( !initialized )
				return;
			// A fresh list replaces the old one on every call, so unchecked options drop out: with
			// only "a" and "c" checked, the result is ["a","c"].
			FilledQuestion.MultipleResponses = new System.Collections.Generic.List<string>();
			bool activatesFreeText = false;
			foreach ( EnhancedListItem item in enhancedListBox.Items )
				if ( item.IsChecked && item.Tag is SurveyQuestionOption option ) {
					activatesFreeText |= option.ActivatesFreeText;
					FilledQuestion.MultipleResponses.Add( option.Value );
				}
			// Initialize never sets this, so the panel stays hidden from the designer default
			// until the first check or text event, even when a pre-checked option activates free
			// text.
			detailsPanel.Visible = activatesFreeText;

			// The text is saved even while the details panel is hidden, so earlier text stays in
			// the answer.
			FilledQuestion.TextResponse = textBox.Text;
		}

		private void textBox_TextChanged( object sender, EventArgs e ) {
			Save();
		}

		protected override void Dispose( bool disposing ) {
			if ( disposing && components != null ) {
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent() {
			this.enhancedListBox = new EnhancedListBox();
			this.detailsPanel = new Panel();
			this.aspectLabel = new Label();
			this.textBox = new TextBox();
			this.detailsPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// enhancedListBox
			// 
			this.enhancedListBox.AllowDrop = true;
			this.enhancedListBox.AllowItemMoving = false;
			this.enhancedListBox.AutoHideScrollbar = false;
			this.enhancedListBox.BackColor = Color.White;
			this.enhancedListBox.CheckOnClick = false;
			this.enhancedListBox.Dock = DockStyle.Fill;
			this.enhancedListBox.BasicGroupHeaderHeight = 18;
			this.enhancedListBox.BasicItemHeight = 40;
			this.enhancedListBox.ListBoxType = null;
			this.enhancedListBox.Location = new Point( 0, 0 );
			this.enhancedListBox.Name = "enhancedListBox";
			this.enhancedListBox.ScrollY = 0;
			this.enhancedListBox.SelectedIndex = -1;
			this.enhancedListBox.SelectionMode = GarreTix.Controls.EnhancedList.SelectionMode.Single;
			this.enhancedListBox.ShowCheckBoxes = true;
			this.enhancedListBox.Size = new Size( 511, 190 );
			this.enhancedListBox.TabIndex = 0;
			this.enhancedListBox.ItemChecked += new EventHandler( this.EnhancedListBox_ItemChecked );
			// 
			// detailsPanel
			// 
			this.detailsPanel.Controls.Add( this.aspectLabel );
			this.detailsPanel.Controls.Add( this.textBox );
			this.detailsPanel.Dock = DockStyle.Bottom;
			this.detailsPanel.Location = new Point( 0, 190 );
			this.detailsPanel.Name = "detailsPanel";
			this.detailsPanel.Size = new Size( 511, 113 );
			this.detailsPanel.TabIndex = 36;
			this.detailsPanel.Visible = false;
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
			this.textBox.Size = new Size( 505, 91 );
			this.textBox.TabIndex = 29;
			this.textBox.TextChanged += new EventHandler( this.textBox_TextChanged );
			// 
			// MultipleChoicePanel
			// 
			this.AutoScaleDimensions = new SizeF( 6F, 13F );
			this.AutoScaleMode = AutoScaleMode.None;
			this.Controls.Add( this.enhancedListBox );
			this.Controls.Add( this.detailsPanel );
			this.Name = "MultipleChoicePanel";
			this.Size = new Size( 511, 303 );
			this.detailsPanel.ResumeLayout( false );
			this.detailsPanel.PerformLayout();
			this.ResumeLayout( false );
		}
	}
}
