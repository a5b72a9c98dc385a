/*
 * Shows the registered model health rules of one scope as a checkable list and records each rule's
 * on/off state in a settings object that is kept for the dialog's lifetime. The constructor stores
 * the registrations, settings and scope, then RenderRules fills the list. Checking an item, or
 * pressing Enable all or Disable all, writes states back through SetEnabled. After the dialog
 * closes, callers read the edited object from ResultSettings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ElleRen.Core.ModelHealth;
using GarreTix.Controls.EnhancedList;

namespace ElleRen.Sidebars.ModelHealth
{
    /// <summary>
    /// Dialog for enabling and disabling model health rules.
    /// </summary>
    public partial class ModelHealthRulesSettingsDialog : Form
    {
        /// <summary>
        /// Holds the result of Clone on the caller's settings, or a new instance when null. Every
        /// edit in the dialog goes to this object, and ResultSettings returns it.
        /// </summary>
        private readonly ModelHealthRuleSettings settings;
        private readonly List<ModelHealthRuleRegistration> registrations;
        private ModelHealthRuleScope settingsScope;

        /// <summary>
        /// Initializes a new instance of the <see cref="ModelHealthRulesSettingsDialog" /> class.
        /// </summary>
        /// <param name="registrations">The model health rule registrations.</param>
        /// <param name="settings">The existing model health rule settings.</param>
        /// <param name="scope">The rules scope whose settings should be edited.</param>
        public ModelHealthRulesSettingsDialog(IEnumerable<ModelHealthRuleRegistration> registrations, ModelHealthRuleSettings settings, ModelHealthRuleScope scope)
        {
            // Null registrations become an empty list, so RenderRules then shows no items.
            this.registrations = registrations?.ToList() ?? new List<ModelHealthRuleRegistration>();
            this.settings = settings?.Clone() ?? new ModelHealthRuleSettings();
            this.settingsScope = scope;
            // InitializeComponent must run before RenderRules, because the list box that
            // RenderRules fills is created there.
            this.InitializeComponent();
            this.RenderRules();
        }

        /// <summary>
        /// Gets result model health rule settings.
        /// </summary>
        public ModelHealthRuleSettings ResultSettings => this.settings;

        /// <summary>
        /// Only registrations whose Scope equals settingsScope are shown, so rules of any other
        /// scope keep whatever state settings already holds.
        /// </summary>
        private IEnumerable<ModelHealthRuleRegistration> GetVisibleRegistrations()
        {
            return this.registrations
                .Where(x =>
                    (x.Scope == this.settingsScope));
        }

        private void RenderRules()
        {
            // The handler is detached while the list is rebuilt, so any ItemChecked raised by
            // clearing or by setting IsChecked does not run SynchronizeRuleSettings. It is
            // reattached at the end.
            this.rulesCheckedListBox.ItemChecked -= this.RulesCheckedListBox_ItemCheck;
            this.rulesCheckedListBox.ClearItems();

            // All visible items share one scope, so the effective order is Category, then Name.
            var visible = this.GetVisibleRegistrations()
                .OrderBy(x => x.Scope)
                .ThenBy(x => x.Category)
                .ThenBy(x => x.Name);

            foreach (var registration in visible)
            {
                var item = new RuleListItem(registration);
                // Each item's initial check state comes from settings.IsEnabled for its rule Id.
                item.IsChecked = this.settings.IsEnabled(registration.Id);
                this.rulesCheckedListBox.AddItem(item, false);
            }

            this.rulesCheckedListBox.ItemChecked += this.RulesCheckedListBox_ItemCheck;
        }

        private void RulesCheckedListBox_ItemCheck(object sender, EventArgs e)
        {
            this.SynchronizeRuleSettings();
        }

        /// <summary>
        /// Rewrites the state of every listed item, not only the one that changed, so the settings
        /// for listed rules always match their check boxes.
        /// </summary>
        private void SynchronizeRuleSettings()
        {
            foreach (var item in this.rulesCheckedListBox.Items.OfType<RuleListItem>())
                this.settings.SetEnabled(item.Registration.Id, item.IsChecked);
        }

        /// <summary>
        /// Writes settings directly and sets IsChecked with the handler detached, so
        /// SynchronizeRuleSettings is not run once for every item.
        /// </summary>
        private void SetAllVisibleRules(bool enabled)
        {
            this.rulesCheckedListBox.ItemChecked -= this.RulesCheckedListBox_ItemCheck;
            for (var i = 0; i < this.rulesCheckedListBox.Items.Count; i++)
            {
                // Items that are not RuleListItem are skipped.
                if (this.rulesCheckedListBox.Items[i] is RuleListItem item)
                {
                    this.settings.SetEnabled(item.Registration.Id, enabled);
                    item.IsChecked = enabled;
                }
            }
            this.rulesCheckedListBox.ItemChecked += this.RulesCheckedListBox_ItemCheck;
        }

        private void ScopeComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.RenderRules();
        }

        private void EnableAllButton_Click(object sender, EventArgs e)
        {
            this.SetAllVisibleRules(true);
        }

        private void DisableAllButton_Click(object sender, EventArgs e)
        {
            this.SetAllVisibleRules(false);
        }

        private class RuleListItem : EnhancedListItem
        {
            public RuleListItem(ModelHealthRuleRegistration registration)
            {
                this.Registration = registration;
                this.Text = this.ToString();
            }

            public ModelHealthRuleRegistration Registration { get; }

            public override string ToString()
            {
                // Any scope other than Model is labelled "Diagram". Example: name "A", category
                // "B" and id "C" in Model scope give "A  ·  B  ·  C [Model]".
                var scope = this.Registration.Scope == ModelHealthRuleScope.Model ? "Model" : "Diagram";
                return $"{this.Registration.Name}  ·  {this.Registration.Category}  ·  {this.Registration.Id} [{scope}]";
            }
        }
    }
}
