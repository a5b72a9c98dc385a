/*
 * Shows a model's diagrams as thumbnails in a docked panel and keeps that panel in step with the
 * model. Setting Model subscribes to the model's diagram-added, diagram-removed and renamed
 * events, and closing the form unsubscribes the same three handlers. The added and removed
 * handlers rebuild the panel's diagram list from model.Diagrams, while activation and
 * RefreshThumbnails also push the main form and title to the panel. Zoom is a factor clamped to
 * 0.2–4 that scales a base 200×150 thumbnail size and is changed with Ctrl plus the mouse wheel.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ElleRen.Core;
using ElleRen.Core.Projecting;
using ElleRen.Core.Utils;
using ElleRen.Gui;
using ElleRen.Localization;
using ElleRen.Drawing;
using ElleRen.Controls.TabSwitch;

namespace ElleRen.Forms
{
    public partial class ModelOverviewForm : MainFormChild, ILocalizable, IThumbnailForm
    {

        private string mainTitle;

        private Model model;
        public Model Model
        {
            get { return model; }
            set
            {
                // A null value is stored but registers no handlers and leaves the panel title
                // unchanged.
                model = value;
                //register event handlers
                if (model != null)
                {
                    model.DiagramRemoved += new Model.DiagramRemovedEventHandler(model_DiagramRemoved);
                    model.DiagramAdded += new Model.DiagramAddedEventHandler(model_DiagramAdded);
                    model.Renamed += new EventHandler(model_Renamed);
                    this.diagramThumbnailsPanel.Title = model.Name;
                }
            }
        }

        public ModelOverviewForm(MainForm mainForm, Model model)
            : base(mainForm)
        {
            InitializeComponent();
            this.Model = model;

            // The constructor reads model.Diagrams directly, so a null model throws here; ToList
            // hands the panel a separate list, which is why the event handlers must rebuild it
            // when diagrams change.
            this.diagramThumbnailsPanel.Diagrams = model.Diagrams.ToList();
        }

        private void ModelOverviewForm_Load(object sender, EventArgs e)
        {
			diagramThumbnailsPanel.MainForm = this.MainForm;
        }

        private void EditorForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            this.Visible = false;

            this.MainForm.UpdateWindowsTabSwitch();

            //unregister from events
            model.DiagramRemoved -= new Model.DiagramRemovedEventHandler(model_DiagramRemoved);
            model.DiagramAdded -= new Model.DiagramAddedEventHandler(model_DiagramAdded);
            model.Renamed -= new EventHandler(model_Renamed);
        }


        #region localization

        public override SpecializedLocalizer ApplyLocalization()
        {
            SpecializedLocalizer localizer = ElleRen.Localization.Localizer.Instance.GetSpecializedLocalizer(this.LocalizedFormName, "Form");
            mainTitle = localizer.Get("Title");

            //do not have general components here, all are local
            //part is localized lazily on updates
            SetTitle();
            return localizer;
        }
        private void SetTitle()
        {
            // The title is "<model name> - <localized title>"; until ApplyLocalization has set
            // mainTitle it is null, which concatenates as empty text.
            this.Text = model.Name + " - " + mainTitle;
        }
        public override string LocalizedFormName
        {
            get { return "ModelOverviewForm"; }
        }
        #endregion

        void ModelOverviewForm_Activated(object sender, EventArgs e)
        {
            // THIS is a hack to refresh the form icon, which seems to not be
            // the one for the model (it is supposed to be model icon)
            this.Icon = ((System.Drawing.Icon)(new System.ComponentModel.ComponentResourceManager(typeof(ModelOverviewForm))).GetObject("$this.Icon")); 

            RefreshThumbnails();
            
            // Mono needs to be told to invalidate some stuff when activating the window
            if (Framework.IsRunningOnMono() && this.MdiParent is MainForm) {
                ((MainForm)this.MdiParent).MainForm_MdiChildActivate(this, new EventArgs());
            }
            this.MainForm.NotifyFormActivation(this);
        }

		public void RefreshThumbnails() // recompute thumbnails
		{
			diagramThumbnailsPanel.MainForm = this.MainForm;
			diagramThumbnailsPanel.Diagrams = this.model.Diagrams.ToList();
			diagramThumbnailsPanel.UpdateFieldHighlight();
			diagramThumbnailsPanel.Title = this.model.Name;
		}

        #region IThumbnailForm Members

        // tab animation
        static Image myIcon = null;
        /// <summary>
        /// The image is cached in a static field, so every overview form shares the one resource
        /// fetched on first use.
        /// </summary>
        public Image GetThumbnail()
        {
            if (myIcon == null)
            {
                myIcon = Properties.Resources.Model;
            }
            return myIcon;
        }


        public bool MaintainAspectRatio()
        {
            return true;
        }
        #endregion

		internal void UpdateContent()
		{
			this.diagramThumbnailsPanel.UpdateContent();
		}

		private float zoom = 1.0f;
		public float Zoom { get { return zoom; } }
		/// <summary>
		/// Example: 5 is cut to 4, giving 800×600 before the size limits cut it to 640×480; 0.1 is
		/// raised to 0.2, giving 40×30.
		/// </summary>
		internal void ApplyZoom(float value)
		{
			if (value > 4f)
				value = 4f;
			if (value < 0.20f)
				value = 0.2f;
			zoom = value;

			// update thumbnail size
			diagramThumbnailsPanel.ThumbSize = new Size(
				(int) Math.Min(Math.Max(200 * value, 40), 640),
				(int) Math.Min(Math.Max(150 * value, 30), 480));
			diagramThumbnailsPanel.UpdateContent();
		}

		protected override void OnMouseWheel(MouseEventArgs e)
		{
			base.OnMouseWheel(e);

			// Only Ctrl on its own counts, not Ctrl with Shift or Alt. Each wheel event moves the
			// zoom by 0.1 whatever the size of Delta. The field is changed before ApplyZoom clamps
			// it, so a step up from 4 gives 4.1, which ApplyZoom sets back to 4.
			if (Control.ModifierKeys == Keys.Control)
			{
				// zoom in/out
				if (e.Delta < 0)
				{
					zoom -= 0.1f;
					ApplyZoom(zoom);
				}
				else
				{
					zoom += 0.1f;
					ApplyZoom(zoom);
				}
			}
		}

		/// <summary>
		/// Takes a fresh copy of the diagram list, rebuilds the panel content, then invalidates the
		/// panel so it repaints without the removed diagram.
		/// </summary>
		void model_DiagramRemoved(object sender, EventArgs e)
		{
			this.diagramThumbnailsPanel.Diagrams = model.Diagrams.ToList();
			this.diagramThumbnailsPanel.UpdateContent();
			this.diagramThumbnailsPanel.Invalidate();
		}

		void model_DiagramAdded(object sender, EventArgs e)
		{
			this.diagramThumbnailsPanel.Diagrams = model.Diagrams.ToList();
			this.diagramThumbnailsPanel.UpdateContent();
			this.diagramThumbnailsPanel.Invalidate();
		}

        void model_Renamed(object sender, EventArgs e)
        {
            SetTitle();
        }
    }
}
