using GarreTix.Controls.Base;
using GarreTix.Controls.Base.FormLayout;
using System.ComponentModel;

namespace GarreTix.Ribbon.RibbonControl;

public class BaseMenuPageContent: UserControl, IRibbonPageContentControl {
    #region Members

    private Scaler scaler;
    private RibbonBar owner;

    #endregion
    #region Properties

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public RibbonBar Owner { get => owner; set { owner = value; OnOwnerChanged(EventArgs.Empty); } }
    #endregion
    #region Constructors

    protected BaseMenuPageContent() { }
    public BaseMenuPageContent(RibbonBar owner) {
        this.owner = owner;
    }
    #endregion
    #region Methods
    /// <summary>
    /// Until this runs, scaler is null and layout passes do nothing, so derived pages must call it
    /// after building their controls.
    /// </summary>
    protected void Initialized() {
        scaler = new Scaler(this);
    }
    protected override void OnLoad(EventArgs e) {
        base.OnLoad(e);
        CalculateLayout();

        // Theme is applied once, after the first layout pass, so later visibility or DPI changes
        // do not reapply it.
        new ThemeApplicator(this).Apply();
    }
    protected override void OnVisibleChanged(EventArgs e) {
        base.OnVisibleChanged(e);
        CalculateLayout();
    }
    private void CalculateLayout() {
        // Scales to the control's current DPI; the null check lets load and visibility changes run
        // before Initialized.
        scaler?.Scale(this.DeviceDpi, false);
    }
#if !MONO
    protected override void OnDpiChangedAfterParent(EventArgs e) {
        base.OnDpiChangedAfterParent(e);

        CalculateLayout();

        // Toggling Dock forces the parent to re-lay out this control at the new size; setting Fill
        // alone when already Fill would not.
        Dock = DockStyle.None;
        Dock = DockStyle.Fill;
    }
#endif

    public virtual void UpdateContent() {

    }
    #region Events
    protected virtual void OnOwnerChanged(EventArgs e) {

    }
    #endregion
    #region Other
    /// <summary>
    /// Throws if Owner was never set, as with the parameterless constructor.
    /// </summary>
    protected void Close() {
        Owner.ClosePage();
    }
    #endregion
    #endregion
}
