/*
 * Hosts a UseCaseEditorControl that fills the window to edit one UmlUseCase as a child of the main
 * form. Assigning UseCase hands the use case to the control and rebuilds the title. Activation
 * reactivates the control and shows the localized shortcut text in the main form's status bar.
 * Deactivation commits the control's edits, and RefreshData ignores the command it is given and
 * just reloads the control.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using GarreTix.Common.Commands;
using GarreTix.Localization;
using ElleRen.Core;
using ElleRen.Core.DiagramItems.Uml;
using ElleRen.Core.DiagramItems.UmlObjects;

namespace ElleRen.Forms.UseCases;

public class UseCaseEditorForm : MainFormChild, ICommandRefreshable
{
    private UmlUseCase useCase;
    private string shortcuts;
    private UseCaseEditorControl useCaseEditorControl;
    private IContainer components = null;

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public UmlUseCase UseCase
    {
        get => useCase;
        // The setter must run after InitializeComponent, since it writes through to the control
        // created there.
        private set
        {
            useCase = value;
            useCaseEditorControl.UseCase = useCase;
            UpdateTitle();
        }
    }

    public UseCaseEditorControl Editor => useCaseEditorControl;

    public override string LocalizedFormName => "UseCaseEditorForm";

    public UseCaseEditorForm(MainForm mainForm, UmlUseCase useCase)
        : base(mainForm)
    {
        InitializeComponent();
        UseCase = useCase;
    }

    protected override void OnLoad(EventArgs e)
    {
        base.OnLoad(e);
        UpdateTitle();
        Icon = (Icon)new System.ComponentModel.ComponentResourceManager(GetType()).GetObject("$this.Icon");
    }

    private void UpdateTitle()
    {
        // A use case named "Login" with CustomID "UC1" gives the title "Login [UC1]".
        Text = UseCase.Name + " [" + UseCase.CustomID + "]";
    }

    protected override void OnActivated(EventArgs e)
    {
        base.OnActivated(e);
        useCaseEditorControl.Activate();
        // The shortcuts text is whatever ApplyLocalization last fetched, so it stays null until
        // that method has run.
        MainForm.SetStatus(shortcuts);
    }

    protected override void OnVisibleChanged(EventArgs e)
    {
        base.OnVisibleChanged(e);
    }

    public override void NotifyWindowSwitch()
    {
        base.NotifyWindowSwitch();
        if (Visible)
            UseCase = useCase;
    }

    protected override void OnDeactivate(EventArgs e)
    {
        base.OnDeactivate(e);
        // Committing when focus leaves stores pending edits in the model before another window
        // works on it.
        useCaseEditorControl.CommitData();
    }

    public void RefreshData(Command executedCommand)
    {
        useCaseEditorControl.RefreshData();
    }

    public override void UpdateFormTitle()
    {
        UpdateTitle();
    }

    public override SpecializedLocalizer ApplyLocalization()
    {
        SpecializedLocalizer specializedLocalizer = base.ApplyLocalization();
        shortcuts = specializedLocalizer.Get("ShortcutKeys", true);
        return specializedLocalizer;
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
            components.Dispose();
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        ComponentResourceManager resources = new ComponentResourceManager(typeof(UseCaseEditorForm));
        useCaseEditorControl = new UseCaseEditorControl();
        SuspendLayout();
        useCaseEditorControl.AutoScroll = true;
        useCaseEditorControl.Dock = DockStyle.Fill;
        useCaseEditorControl.Location = new Point(0, 0);
        useCaseEditorControl.Name = "useCaseEditorControl";
        useCaseEditorControl.Size = new Size(571, 471);
        useCaseEditorControl.TabIndex = 0;
        AutoScaleMode = AutoScaleMode.None;
        ClientSize = new Size(571, 471);
        Controls.Add(useCaseEditorControl);
        Icon = (Icon)resources.GetObject("$this.Icon");
        Location = new Point(0, 0);
        Name = "UseCaseEditorForm";
        Text = "UseCaseEditorForm";
        ResumeLayout(false);
    }
}
