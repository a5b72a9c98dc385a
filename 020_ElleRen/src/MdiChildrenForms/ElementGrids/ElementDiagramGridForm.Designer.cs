using ElleRen.Controls.TabSwitch;
using ElleRen.Core;
using ElleRen.Core.Projecting;
using ElleRen.Gui;
using ElleRen.Localization;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
namespace ElleRen.MdiChildrenForms.ElementGrids
{
    public class ElementDiagramGridForm : EnhancedForm, ILocalizable, IThumbnailForm
    {
        private static Image myIcon;
        private System.ComponentModel.IContainer components;
        private ElementDiagramGrid elementDiagramGrid;
        public ElementDiagramGridForm(Project project)
        {
            InitializeComponent();
            elementDiagramGrid.Project = project;
        }

        public override string LocalizedFormName => "ElementDiagramGridForm";

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            Icon = ((Icon)(new ComponentResourceManager(GetType()).GetObject("$this.Icon")));
        }


        protected override void OnActivated(EventArgs e)
        {
            base.OnActivated(e);
            if (!ApplicationInfo.IsAvailableFeature(ApplicationFeature.CLASS_BASES))
            {
                Enabled = false;
                BeginInvoke(new MethodInvoker(CloseIt));
            }
            elementDiagramGrid.TryToUpdate();
        }


        private void CloseIt()
        {
            Close();
        }

        public Image GetThumbnail()
        {
            if (myIcon == null)
            {
                myIcon = Properties.Resources.ElementGrid;
            }
            return myIcon;
        }

        public bool MaintainAspectRatio() => true;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ElementDiagramGridForm));
            elementDiagramGrid = new ElementDiagramGrid();
            SuspendLayout();
            // 
            // elementDiagramGrid
            // 
            elementDiagramGrid.Dock = DockStyle.Fill;
            elementDiagramGrid.Location = new Point(0, 0);
            elementDiagramGrid.Name = "elementDiagramGrid";
            elementDiagramGrid.Size = new Size(580, 450);
            elementDiagramGrid.TabIndex = 0;
            // 
            // ElementDiagramGridForm
            // 
            AutoScaleMode = AutoScaleMode.None;
            ClientSize = new Size(580, 450);
            Controls.Add(elementDiagramGrid);
            Icon = ((Icon)(resources.GetObject("$this.Icon")));
            Name = "ElementDiagramGridForm";
            StartPosition = FormStartPosition.CenterParent;
            Text = "ElementDiagramGridForm";
            ResumeLayout(false);
        }
    }
}
