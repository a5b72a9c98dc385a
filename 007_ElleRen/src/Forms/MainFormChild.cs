using GarreTix;
using GarreTix.Common.Gui.Rendering;
using GarreTix.Common.Gui.Utils;
using GarreTix.Common.Utils;
using GarreTix.Controls.Base.FormLayout;
using GarreTix.Localization;
using ElleRen.Core.Projecting;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ElleRen.Forms;


namespace ElleRen.Forms;

/// <summary>
/// A UserControl that stands in for a Form so it can live as a tab in the main window or be hosted
/// in a MainFormChildContainer as a floating or modal window; it mimics the Form members and events
/// that callers expect.
/// </summary>
public class MainFormChild : UserControl, ILocalizable, ElleRen.Forms.IMainFormChild, IWin32Window, IForm
{
    Scaler scaler;
    public Scaler Scaler
    {
        get => scaler;
    }

    MainFormChildContainer owningForm;
    public MainFormChildContainer OwningForm
    {
        get => owningForm;
    }
    
    Panel owningTabContainer;
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public Panel OwningTabContainer
    {
        get => owningTabContainer;
        set => owningTabContainer = value;
    }
    
    MainForm mainForm;
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public MainForm MainForm
    {
        get => mainForm;
        private set => mainForm = value;
    }

    MainForm mdiParent;
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public MainForm MdiParent
    {
        get => mdiParent;
        // Keeps the parent's Children list in step: clearing the parent removes this child,
        // setting one adds it once, so repeated assignment never duplicates the entry.
        set
        {
            if (value == null && mdiParent != null)
            {
                if (mdiParent.Children.Contains(this))
                    mdiParent.RemoveMdiChild(this);
            }
            mdiParent = value;
            if (mdiParent != null)
            {
                if (!mdiParent.Children.Contains(this))
                    mdiParent.Children.Add(this);
            }
        }
    }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public FormStartPosition StartPosition { get; set; }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public FormWindowState WindowState
    {
        get => windowState;
        set => windowState = value;
    }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public bool ShowInTaskbar { get; set; }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public bool ShowIcon { get; set; }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public bool KeyPreview { get; set; }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public SizeGripStyle SizeGripStyle { get; set; }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public bool IsMdiChild
    {
        // Always reports true, and the setter ignores its value, because this control is hosted by
        // the main form or a container rather than being a top-level form.
        get => true;
        set { }
    }

    bool wasClosed;
    public bool WasClosed
    {
        get => wasClosed;
    }

    public virtual bool AllowTitleLocalization
    {
        get => true;
    }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public Icon Icon { get; set; }

    DialogResult dialogResult;
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public DialogResult DialogResult
    {
        get => dialogResult;
        // Any result other than None closes the control immediately, just as setting DialogResult
        // ends a modal Form.
        set
        {
            dialogResult = value;
            if (value != DialogResult.None)
                Close();
        }
    }

    public event EventHandler Activated;
    public event EventHandler Deactivate;
    public event EventHandler Closed;
    public event FormClosedEventHandler FormClosed;
    public event FormClosingEventHandler FormClosing;

    bool wasActivated = false;
    FormWindowState windowState = FormWindowState.Normal;
    bool isActivating = false;

    public virtual string LocalizedFormName
    {
        get => "";
    }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public bool SuppressPaint { get; set; } = false;

    /// <summary>
    /// Private so every instance is tied to a MainForm; OnActivated and Close dereference mainForm.
    /// </summary>
    MainFormChild()
    {
    }

    public MainFormChild(MainForm mainForm)
        : this()
    {
        this.mainForm = mainForm;
    }

    public static MainFormChild GetParentForm(Control control)
    {
        MainFormChild parentForm = ControlUtils.FindParent<MainFormChild>(control);
        return parentForm;
    }

    public void NotifyActivation()
    {
        this.OnActivated(EventArgs.Empty);
    }

    protected virtual void OnActivated(EventArgs e)
    {
        // Disposes the previous icon before reloading it from resources, so repeated activations
        // don't leak icon handles.
        if (Icon != null)
        {
            Icon.Dispose();
            Icon = null;
        }
        Icon = (Icon)new ComponentResourceManager(GetType()).GetObject("$this.Icon");

        mainForm.UpdateWindowsTabSwitch();

        if (Activated != null)
            Activated(this, e);

        MainForm.NotifyFormActivation(this);

        BackColor = ApplicationRenderer.BasicStyle.PanelBackgroundColor;
        ForeColor = ApplicationRenderer.BasicStyle.PanelForeColor;
    }

    protected virtual void OnDeactivate(EventArgs e)
    {
        if (Deactivate != null)
            Deactivate(this, e);
    }

    protected override void OnLoad(EventArgs e)
    {
        base.OnLoad(e);

        ApplyLocalization();

        new GarreTix.Controls.Base.ThemeApplicator(this).Apply();

        this.OnLoadCompleted(e);
    }

    protected virtual void OnLoadCompleted(EventArgs e)
    {
    }

    public virtual SpecializedLocalizer ApplyLocalization()
    {
        // An empty LocalizedFormName turns localization off and returns null, so callers must
        // handle a null localizer.
        if (String.IsNullOrEmpty(LocalizedFormName))
            return null;

        var localizer = Localizer.Instance.GetFormLocalizer(this);
        localizer.AllowTitleLocalization = AllowTitleLocalization;
        localizer.AutoLocalizeForm(this);
        return localizer;
    }

    protected virtual void OnClosed(EventArgs e)
    {
        if (Closed != null)
            Closed(this, e);
    }

    protected virtual void OnFormClosed(FormClosedEventArgs e)
    {
        if (FormClosed != null)
            FormClosed(this, e);
        wasClosed = true;
    }

    protected virtual void OnFormClosing(FormClosingEventArgs e)
    {
        if (FormClosing != null)
            FormClosing(this, e);
    }

    protected override void OnEnter(EventArgs e)
    {
        base.OnEnter(e);
        // The guard stops Focus, which Activate calls, from re-entering activation through
        // OnEnter.
        if (!isActivating)
            Activate();
    }

    public void Activate()
    {
        Activate(false);
    }

    public virtual void CommitUnsavedWork()
    {
    }
    
    public virtual void ActivateDefaultControl()
    {
    }

    /// <summary>
    /// Runs only after a first activation with firstActivation true; until then, focus and click
    /// activations are ignored.
    /// </summary>
    public void Activate(bool firstActivation = false)
    {
        // A nested call during activation returns at once; the finally block clears the flag even
        // if a step throws.
        if (isActivating)
            return;
        if (!firstActivation && !wasActivated)
            return;
        if (IsDisposed)
            return;
        isActivating = true;
        try
        {
            // Set before the visibility check, so a hidden child still counts as activated for
            // later calls.
            wasActivated = true;
            if (!Visible)
                return;

            // Only a tabbed child, with no container, asks the main form to show it, and not while
            // the main form is already switching children, to avoid recursive switching.
            if (owningForm == null && mainForm != null && mainForm.ActiveMdiChild != this && !mainForm.SwitchingMdiChild)
                mainForm.ShowMdiChild(this, true);

            if (!this.Focused && !base.ContainsFocus)
                Focus();

            // When a modal dialog has disabled this control or its host, focus can't move here;
            // setting ActiveControl on the disabled host records it instead.
            if (!Framework.IsRunningOnMono() && Visible && !IsDisposed && !Enabled)
            {
                if ((MainForm.Children.Contains(this) && !MainForm.IsDisposed && MainForm.Visible && !MainForm.Enabled))
                    MainForm.ActiveControl = this;
                else if (owningForm != null && !owningForm.IsDisposed && owningForm.Visible && !owningForm.Enabled)
                    owningForm.ActiveControl = this;
            }

            OnActivated(EventArgs.Empty);
        }
        finally
        {
            isActivating = false;
        }
    }

    protected override void OnClick(EventArgs e)
    {
        base.OnClick(e);
        if (!isActivating)
            Activate();
    }

    /// <summary>
    /// Runs a Form-like close: FormClosing can cancel it, then FormClosed and Closed fire in that
    /// order before the control detaches and disposes itself.
    /// </summary>
    public void Close()
    {
        if (IsDisposed)
            return;

        var closingEventArgs = new FormClosingEventArgs(CloseReason.UserClosing, false);
        OnFormClosing(closingEventArgs);
        if (closingEventArgs.Cancel)
            return;
        OnFormClosed(new FormClosedEventArgs(CloseReason.UserClosing));
        OnClosed(new EventArgs());
        // A tabbed child is removed from the main form; a hosted one closes and disposes its
        // container.
        if (owningForm == null)
            mainForm.RemoveMdiChild(this);
        else
        {
            owningForm.Close();
            owningForm.Dispose();
        }
        
        Icon?.Dispose();
        
        // After this the control is disposed, so a second Close returns early.
        Dispose(); 
    }

    public DialogResult ShowDialog(IWin32Window owner = null, FormStartPosition startPosition = FormStartPosition.CenterScreen)
    {
        // The container is disposed when the dialog returns, but owningForm still refers to it
        // afterwards.
        using (var form = owningForm = new MainFormChildContainer(this))
        {
            owningForm.StartPosition = startPosition;
            return owningForm.ShowDialog(owner);
        }
    }

    public new void Show()
    {
        base.Show();
        this.MainForm.ShowMdiChild(this, true);
    }

    public MainFormChildContainer ShowInFloatingWindow()
    {
        // Each call creates a new container and overwrites any earlier reference.
        owningForm = new MainFormChildContainer(this);
        owningForm.Show();
        owningForm.BringToFront();
        return owningForm;
    }

    public void HideFloatingForm()
    {
        // Throws if no floating window is shown, since owningForm is null then.
        owningForm.Close();
        owningForm = null;
    }

    public void NotifyDeactivate()
    {
        this.OnDeactivate(EventArgs.Empty);
    }

    public virtual void NotifyApplicationColorsChanged()
    {
    }

    public virtual void UpdateFormTitle()
    {
    }

    public virtual void NotifyWindowSwitch()
    {
    }

    public bool IsOfType(Type formType)
    {
        // Exact type match only; subclasses of formType return false.
        return this.GetType() == formType;
    }

    Form IMainFormChild.MdiParent => MdiParent;

    public IMainFormChild GetOrCreateForm()
    {
        return this;
    }
    
#if !MONO
    protected override void OnDpiChangedAfterParent(EventArgs e)
    {
        base.OnDpiChangedAfterParent(e);
        UpdateScale();
    }
#endif

    public void UpdateScale()
    {
        // The Scaler is created lazily the first time scaling is needed, then reused for later DPI
        // changes.
        if (scaler == null)
            scaler = new Scaler((IMainFormChild)this);
        scaler.Scale(this.DeviceDpi, false);
    }
    
    protected override void OnFontChanged(EventArgs e)
    {
        base.OnFontChanged(e);
    }

    protected override void OnPaint(PaintEventArgs e)
    {
        base.OnPaint(e);
    }

    bool IMainFormChild.IsDisposed
    {
        get => IsDisposed;
    }

    bool IMainFormChild.Visible
    {
        get => Visible;
    }

    System.Drawing.Size IMainFormChild.ClientSize
    {
        get => ClientSize;
    }

    System.Drawing.Rectangle IForm.ClientRectangle
    {
        get => ClientRectangle;
    }

    int IForm.Height
    {
        get => Height;
        set => Height = value;
    }

    System.Drawing.Size IForm.Size
    {
        get => Size;
        set => Size = value;
    }

    int IForm.Width
    {
        get => Width;
        set => Width = value;
    }
}
