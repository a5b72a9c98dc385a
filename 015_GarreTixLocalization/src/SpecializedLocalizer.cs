/*
 * Binds a Localizer to one form and group, and caches the "form.group." key prefix used by every
 * lookup. The auto-localize methods collect descendant controls with GetControls and translate
 * each one's text. Text marked "##" is looked up in this form and group, "%%" is looked up in the
 * global section, and other text stays unchanged.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using GarreTix.Common;
using GarreTix.Common.Enumerations;
using GarreTix.Common.Utils;

namespace GarreTix.Localization
{
    public partial class SpecializedLocalizer
    {
        private Localizer localizer;
        private bool allowTitleLocalization = true;
        private bool skipNotExisting = false;
        private string form = "";
        private string group = "";
        /// <summary>
        /// Must always equal form + "." + group + "."; the Form and Group setters recompute it.
        /// </summary>
        private string formGroup = "";

        #region SupportProperties

        public Localizer Localizer
        {
            get { return localizer; }
            private set { localizer = value; }
        }

        public bool AllowTitleLocalization
        {
            get { return allowTitleLocalization; }
            set { allowTitleLocalization = value; }
        }

        public bool SkipNotExisting
        {
            get { return skipNotExisting; }
            set { skipNotExisting = value; }
        }

        public string Form
        {
            get { return form; }
            private set
            {
                form = value;
                this.UpdateFormGroup();
            }
        }

        public string Group
        {
            get { return group; }
            private set
            {
                group = value;
                this.UpdateFormGroup();
            }
        }

        #endregion

        /// <summary>
        /// The fields are assigned directly, so the prefix is computed once here.
        /// </summary>
        public SpecializedLocalizer(Localizer localizer, string form, string group)
        {
            this.localizer = localizer;
            this.form = form;
            this.group = group;
            this.UpdateFormGroup();
        }

        private void UpdateFormGroup()
        {
            this.formGroup = form + "." + group + ".";            
        }

        /// <summary>
        /// For example, with form "Main" and group "Form", Get("Save") reads "Main.Form.Save" and
        /// falls back to "Save", or null.
        /// </summary>
        public string Get(string key, bool useDefaultValue = true)
        {
            return localizer.GetLocalized(formGroup, key, useDefaultValue);
        }

        public void Localize(string key, Component obj)
        {
            localizer.LocalizeComponent(form, group, key, obj, this.skipNotExisting);
        }

        public string Localize(string key, params string[] parameters)
        {
            string localizedValue = localizer.GetLocalized(formGroup, key, true);
            for (int i = 0; i < parameters.Length; i++)
            {
                localizedValue = localizedValue.Replace("{@" + (i + 1) + "}", parameters[i]);
            }
            return localizedValue;
        }

        public void LocalizeFormTitle(IWin32Window form)
        {
            // A window that is not a Component is passed on as null.
            Localize("Title", form as System.ComponentModel.Component);
        }

        public void AutoLocalizeForm(IWin32Window form)
        {
            if (allowTitleLocalization)
            {
                this.LocalizeFormTitle(form);
            }
            // GetControls yields descendants before their parents. It skips children that
            // implement ILocalizable, together with their subtrees, and never yields the form
            // itself.
            var controls = GetControls(form as Control);
            foreach (Control c in controls)
            {
                this.Localize(c);
            }
        }

        private void Localize(Control control)
        {
            // For these types, the current Text doubles as the key, so only text starting with
            // "##" or "%%" changes.
            if (control is Label || control is Button || control is GroupBox || control is TabPage || control is CheckBox || control is RadioButton)
            {
                control.Text = this.GetLocalizedByFormKey(control.Text);
            }
            else if (control is ToolStrip)
            {
                this.LocalizeToolStripItems((control as ToolStrip).Items);
            }
            else if (control is ILocalizableControl)
            {
                string controlKey = (control as ILocalizableControl).LocalizationKey;
                (control as ILocalizableControl).Text = this.GetLocalizedByFormKey(controlKey);
                // Children of an ILocalizableControl are translated here as well. Text already
                // translated carries no marker, so a second visit leaves it as is.
                foreach (Control c in (control as ILocalizableControl).Controls)
                {
                    this.Localize(c);
                }
            }
            else if (control is ICustomLocalizableControl)
            {
                string controlKey = (control as ICustomLocalizableControl).LocalizationKey;
                (control as ICustomLocalizableControl).Text = this.GetLocalizedByFormKey(controlKey);
                // Each child is handed to the ICustomLocalizableControl overload, which recurses
                // through its own children.
                foreach (ICustomLocalizableControl c in (control as ICustomLocalizableControl).Controls)
                {
                    this.Localize(c);
                }
            }
        }

        private void Localize(ICustomLocalizableControl localizableControl)
        {
            string controlKey = localizableControl.LocalizationKey;
            localizableControl.Text = this.GetLocalizedByFormKey(controlKey);
            // Children are dispatched by type, so a mix of custom elements and real controls is
            // handled in one pass.
            foreach (object c in GetControls(localizableControl))
            {
                if (c is ICustomLocalizableControl)
                    this.Localize(c as ICustomLocalizableControl);
                else if (c is Control)
                    this.Localize(c as Control);
            }
        }

        /// <summary>
        /// "##Save" reads "form.group.Save", and "%%Menu.Open" reads "Global.Menu.Open" through the
        /// shared Localizer.Instance, not the localizer given to the constructor. Null or unmarked
        /// text is returned unchanged.
        /// </summary>
        private string GetLocalizedByFormKey(string key)
        {
            if (key != null)
            {
                if (key.StartsWith("##"))
                {
                    return this.Get(key.Substring(2, key.Length - 2));
                }
                else if (key.StartsWith("%%"))
                {
                    return Localizer.Instance.GetGlobalLocalized(key.Substring(2, key.Length - 2));
                }
            }
            return key;
        }

        /// <summary>
        /// Depth-first, yielding each child after all of its descendants. Null input yields
        /// nothing. For a custom element, only list entries that are Controls are yielded, and the
        /// ILocalizable skip applies only on the Control branch.
        /// </summary>
        public static IEnumerable<Control> GetControls(object form)
        {
            if (form == null)
            {
                yield break;
            }
            else if (form is Control)
            {
                var control = form as Control;
                foreach (var c in control.Controls)
                {
                    var childControl = (Control)c;
                    if (!(childControl is ILocalizable))
                    {
                        foreach (Control inner in GetControls(childControl))
                        {
                            yield return inner;
                        }
                        yield return childControl;
                    }
                }
            }
            else if (form is ICustomLocalizableControl)
            {
                var control = form as ICustomLocalizableControl;
                foreach (var c in control.Controls)
                {
                    var childControl = c as Control;
                    if (childControl != null)
                    {
                        foreach (Control inner in GetControls(c))
                        {
                            yield return inner;
                        }
                        yield return childControl;
                    }
                }
            }
        }

        /// <summary>
        /// Each item's Name is looked up in this form and group, and the item itself is kept as the
        /// combo value.
        /// </summary>
        public List<ObjectComboItem> GetLocalizedComboItems(IEnumerable<ITypedEnumerationItem> items)
        {
            List<ObjectComboItem> lstItems = new List<ObjectComboItem>();
            foreach (var item in items)
            {
                lstItems.Add(new ObjectComboItem(this.Get(item.Name), item));
            }
            return lstItems;
        }

        /// <summary>
        /// Same walk as AutoLocalizeForm without the title, so the root control's own text is left
        /// untouched.
        /// </summary>
        public void AutoLocalizeControl(Control control)
        {
            var controls = GetControls(control);
            foreach (Control c in controls)
            {
                this.Localize(c);
            }
        }

        public void AutoLocalizeControl(ToolStripDropDownItem control)
        {
            this.LocalizeToolStripItems(control.DropDownItems);
        }
        
        public void LocalizeToolStrip(ToolStrip strip)
        {
            // A null strip is ignored instead of throwing.
            if (strip == null) return;
            this.LocalizeToolStripItems(strip.Items);
        }
    }
}
