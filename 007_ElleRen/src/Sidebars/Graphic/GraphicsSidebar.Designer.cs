using ElleRen.Dialogs.Lists;
using ElleRen.Sidebars.Base;

namespace ElleRen.Sidebars.Graphic {
    public class GraphicsSidebar : BaseSidebar {
        private GraphicListControl shapeListControl;
        private System.ComponentModel.IContainer components = null;

        public GraphicsSidebar() {
            InitializeComponent();
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.shapeListControl = new GraphicListControl();
            this.SuspendLayout();

            // 
            // shapeListControl
            // 
            this.shapeListControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.shapeListControl.Location = new System.Drawing.Point(0, 0);
            this.shapeListControl.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.shapeListControl.Name = "shapeListControl";
            this.shapeListControl.Size = new System.Drawing.Size(311, 74);
            this.shapeListControl.TabIndex = 1;
            this.shapeListControl.ThumbnailSize = new System.Drawing.Size(70, 70);

            // 
            // GraphicsSidebar
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.shapeListControl);
            this.Name = "GraphicsSidebar";
            this.Size = new System.Drawing.Size(311, 74);

            this.ResumeLayout(false);
        }

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
    }
}
