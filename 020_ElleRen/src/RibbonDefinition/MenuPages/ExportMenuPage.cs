/*
 * Fills a menu panel with three export items, each bound to a dialog command from
 * DialogCommandCatalog and enabled only when ApplicationInfo reports the matching feature as
 * available, then sets their captions from the localizer. The menu's owner is resolved from the
 * control tree whenever the page is re-parented.
 */
using GarreTix.Localization;
using GarreTix.Ribbon.RibbonControl;
using ElleRen.Actions;
using ElleRen.Core;

namespace ElleRen.RibbonDefinition.MenuPages {
  public partial class ExportMenuPage : BaseMenuPageContent, ILocalizable {
    #region Class-specific properties
    public string LocalizedFormName {
      get { return "ExportMenu"; }
    }
    #endregion Class-specific properties
    #region Constructors
    public ExportMenuPage(RibbonBar owner) : base(owner) {
      InitializeComponent();
      exportMenu.Add("ExportToImage", "ExportToImage", null, null, DialogCommandCatalog.ExportProjectToImage).Enabled = 
        ApplicationInfo.IsAvailableFeature(ApplicationFeature.ExportProjectToImage);
      var exportXmiItem = exportMenu.Add("ExportToXmi", "ExportToXmi", null, null, DialogCommandCatalog.ExportProjectToXmi);
      exportXmiItem.Enabled = ApplicationInfo.IsAvailableFeature(ApplicationFeature.ExportToXmi);
      exportMenu.Add("ExportToBpmnXml", "ExportToBpmnXml", null, null, DialogCommandCatalog.ExportProjectToBpmnXml).Enabled = 
        ApplicationInfo.IsAvailableFeature(ApplicationFeature.ExportToBpmn);
      // This call has to come after the items are added, because ApplyLocalization only rewrites
      // captions of items already in exportMenu.MenuItems.
      ApplyLocalization();
    }
    #endregion Constructors
    #region Methods
    protected override void OnParentChanged(System.EventArgs e) {
      base.OnParentChanged(e);
      // The owner is looked up here, not in the constructor, because a freshly built page has no
      // parent yet; each re-parenting points the menu at the enclosing RibbonPage found at that
      // moment.
      exportMenu.Owner = GarreTix.Common.Gui.Utils.ControlUtils.FindParent<RibbonPage>(this);
    }
    public SpecializedLocalizer ApplyLocalization() {
      SpecializedLocalizer localizer = Localizer.Instance.GetControlLocalizer(this);
      
      // The lookup key is each item's LocalizationName, so calling this again later refreshes
      // every caption in place.
      foreach (var menuItem in exportMenu.MenuItems) {
        menuItem.Caption = localizer.Get(menuItem.LocalizationName, true);
      }
      return localizer;
    }
    #endregion Methods
  }
}
