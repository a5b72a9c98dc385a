/*
 * A WinForms control that edits the free-text answer to one survey question in a single multiline
 * text box. The answer object comes from the constructor or is created on load. After that, every
 * text change is copied into it.
 */
using System.Windows.Forms;
using System.ComponentModel;
using System;
using System.Drawing;
using ElleRen.Core;
using ElleRen.Core.UserFeedback;

namespace ElleRen.UserFeedback {

	public class FreeTextFeedbackPanel : UserControl {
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

		public FreeTextFeedbackPanel() {
			InitializeComponent();
		}

		public FreeTextFeedbackPanel( SurveyQuestion question, FilledSurveyQuestion filledSurveyQuestion )
			: this() {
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
			// When no answer object was passed in, one is built from Question, so Question must be
			// set before the control loads.
			if ( FilledQuestion == null )
				FilledQuestion = new FilledSurveyQuestion( Question );
			// This assignment raises TextChanged, but initialized is still false at this point, so
			// Save ignores it.
			textBox.Text = FilledQuestion.TextResponse;
			initialized = true;
		}

		public void Save() {
			// Before load, FilledQuestion may still be null, and this guard keeps early text
			// changes from touching it.
			if ( !initialized )
				return;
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
			this.textBox = new TextBox();
			this.SuspendLayout();
			// 
			// textBox
			// 
			this.textBox.Dock = DockStyle.Fill;
			this.textBox.Location = new Point( 8, 8 );
			this.textBox.Multiline = true;
			this.textBox.Name = "textBox";
			this.textBox.Size = new Size( 561, 208 );
			this.textBox.TabIndex = 0;
			this.textBox.TextChanged += new EventHandler( this.textBox_TextChanged );
			// 
			// FreeTextFeedbackPanel
			// 
			this.AutoScaleDimensions = new SizeF( 6F, 13F );
			this.AutoScaleMode = AutoScaleMode.None;
			this.Controls.Add( this.textBox );
			this.Name = "FreeTextFeedbackPanel";
			this.Padding = new Padding( 8 );
			this.Size = new Size( 577, 224 );
			this.ResumeLayout( false );
			this.PerformLayout();
		}
	}
}
