/*
 * A child window that shows a set of diagrams as a grid of thumbnails and can be zoomed. The
 * constructor hands the diagrams to the thumbnail panel as overview elements. The panel gets its
 * main form reference only on Load, and each activation refreshes the highlight and tells the main
 * form. ApplyZoom rescales the thumbnails within fixed limits and redraws them.
 */
using System;
using System.Linq;
using System.ComponentModel;
using System.Collections.Generic;
using System.Windows.Forms;
using GarreTix.Localization;
using System.Drawing;
using System.Diagnostics.CodeAnalysis;
using ElleRen.Core.Projecting;
using ElleRen.Controls;
using GarreTix.Common.Utils;
using System.ComponentModel.Design;
using ElleRen.Controls.TabSwitch;



namespace ElleRen.Forms
{
    public partial class DiagramsForm : MainFormChild, ILocalizable, IThumbnailForm, IZoomableForm
    {
        private string title;
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public string Title
        {
            get { return title; }
            set { title = value; }
        }

        /// <summary>
        /// Changed only through ApplyZoom; the property has no setter.
        /// </summary>
        private float zoom = 1.0F;
        public float Zoom
        {
            get { return zoom; }
        }

        private System.Type diagramType;
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public System.Type DiagramType
        {
            get { return diagramType; }
            set { diagramType = value; }
        }

        private List<ElleRen.Core.Projecting.Diagram> diagrams = new List<Core.Projecting.Diagram>();
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public List<ElleRen.Core.Projecting.Diagram> Diagrams
        {
            get { return diagrams; }
            set { diagrams = value; }
        }

        /// <summary>
        /// The panel receives a new list copied from diagrams, so adding to or replacing Diagrams
        /// later does not change what the panel shows.
        /// </summary>
        public DiagramsForm(MainForm mainForm, string title, Type diagramType, List<Core.Projecting.Diagram> diagrams)
            : base(mainForm)
        {
            InitializeComponent();
            this.title = title;
            this.diagramType = diagramType;
            this.diagrams = diagrams;
            diagramThumbnailsPanel.OverviewElements = new List<Core.Projecting.IOverviewElement>(diagrams);
        }

        public override SpecializedLocalizer ApplyLocalization()
        {
            // The window caption is the given title followed by " - " and the localized "Title"
            // entry of this form's localizer.
            SpecializedLocalizer localizer = Localizer.Instance.GetSpecializedLocalizer(this.LocalizedFormName, "Form");
            this.Text = Title + " - " + localizer.Get("Title", true);
            return localizer;
        }

        public override string LocalizedFormName
        {
            get { return "DiagramsForm"; }
        }

        private void DiagramsForm_Load(object sender, EventArgs e)
        {
            // The icon is loaded from FolderOverviewForm's resources rather than this form's own.
            this.Icon = (Icon)(new System.ComponentModel.ComponentResourceManager(typeof(FolderOverviewForm)).GetObject("$this.Icon"));

            // Until Load runs, the panel's MainForm stays null, as the designer left it.
            this.diagramThumbnailsPanel.MainForm = this.MainForm;
        }

        /// <summary>
        /// Static, so the icon is built once, sized for the first form that asks, and then shared
        /// by every DiagramsForm.
        /// </summary>
        private static Image myIcon = null;
        public Image GetThumbnail()
        {
            if (myIcon == null) myIcon = Svg.SvgIcon.FromBytes(Resources.Properties.Resources.DiagramFolder1).GetLargeIcon(this);
            return myIcon;
        }

        public bool MaintainAspectRatio()
        {
            //Это папка.
            return true;
        }

        private void DiagramsForm_Activated(object sender, EventArgs e)
        {
            this.diagramThumbnailsPanel.UpdateFieldHighlight();

            // Under Mono, the main form's MDI activation handler is called directly before the
            // activation notice.
            if (GarreTix.Common.Utils.Framework.IsRunningOnMono())
            {
                MainForm.MainForm_MdiChildActivate(this, new EventArgs());
            }

            MainForm.NotifyFormActivation(this);
        }

        /// <summary>
        /// Width is 200 times value, limited to 40..400, and height is 150 times value, limited to
        /// 30..300, each on its own. At 1.5 this gives 300 by 225; at 0.1 it gives 40 by 30; at 3
        /// it gives 400 by 300.
        /// </summary>
        public void ApplyZoom(float value)
        {
            this.zoom = value;
            this.diagramThumbnailsPanel.ThumbSize = new Size((int)Math.Min(Math.Max(200 * value, 40), 400), (int)Math.Min(Math.Max(150 * value, 30), 300));
            this.diagramThumbnailsPanel.UpdateContent();
        }
    }
}
