/*
 * Shows the options dialog modally over the main window, opened at the requested option group.
 * With the context-only constructor the group stays None. If the dialog closes with OK and its
 * language setting changed, the main form applies the new language.
 */
using System.Windows.Forms;
using ElleRen.Core.CommandProcessing;
using ElleRen.Dialogs.Settings;
using ElleRen.Core;

namespace ElleRen.Actions.File
{
    public class OptionsAction : ApplicationAction
    {
        /// <summary>
        /// None is the group used when the context-only constructor leaves it unset.
        /// </summary>
        private OptionGroupKind kind = OptionGroupKind.None;

        public OptionsAction(CommandContext context)
            : base(context)
        {
        }

        public OptionsAction(CommandContext context, OptionGroupKind kind)
            : base(context)
        {
            this.kind = kind;
        }

        protected override void PerformAction()
        {
            var mainForm = this.Context.Processor.MainApplicationForm as MainForm;
            if (mainForm != null)
            {
                using (NewOptionsForm form = new NewOptionsForm(mainForm))
                {
                    form.Owner = (Form)mainForm;
                    form.Navigate(this.kind);
                    if (form.ShowDialog(mainForm) == DialogResult.OK)
                    {
                        // The new language is applied only on OK together with a language change;
                        // Cancel or an unchanged language skips ApplyLanguageChange.
                        if (form.LanguageChanged)
                            mainForm.ApplyLanguageChange();
                    }
                }
            }
        }
    }
}
