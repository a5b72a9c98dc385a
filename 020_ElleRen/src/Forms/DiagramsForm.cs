/*
 * An MDI child window that shows a list of diagrams as thumbnails in a panel filling the form,
 * titled with the given title plus a localized suffix. The constructor hands the diagrams to the
 * panel, Load links the panel to the main form, and Activated refreshes the highlight and reports
 * activation. ApplyZoom resizes the thumbnails within fixed bounds and redraws them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GarreTix.Common.Utils;
using GarreTix.Localization;
using ElleRen.Controls.TabSwitch;
using ElleRen.Core.Projecting;

namespace ElleRen.Forms
{
	public class DiagramsForm : MainFormChild, ILocalizable, IThumbnailForm
    {
		private IContainer components = null;
		private OverviewThumbnailsPanel diagramThumbnailsPanel;

		string title;
		public string Title
		{
			get { return title; }
			set { title = value; }
		}

		float zoom = 1;
		public float Zoom
		{
			get { return zoom; }
		}

        Type diagramType = typeof(Diagram);
		public Type DiagramType
		{
			get { return diagramType; }
			set { diagramType = value; }
		}
		
		public DiagramsForm(MainForm mainForm, string title, Type diagramType, List<Diagram> diagrams) : base(mainForm)
		{
			InitializeComponent();
			this.title = title;
			this.diagramType = diagramType;
            this.diagrams = diagrams;

            // The panel gets a new list holding the same diagrams, so later changes to the
            // Diagrams list or property do not reach the panel.
            diagramThumbnailsPanel.OverviewElements = new List<IOverviewElement>(diagrams);
		}

        List<Diagram> diagrams = new List<Diagram>();
        public List<Diagram> Diagrams
        {
            get { return diagrams; }
            set { diagrams = value; }
        }

        public override SpecializedLocalizer ApplyLocalization()
		{
			SpecializedLocalizer sl = Localizer.Instance.GetSpecializedLocalizer(LocalizedFormName, "Form");

			Text = Title + " - " + sl.Get("Title", true);

			return sl;
		}

		public override string LocalizedFormName
		{
			get
			{
				return "DiagramsForm";
			}
		}

		private void DiagramsForm_Load(object sender, EventArgs e)
		{
			// Replaces the icon set in InitializeComponent with the one stored in the
			// FolderOverviewForm resources.
			Icon = (Icon)new ComponentResourceManager(typeof(FolderOverviewForm)).GetObject("$this.Icon");

			diagramThumbnailsPanel.MainForm = MainForm;
		}

		static Image myIcon = null;
		public Image GetThumbnail()
		{
			if (myIcon == null)
			{
                myIcon = ElleRen.Properties.Resources.Model;
			}

			return myIcon;
		}

		public bool MaintainAspectRatio()
		{
			return true;
		}

        private void DiagramsForm_Activated(object sender, EventArgs e)
        {
            diagramThumbnailsPanel.UpdateFieldHighlight();

            // Under Mono the MDI-child activation handler of the main form is called directly
            // here, before the main form is notified.
            if (Framework.IsRunningOnMono())
            {
                MainForm.MainForm_MdiChildActivate(this, new EventArgs());
            }
            MainForm.NotifyFormActivation(this);
        }

        internal void ApplyZoom(float value)
        {
            this.zoom = value;
            // Width is 200 times the zoom clamped to 40..400 and height 150 times it clamped to
            // 30..300: 1.5 gives 300x225, 0.1 gives 40x30 and 3 gives 400x300.
            diagramThumbnailsPanel.ThumbSize = new Size(
                (int)Math.Min(Math.Max(200*value, 40), 400),
                (int)Math.Min(Math.Max(150*value, 30), 300));
            diagramThumbnailsPanel.UpdateContent();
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
            ComponentResourceManager resources = new ComponentResourceManager(typeof(DiagramsForm));
            this.diagramThumbnailsPanel = new OverviewThumbnailsPanel();
            this.SuspendLayout();

            this.diagramThumbnailsPanel.OverviewElements = null;
            this.diagramThumbnailsPanel.Dock = DockStyle.Fill;
            this.diagramThumbnailsPanel.Location = new Point(0, 0);
            this.diagramThumbnailsPanel.MainForm = null;
            this.diagramThumbnailsPanel.Name = "diagramThumbnailsPanel";
            this.diagramThumbnailsPanel.Size = new Size(492, 454);
            this.diagramThumbnailsPanel.TabIndex = 0;

            this.AutoScaleMode = AutoScaleMode.None;
            this.ClientSize = new Size(492, 454);
            this.Controls.Add(this.diagramThumbnailsPanel);
            this.Icon = (Icon)resources.GetObject("$this.Icon");
            this.Name = "DiagramsForm";
            this.Text = "DiagramsForm";
            this.Load += new EventHandler(this.DiagramsForm_Load);
            this.Activated += new EventHandler(this.DiagramsForm_Activated);
            this.ResumeLayout(false);
        }
	}
}
