#nullable disable
namespace ElleRen.Controls.FormattedTextEditor
{
    partial class FormattedTextEditor : global::System.Windows.Forms.UserControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private global::System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            if (disposing)
            {
                // Dispose of color control instances that we created
                colorControl?.Dispose();
                colorControl = null;
                backgroundColorControl?.Dispose();
                backgroundColorControl = null;
            }

            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            global::System.ComponentModel.ComponentResourceManager resources = new global::System.ComponentModel.ComponentResourceManager(typeof(FormattedTextEditor));
            infoToolTip = new global::System.Windows.Forms.ToolTip(components);
            formattedTextBox = new global::GarreTix.Controls.FormattedTextBox.FormattedTextBox();
            SuspendLayout();
            // 
            // formattedTextBox
            // 
            formattedTextBox.ImeMode = System.Windows.Forms.ImeMode.On;
            formattedTextBox.AllowDrop = true;
            formattedTextBox.AllowMultiplePages = false;
            formattedTextBox.AssociatedProcessor = null;
            formattedTextBox.BackColor = global::System.Drawing.SystemColors.Window;
            formattedTextBox.BorderStyle = global::System.Windows.Forms.BorderStyle.FixedSingle;
            formattedTextBox.Cursor = global::System.Windows.Forms.Cursors.IBeam;
            formattedTextBox.Dock = global::System.Windows.Forms.DockStyle.Fill;
            formattedTextBox.FormatKeysEnabled = false;
            formattedTextBox.IsActive = false;
            formattedTextBox.IsTemplateEditMode = false;
            formattedTextBox.Location = new global::System.Drawing.Point(0, 33);
            formattedTextBox.Name = "formattedTextBox";
            formattedTextBox.ReadOnly = false;
            formattedTextBox.Size = new global::System.Drawing.Size(378, 300);
            formattedTextBox.TabIndex = 0;
            formattedTextBox.TextAreaBounds = new global::System.Drawing.Rectangle(0, 33, 378, 300);
            formattedTextBox.Unit = global::System.Drawing.GraphicsUnit.Pixel;
            formattedTextBox.ViewMode = global::GarreTix.Controls.FormattedTextBox.ViewMode.ViewWithMarginLines;
            formattedTextBox.WasChanged = false;
            formattedTextBox.Zoom = 1F;
            formattedTextBox.ContentChanged += new global::GarreTix.Controls.FormattedTextBox.FormattedTextBox.TextChangedEventHandler(FormattedTextBox_ContentChanged);
            formattedTextBox.SelectionChanged += new global::GarreTix.Common.TextRendering.SelectionChangedEventHandler(DocumentationTextBox_SelectionChanged);
            formattedTextBox.DragDrop += new global::System.Windows.Forms.DragEventHandler(FormattedTextBox_DragDrop);
            formattedTextBox.DragOver += new global::System.Windows.Forms.DragEventHandler(FormattedTextBox_DragOver);
            formattedTextBox.KeyDown += new global::System.Windows.Forms.KeyEventHandler(FormattedTextBox_KeyDown);
            formattedTextBox.KeyPress += new global::System.Windows.Forms.KeyPressEventHandler(FormattedTextBox_KeyPress);
            formattedTextBox.KeyUp += new global::System.Windows.Forms.KeyEventHandler(FormattedTextBox_KeyUp);
            formattedTextBox.MouseMove += new global::System.Windows.Forms.MouseEventHandler(FormattedTextBox_MouseMove);
            formattedTextBox.PreviewKeyDown += new global::System.Windows.Forms.PreviewKeyDownEventHandler(FormattedTextBox_PreviewKeyDown);
            // 
            // FormattedTextEditor
            // 
            Controls.Add(formattedTextBox);
            Name = "FormattedTextEditor";
            Size = new global::System.Drawing.Size(378, 333);
            Resize += new global::System.EventHandler(DocumentationControl_Resize);
            ResumeLayout(false);
            PerformLayout();

        }

        #endregion

        private global::GarreTix.Controls.FormattedTextBox.FormattedTextBox formattedTextBox;
        private global::System.Windows.Forms.ToolTip infoToolTip;
    }
}
