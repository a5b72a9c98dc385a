/*
 * Shows a scrollable stack of ElementaryFilterControl rows and converts them to and from a list of
 * filters. Each new row is docked to the top and brought to the front, so it lands below the rows
 * already there while moving to the start of Controls. Because of this, Controls holds the rows in
 * reverse order, and the Filters getter reverses them back to top-to-bottom order. Filters
 * assigned while the list is hidden are kept until it becomes visible.
 */
using GarreTix.Common.Gui.Rendering;
using GarreTix.Controls.Base.FormLayout;
using GarreTix.Localization;
using ElleRen.Core.Filters;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace ElleRen.Forms.AdvancedFiltering {

    public class ElementaryFilterList : UserControl, ILocalizable {
        SpecializedLocalizer localizer;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public List<Filter> Filters {
            // Rows whose Filter is null, such as one with an empty Type choice, are left out. The
            // returned order follows the rows from top to bottom.
            get {
                var result = new List<Filter>();
                foreach (var ctrl in Controls.OfType<ElementaryFilterControl>()) {
                    var filter = ctrl.Filter;
                    if (filter != null)
                        result.Add(filter);
                }
                result.Reverse();
                return result;
            }
            // While the list is hidden, the filters are only stored, and OnVisibleChanged binds
            // them once it is shown.
            set {
                if (Visible)
                    BindFilters(value);
                else
                    initialFilters = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public FilterAutoCompleteCache AutoCompleteCache {
            // Every new row receives this cache, so it must be assigned before any row is created.
            get; internal set;
        }

        public string LocalizedFormName {
            get { return "ElementaryFilterList"; }
        }

        public ElementaryFilterList() {
            InitializeComponent();
            // The localizer has to exist before AddFilterControl runs, since each row is given it.
            ApplyLocalization();
        }

        protected override void OnLoad(System.EventArgs e) {
            base.OnLoad(e);
        }

        List<Filter> initialFilters = new List<Filter>();

        protected override void OnVisibleChanged(System.EventArgs e) {
            base.OnVisibleChanged(e);

            if (Visible) {
                BindFilters(initialFilters);
            }
        }


        /// <summary>
        /// Clearing first makes binding replace all rows rather than append to them.
        /// </summary>
        private void BindFilters(List<Filter> filters) {
            Controls.Clear();
            foreach (var filter in filters) {
                AddFilterControl(filter);
            }
        }

        public void AddNew() {
            var ctrl = AddFilterControl(new NameFilter(""));
            ctrl.Focus();
        }

        private ElementaryFilterControl AddFilterControl(Filter filter) {
            SuspendLayout();
            // Localizer is assigned before Filter because the Filter setter builds the localized
            // list items.
            var filterctrl = new ElementaryFilterControl(AutoCompleteCache) {
                Localizer = localizer,
                Filter = filter,
                Dock = DockStyle.Top,
            };
            var scaler = new Scaler(filterctrl);
            // The row is scaled to this list's DPI, and its height is then scaled separately.
            scaler.Scale(this.DeviceDpi, false);
            filterctrl.Height = ApplicationRenderer.Scale(filterctrl.Height, this);

            new GarreTix.Controls.Base.ThemeApplicator(filterctrl).Apply();
            Controls.Add(filterctrl);

            filterctrl.BringToFront();
            localizer.AutoLocalizeControl(filterctrl);
            ResumeLayout();
            return filterctrl;
        }

        public SpecializedLocalizer ApplyLocalization() {
            localizer = Localizer.Instance.GetLocalizer(this);
            localizer.AutoLocalizeControl(this);
            return localizer;
        }

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            this.SuspendLayout();
            // 
            // ElementaryFilterList
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.AutoScroll = true;
            this.Name = "ElementaryFilterList";
            this.Size = new System.Drawing.Size(332, 266);
            this.ResumeLayout(false);
        }
    }
}
