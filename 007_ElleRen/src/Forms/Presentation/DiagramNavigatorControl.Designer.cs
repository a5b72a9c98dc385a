using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ElleRen.Core.Diagramming;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Settings;

namespace ElleRen.Forms.Presentation
{
    partial class DiagramNavigatorControl
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose( bool disposing )
        {
            if( disposing && (components != null) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.simDiagramControl = new ElleRen.SimDiagramControl();
            this.SuspendLayout();
            // 
            // simDiagramControl
            // 
            this.simDiagramControl.AllowDrop = true;
            this.simDiagramControl.AllowedContextMenu = false;
            this.simDiagramControl.AllowedDragAndDrop = false;
            this.simDiagramControl.AllowedFieldEditing = false;
            this.simDiagramControl.AntiAliasing = null;
            this.simDiagramControl.AssociatedProcessor = null;
            this.simDiagramControl.BackColor = System.Drawing.Color.White;
            this.simDiagramControl.BackgroundColor1 = System.Drawing.Color.White;
            this.simDiagramControl.BackgroundColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(127)))));
            this.simDiagramControl.BackgroundType = ElleRen.Core.Projecting.BackgroundType.Both;
            this.simDiagramControl.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.simDiagramControl.ContextBarVisible = false;
            this.simDiagramControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.simDiagramControl.LockedPositions = true;
            this.simDiagramControl.MainForm = null;
            this.simDiagramControl.Location = new System.Drawing.Point(0, 25);
            this.simDiagramControl.Name = "simDiagramControl";
            this.simDiagramControl.PreferModelElement = false;
            this.simDiagramControl.RenderingQuality = Core.Projecting.Settings.RenderingQuality.High;
            this.simDiagramControl.ShowActiveFieldIndicator = true;
            this.simDiagramControl.ShowAnimationOrderIndicator = true;
            this.simDiagramControl.ShowAssociatedDiagrams = false;
            this.simDiagramControl.ShowCreatorsAndParticipants = false;
            this.simDiagramControl.ShowDiagramBorders = false;
            this.simDiagramControl.ShowDocumentationIndicator = false;
            this.simDiagramControl.ShowHorizontalSplitter = true;
            this.simDiagramControl.ShowHyperlinks = true;
            this.simDiagramControl.ShowLocks = false;
            this.simDiagramControl.ShowMultipleUsageOfElement = false;
            this.simDiagramControl.ShowPaper = false;
            this.simDiagramControl.ShowRulers = false;
            this.simDiagramControl.Size = new System.Drawing.Size(494, 342);
            this.simDiagramControl.TabIndex = 3;
            this.simDiagramControl.Toolbar = null;
            this.simDiagramControl.Zoom = 1F;
            // 
            // DiagramNavigatorControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.simDiagramControl);
            this.Name = "DiagramNavigatorControl";
            this.Size = new System.Drawing.Size(494, 367);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        private SimDiagramControl simDiagramControl;
    }
}
