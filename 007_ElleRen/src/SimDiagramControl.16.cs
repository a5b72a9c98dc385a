/*
 * Declares the delegate types that the partial SimDiagramControl uses for its events, and an About
 * dialog with two tabs. The dialog's text comes from the Localizer, which gets a map of keys to
 * components under the form's localization name. The What's New tab shows a text file read from
 * the executable's directory. That file is reloaded whenever the tab becomes selected or
 * ShowWhatsNew is called. Errors from reading the file or opening links are swallowed rather than
 * reported.
 */
using GarreTix.Common.Utils;
using GarreTix.Controls.Base;
using GarreTix.Localization;
using ElleRen.Core;
using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.Projecting;
using ElleRen.Dialogs;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
namespace ElleRen
{
    public partial class SimDiagramControl : UserControl, ILocalizable, GarreTix.Common.Gui.Scrollable.IGlobalScrollable, GarreTix.Common.Gui.Resizing.IZoomable, GarreTix.Common.Commands.IClipboardEditor, GarreTix.Common.Commands.IContextEditor, ElleRen.Core.CommandProcessing.IDiagramEditor
    {
        /// <summary>
        /// Event handler signatures for the diagram control, each pairing the sender with the
        /// argument type its event carries.
        /// </summary>
        public delegate void ApplicationProcessorSetEventHandler(object sender, EventArgs e);
        public delegate void CursorMovedEventHandler(object sender, MouseEventArgs e);
        private delegate void DelegateWithoutParam();
        public delegate void DiagramOpeningEventHandler(object sender, DiagramEventArgs e);
        public delegate void DrawAreaChangedEventHandler(object sender, EventArgs e);
        public delegate void EditedFieldChangedEventHandler(object sender, EventArgs e);
        public delegate void ElementDragHandler(object sender, ElementDragEventArgs e);
        public delegate void ItemChangedEventHandler(object sender, DiagramControl.ItemChangeEventArgs e);
        public delegate void SelectionChangedEventHandler(object sender, EventArgs e);
        public delegate void SplitterClickedEventHandler(object sender, EventArgs e);
        public delegate void SplitterDoubleClickedEventHandler(object sender, EventArgs e);
        public delegate void SplitterMovedEventHandler(object sender, SplitterEventArgs e);
        public delegate void SplitterMovingEventHandler(object sender, SplitterEventArgs e);
    }

    public class AboutForm : DialogForm
    {
        private Button closeButton;
        private TabControl mainTabControl;
        private TabPage whatsNewTabPage;
        private TabPage mainTabPage;
        private TextBox changesTextBox;
        private AboutControl aboutControl;
        private System.ComponentModel.IContainer components = null;

        public AboutForm()
        {
            InitializeComponent();
        }

        #region Methods (11) 

        // Public Methods (3) 

        public override string LocalizedFormName
        {
            get
            {
                // Name under which the Localizer looks up this form's strings; ApplyLocalization
                // passes it along with the component map.
                return "AboutForm";
            }
        }

        public override SpecializedLocalizer ApplyLocalization()
        {
            // Maps each localization key to the component whose text it sets; the form itself sits
            // under Title.
            Dictionary<string, System.ComponentModel.Component> discreteItems = new Dictionary<string, System.ComponentModel.Component>
				{
					{"Title", this},
					{"Close", closeButton},
					{"AboutTab", mainTabPage},
					{"WhatsNewTab", whatsNewTabPage},
				};
            Localizer.Instance.LocalizeComponents(LocalizedFormName, "Form", discreteItems);

            // Returns no specialized localizer, since the call above already applies all of the
            // text.
            return null;
        }

        public void ShowWhatsNew()
        {
            // Selecting the tab raises SelectedIndexChanged, which loads the file only if the tab
            // actually changed. The explicit load below also covers the case where the tab was
            // already selected and no event fires.
            this.mainTabControl.SelectedTab = this.whatsNewTabPage;
            this.changesTextBox.Text = this.LoadWhatsNew();
        }

        // Private Methods (8)

        private void AboutForm_Load(object sender, EventArgs e)
        {
        }

        private void changesTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            // Ctrl+A selects the whole changelog in the read-only box.
            if (e.KeyCode == Keys.A && e.Control)
            {
                this.changesTextBox.SelectAll();
            }
        }

        private void closeButton_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void donateButton_Click(object sender, EventArgs e)
        {
            AppCore.GoToAboutDonationPage();
        }

        private void emailLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Any exception from opening the link is discarded, so a failed click has no visible
            // effect.
            try
            {
                NetCoreUtils.OpenUrlInBrowser("mailto:contact@modeling-tool.example");
            }
            catch
            {
            }
        }

        private string LoadWhatsNew()
        {
            try
            {
                // The path is rebuilt and the file reread on every call; nothing is cached between
                // loads.
                string whatsNewPath = Path.Combine(ApplicationPaths.Instance.ExePath, "WhatsNew.txt");

                // Passing true lets the reader detect the encoding from a byte order mark.
                using (StreamReader reader = new StreamReader(whatsNewPath, true))
                {
                    string newChanges = reader.ReadToEnd();
                    return newChanges;
                }
            }
            catch
            {
                // A missing or unreadable file yields an empty string, so the tab shows blank text
                // instead of an error.
                return "";
            }
        }

        private void mainTabControl_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Reloads only when What's New becomes the selected tab; switching back to About
            // leaves the text as it was.
            if (this.mainTabControl.SelectedTab == this.whatsNewTabPage)
            {
                this.changesTextBox.Text = this.LoadWhatsNew();
            }
        }

        private void webLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                NetCoreUtils.OpenUrlInBrowser("http://www.modeling-tool.example/");
            }
            catch
            {
            }
        }

        #endregion Methods

        protected override void Dispose(bool disposing)
        {
            // The container is disposed only on an explicit dispose, and only if it was created.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out the Close button anchored bottom-right, with the tab control filling the rest
        /// and holding About first and What's New second. Layout is suspended while the children
        /// are added and resumed at the end.
        /// </summary>
        private void InitializeComponent()
        {
            this.closeButton = new Button();
            this.mainTabControl = new TabControl();
            this.mainTabPage = new TabPage();
            this.aboutControl = new AboutControl();
            this.whatsNewTabPage = new TabPage();
            this.changesTextBox = new TextBox();
            this.mainTabControl.SuspendLayout();
            this.mainTabPage.SuspendLayout();
            this.whatsNewTabPage.SuspendLayout();
            this.SuspendLayout();
            // 
            // closeButton
            // 
            this.closeButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.closeButton.Location = new Point(391, 352);
            this.closeButton.Name = "closeButton";
            this.closeButton.Size = new Size(75, 23);
            this.closeButton.TabIndex = 2;
            this.closeButton.Text = "&Close";
            this.closeButton.UseVisualStyleBackColor = true;
            this.closeButton.Click += new EventHandler(this.closeButton_Click);
            // 
            // mainTabControl
            // 
            this.mainTabControl.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.mainTabControl.Controls.Add(this.mainTabPage);
            this.mainTabControl.Controls.Add(this.whatsNewTabPage);
            this.mainTabControl.Location = new Point(12, 12);
            this.mainTabControl.Name = "mainTabControl";
            this.mainTabControl.SelectedIndex = 0;
            this.mainTabControl.Size = new Size(454, 334);
            this.mainTabControl.TabIndex = 13;
            this.mainTabControl.SelectedIndexChanged += new EventHandler(this.mainTabControl_SelectedIndexChanged);
            // 
            // mainTabPage
            // 
            this.mainTabPage.Controls.Add(this.aboutControl);
            this.mainTabPage.Location = new Point(4, 22);
            this.mainTabPage.Name = "mainTabPage";
            this.mainTabPage.Padding = new Padding(3);
            this.mainTabPage.Size = new Size(446, 308);
            this.mainTabPage.TabIndex = 1;
            this.mainTabPage.Text = "About";
            this.mainTabPage.UseVisualStyleBackColor = true;
            // 
            // aboutControl
            // 
            this.aboutControl.Dock = DockStyle.Fill;
            this.aboutControl.Location = new Point(3, 3);
            this.aboutControl.Name = "aboutControl";
            this.aboutControl.Size = new Size(440, 302);
            this.aboutControl.TabIndex = 0;
            // 
            // whatsNewTabPage
            // 
            this.whatsNewTabPage.Controls.Add(this.changesTextBox);
            this.whatsNewTabPage.Location = new Point(4, 22);
            this.whatsNewTabPage.Name = "whatsNewTabPage";
            this.whatsNewTabPage.Padding = new Padding(3);
            this.whatsNewTabPage.Size = new Size(192, 74);
            this.whatsNewTabPage.TabIndex = 0;
            this.whatsNewTabPage.Text = "What's New";
            this.whatsNewTabPage.UseVisualStyleBackColor = true;
            // 
            // changesTextBox
            // 
            this.changesTextBox.BackColor = SystemColors.Window;
            this.changesTextBox.Dock = DockStyle.Fill;
            this.changesTextBox.Font = new Font("Lucida Console", 9F, FontStyle.Regular, GraphicsUnit.Point, (byte)238);
            this.changesTextBox.Location = new Point(3, 3);
            this.changesTextBox.Multiline = true;
            this.changesTextBox.Name = "changesTextBox";
            this.changesTextBox.ReadOnly = true;
            this.changesTextBox.ScrollBars = ScrollBars.Vertical;
            this.changesTextBox.Size = new Size(186, 68);
            this.changesTextBox.TabIndex = 0;
            this.changesTextBox.KeyDown += new KeyEventHandler(this.changesTextBox_KeyDown);
            // 
            // AboutForm
            // 
            this.AcceptButton = this.closeButton;
            this.AutoScaleMode = AutoScaleMode.None;
            this.ClientSize = new Size(478, 387);
            this.Controls.Add(this.closeButton);
            this.Controls.Add(this.mainTabControl);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Location = new Point(0, 0);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AboutForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "About ElleRen...";
            this.Load += new EventHandler(this.AboutForm_Load);
            this.mainTabControl.ResumeLayout(false);
            this.mainTabPage.ResumeLayout(false);
            this.whatsNewTabPage.ResumeLayout(false);
            this.whatsNewTabPage.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
