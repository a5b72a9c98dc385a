/*
 * Shows source code in an editor window. The text is loaded either from a file path resolved
 * through the project or from the first source body of a model element, and syntax keywords are
 * picked by language. The protected constructor builds the editor and toolbar and stores the
 * shared fields; each public constructor chains to it and then loads text. Saving writes the
 * editor text back to fileName, clears the changed flag and runs a command with that path, while
 * the Save button follows the editor's changed flag on every text change.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.ComponentModel;
using GarreTix.Controls.CodeEditorControl;
using ElleRen.Svg;
using GarreTix.Controls.BetterToolbars;
using GarreTix.Controls;
using GarreTix.Controls.BetterToolbars.Model;
using System.Drawing;
using ElleRen.Resources.Properties;
using ElleRen.Core.CommandProcessing;
using ActionsLibrary = ElleRen.Actions.DialogCommandCatalog;
using ElleRen.SyntaxHighlighting;
using GarreTix.Localization;
using ElleRen.Core.Projecting;
using ElleRen.Core;
using ElleRen.Controls.TabSwitch;
using ElleRen.Core.DiagramItems.Uml.Interfaces;

namespace ElleRen.Forms.SourceCodes
{
    public class SourceCodeForm : MainFormChild, ILocalizable, IThumbnailForm
    {
        public override string LocalizedFormName
        {
            get { return "SourceCodeForm"; }
        }
        private GarreTix.Controls.BetterToolbars.Toolbar.BetterToolbar mainToolbar;
        private GarreTix.Controls.BetterToolbars.Model.Item saveButton;
        private Project project;
        private ITaggedValuable contextElement;
        private ModelElement codeElement;
        private string fileName;
        private string language;
        private GarreTix.Controls.CodeEditorControl.CodeEditor codeEditor;

        public ITaggedValuable ContextElement
        {
            get { return contextElement; }
        }

        public ModelElement CodeElement
        {
            get { return codeElement; }
        }

        public string FileName
        {
            get { return fileName; }
        }

        public string Language
        {
            get { return language; }
        }

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Every public constructor chains here first, so codeEditor exists before either
        /// LoadSourceCode overload runs. InitializeComponent must come before InitializeToolbar.
        /// </summary>
        protected SourceCodeForm(IMainForm mainForm, Project project, ITaggedValuable contextElement, string language)
            : base((MainForm)mainForm)
        {
            InitializeComponent();
            InitializeToolbar();
            this.project = project;
            this.contextElement = contextElement;
            this.language = language;
        }
        public SourceCodeForm(IMainForm mainForm, Project project, ITaggedValuable contextElement, string sourceCodeFileName, string language)
            : this(mainForm, project, contextElement, language)
        {
            fileName = sourceCodeFileName;
            // A null file name leaves the editor empty. Otherwise the name is wrapped as a local
            // path and passed to project.GetAbsolutePath before the file is read.
            if (fileName != null)
            {
                LoadSourceCode(project.GetAbsolutePath(new GarreTixPath(PathKind.LocalComputer, fileName)).FullName);
            }
        }

        public SourceCodeForm(IMainForm mainForm, Project project, ITaggedValuable contextElement, ModelElement codeElement, string language)
            : this(mainForm, project, contextElement, language)
        {
            this.codeElement = codeElement;
            // The chained constructor has already stored language, so this assignment stores the
            // same value again.
            this.language = language;
            if (codeElement != null)
            {
                LoadSourceCode(codeElement);
            }
        }
    
        private void InitializeToolbar()
        {
            SpecializedLocalizer localizer = Localizer.Instance.GetLocalizer(this);

            mainToolbar = new GarreTix.Controls.BetterToolbars.Toolbar.BetterToolbar();
            mainToolbar.Renderer = ApplicationDefaults.DefaultBetterToolbarRenderer;
            mainToolbar.Localizer = localizer;
            mainToolbar.AutoHeight = true;
            mainToolbar.Dock = DockStyle.Top;
            mainToolbar.Visible = true;
            this.Controls.Add(mainToolbar);

            saveButton = mainToolbar.AddButton("Save", SvgIcon.FromBytes(Resources.Properties.Resources.Save1), new ItemEventHandler(saveButton_Click), true);
        }

        /// <summary>
        /// Selects codeLength characters from codePosition, passes Environment.NewLine.Length (2
        /// for "\r\n" on Windows) as the third argument, then calls AdjustView.
        /// </summary>
        public void SelectCode(int codePosition, int codeLength)
        {
            codeEditor.SetSelection(codePosition, codeLength, Environment.NewLine.Length);
            codeEditor.AdjustView();
        }


        /// <summary>
        /// Any failure is swallowed. If reading fails, the keywords are not set either, and the
        /// editor keeps its earlier text and keywords.
        /// </summary>
        private void LoadSourceCode(string fileName)
        {
            try
            {
                codeEditor.Text = System.IO.File.ReadAllText(fileName);
                codeEditor.Keywords = new SyntaxHighlightResolver().GetSyntaxHighlightKeywords(language);
            }
            catch { }
        }

        private void LoadSourceCode(ModelElement codeElement)
        {
            try
            {
                // An element that is not an ISourceCodeElement leaves the text unchanged, but it
                // still gets keywords.
                ISourceCodeElement sourceCodeElement = codeElement as ISourceCodeElement;
                if (sourceCodeElement != null)
                {
                    // Only the first entry of SourceCodeBody is shown, and a null Value leaves the
                    // editor text unchanged.
                    string code = sourceCodeElement.SourceCodeBody.FirstOrDefault().Value;
                    if (code != null)
                    {
                        codeEditor.Text = code;
                    }
                }
                codeEditor.Keywords = new SyntaxHighlightResolver().GetSyntaxHighlightKeywords(language);
            }
            catch { }
        }

        /// <summary>
        /// The code element's name takes precedence over the file name for the title; for
        /// "C:\src\Order.cs" the title is "Order.cs". The icon is read from the resources of the
        /// runtime type that GetType returns.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (codeElement != null)
                Text = codeElement.Name;
            else if (fileName != null)
                Text = System.IO.Path.GetFileName(fileName);

            this.Icon = (System.Drawing.Icon)(new System.ComponentModel.ComponentResourceManager(GetType()).GetObject("$this.Icon"));
        }

        protected override void OnActivated(EventArgs e)
        {
            base.OnActivated(e);
        }

        /// <summary>
        /// Builds a new large icon from the source-code resource on each call.
        /// </summary>
        public Image GetThumbnail()
        {
            return ElleRen.Svg.SvgIcon.FromBytes(Resources.Properties.Resources.SourceCode1).GetLargeIcon(this);
        }

        public bool MaintainAspectRatio()
        {
            return true;
        }

        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);
        }

        protected override void OnDeactivate(EventArgs e)
        {
            base.OnDeactivate(e);
        }

        /// <summary>
        /// Writes the text, then marks it unchanged and disables Save. After that,
        /// UpdateReverseEngineeredElement runs with the saved path as its argument.
        /// </summary>
        private void saveButton_Click(object sender, EventArgs e)
        {
            System.IO.File.WriteAllText(fileName, codeEditor.Text);
            codeEditor.WasChanged = false;
            saveButton.Enabled = false;
            MainForm.ApplicationProcessor.Execute(ActionsLibrary.UpdateReverseEngineeredElement, new CommandArgument(fileName));
        }

        /// <summary>
        /// Because the button follows WasChanged, the first edit after a save enables it again.
        /// </summary>
        private void codeEditor_TextChanged(object sender, EventArgs e)
        {
            saveButton.Enabled = codeEditor.WasChanged;
        }

        #region Windows Form Designer generated code

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the editor docked to fill the form, and routes its TextChanged event to
        /// codeEditor_TextChanged.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SourceCodeForm));
            this.codeEditor = new GarreTix.Controls.CodeEditorControl.CodeEditor();
            this.SuspendLayout();
            // 
            // codeEditor
            // 
            this.codeEditor.BackColor = System.Drawing.SystemColors.Window;
            this.codeEditor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.codeEditor.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.codeEditor.DisplayLineNumbers = false;
            this.codeEditor.DistinguishEvenLines = false;
            this.codeEditor.Dock = System.Windows.Forms.DockStyle.Fill;
            this.codeEditor.EmptyContentPlaceholderText = null;
            this.codeEditor.Font = new System.Drawing.Font("Consolas", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.codeEditor.ForeColor = System.Drawing.SystemColors.WindowText;
            this.codeEditor.IsReadOnly = false;
            this.codeEditor.LineNumberColumnSize = 6;
            this.codeEditor.Location = new System.Drawing.Point(0, 25);
            this.codeEditor.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.codeEditor.Name = "codeEditor";
            this.codeEditor.PreserveOffset = false;
            this.codeEditor.Size = new System.Drawing.Size(565, 435);
            this.codeEditor.SpacesPerTab = 4;
            this.codeEditor.TabIndex = 0;
            this.codeEditor.WasChanged = false;
            this.codeEditor.TextChanged += new GarreTix.Controls.CodeEditorControl.CodeEditor.TextChangedEventHandler(this.codeEditor_TextChanged);
            // 
            // SourceCodeForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.codeEditor);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "SourceCodeForm";
            this.Size = new System.Drawing.Size(565, 460);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
