/*
 * Configures HealthSidebarBase for model-scoped health checks. It supplies the title and
 * empty-list text through L, each with a key and default text. It also supplies the rule
 * registrations created for ModelHealthRuleScope.Model and returns that same scope as RulesScope,
 * so the listed rules and the edited settings scope agree.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ElleRen.Core.ModelHealth;

namespace ElleRen.Sidebars.ModelHealth
{
    public class ModelHealthSidebar : HealthSidebarBase
    {
        public ModelHealthSidebar()
        {
        }

        protected override string SidebarTitle => this.L("Title", "Model Health");
        protected override string EmptyText => this.L("EmptyText", "The current project does not contain model health issues matching the selected filter.");
        /// <summary>
        /// The getter calls CreateRegistrations on every read instead of caching the result.
        /// </summary>
        protected override IEnumerable<ModelHealthRuleRegistration> RuleRegistrations => DefaultModelHealthRules.CreateRegistrations(ModelHealthRuleScope.Model);
        public override string LocalizedFormName => "ModelHealthSidebar";
        protected override ElleRen.Core.ModelHealth.ModelHealthRuleScope RulesScope => ElleRen.Core.ModelHealth.ModelHealthRuleScope.Model;

        /// <summary>
                /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // When disposing, this releases the components container and then lets the base class
            // release its own resources.
            if (disposing && (components != null)) { components.Dispose(); }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = AutoScaleMode.Font;
        }

        private System.ComponentModel.IContainer components = null;
    }
}
