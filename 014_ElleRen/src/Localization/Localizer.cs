/*
 * Looks up UI strings in a LocalizationData table loaded from a resx file and writes them onto
 * WinForms controls and tool strip items. Keys are built as form.group.key, with .title and
 * .tooltip suffixes and a Global prefix for shared strings and messages. A missing key falls back
 * to the key itself, to an empty tooltip, or to null when defaults are turned off. Localizer is a
 * process-wide singleton that Initialize replaces, and SpecializedLocalizer binds a form and group
 * so callers pass only the key. AutoLocalizeForm walks a form's controls and translates texts
 * marked with ## (a form-specific key) or %% (a Global key).
 */
using ElleRen.Core.Localization;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;
using System.IO;

namespace ElleRen.Localization
{
    public class Localizer
    {
        /// <summary>
        /// Shared instance, created lazily by the Instance getter and replaced by each call to
        /// Initialize.
        /// </summary>
        private static Localizer instance;

        private LocalizationData data;

        public static Localizer Instance
        {
			get
			{
				// If Initialize was never called, an empty path is passed. File.Exists reports it
				// as missing, so an empty table is used and every lookup returns its fallback.
				if (instance == null)
				{
					Initialize("");
				}
				return instance;
			}
        }

        private Localizer(LocalizationData data)
        {
            this.data = data;
        }

        public string GetLocalized(string form, string group, string key)
        {
            return GetLocalized(form, group, key, true);
        }

	    public string GetGlobalLocalized(string key)
	    {
		    // Looks up Global.key first. If that is absent, everything up to and including the
		    // first dot is dropped, so "Strings.Cancel" falls back to "Cancel". A key without a
		    // dot comes back unchanged.
		    var fullKey = "Global." + key;
		    if (data.ContainsKey(fullKey))
		    {
			    return data.GetData(fullKey);
		    }
		    var dotIndex = key.IndexOf('.');
		    if (dotIndex >= 0)
		    {
			    return key.Substring(dotIndex + 1);
		    }
		    return key;
	    }

        public string GetLocalized(string form, string group, string key, bool useDefaultValue)
        {
            // For example, form "Main", group "Form" and key "Title" give "Main.Form.Title".
            string fullKey = form + "." + group + "." + key;
            if (data.ContainsKey(fullKey))
            {
                return data.GetData(fullKey);
            }

            // With defaults, the key itself is returned. Otherwise the result is null, which
            // LocalizeComponent treats as "leave the existing text unchanged".
            if (useDefaultValue)
            {
                return key;
            }
            return null;
        }

        public string GetLocalizedTitle(string form, string group, string key)
        {
            return GetLocalizedTitle(form, group, key, true);
        }

        public string GetLocalizedTitle(string form, string group, string key, bool useDefaultValue)
        {
            string fullKey = form + "." + group + "." + key + ".title";
            if (data.ContainsKey(fullKey))
            {
                return data.GetData(fullKey);
            }

            if (useDefaultValue)
            {
                return key;
            }
            return null;
        }

        public string GetLocalizedTooltip(string form, string group, string key)
        {
            return GetLocalizedTooltip(form, group, key, true);
        }

        private string GetLocalizedTooltip(string form, string group, string key, bool useDefaultValue)
        {
            string fullKey = form + "." + group + "." + key + ".tooltip";
            if (data.ContainsKey(fullKey))
            {
                return data.GetData(fullKey);
            }

            // Unlike text and titles, a missing tooltip defaults to an empty string, not to the
            // key.
            if (useDefaultValue)
            {
                return "";
            }

            return null;
        }

        public void LocalizeComponents(string localizedFormName, string group, Dictionary<string, Component> localizableComponents)
        {
            LocalizeComponents(localizedFormName, group, localizableComponents, false);
        }

        /// <summary>
        /// skipNotExisting is passed on inverted as useDefaultValue. When it is true, missing keys
        /// yield null and each component keeps its current text and tooltip.
        /// </summary>
        public void LocalizeComponents(string localizedFormName, string group, Dictionary<string, Component> localizableComponents, bool skipNotExisting)
        {
            foreach (var item in localizableComponents)
            {
                LocalizeComponent(localizedFormName, group, item.Key, item.Value, skipNotExisting);
            }
        }

        public void LocalizeComponent(string localizedFormName, string group, string key, Component item, bool skipNotExisting)
        {
            // ToolStripButton is tested before the broader ToolStripItem so that it gets tooltip
            // handling; the final ToolStripItem branch sets only Text. Tool strip items are not
            // Controls, so the Control branch never catches them.
            if (item is ToolStripButton)
            {
                string localizedValue = GetLocalized(localizedFormName, group, key, !skipNotExisting);
                if (localizedValue != null)
				{
                    ((ToolStripButton)item).Text = localizedValue;
				}
                // Without skipNotExisting, a missing tooltip comes back as an empty string and
                // clears any existing ToolTipText.
                var localizedTooltip = GetLocalizedTooltip(localizedFormName, group, key, !skipNotExisting);
                if (localizedTooltip != null)
                {
                    ((ToolStripButton)item).ToolTipText = localizedTooltip;

                    // An image-only button with empty Text takes the tooltip as its Text. This
                    // gives it a non-empty name while the display still shows only the image.
                    if (String.IsNullOrEmpty(((ToolStripButton)item).Text) &&
                        ((ToolStripButton)item).DisplayStyle == ToolStripItemDisplayStyle.Image)
                    {
                        ((ToolStripButton)item).Text = ((ToolStripButton)item).ToolTipText;
                    }
                }
            }
            else if (item is Control)
            {
                string localizedValue = GetLocalized(localizedFormName, group, key, !skipNotExisting);
                if (localizedValue != null)
                {
                    ((Control)item).Text = localizedValue;
                }
            }
			else if (item is ToolStripLabel)
			{
			    string localizedValue = GetLocalized(localizedFormName, group, key, !skipNotExisting);
			    if (localizedValue != null)
			    {
			        ((ToolStripLabel) item).Text = localizedValue;
			    }
			    var localizedTooltip = GetLocalizedTooltip(localizedFormName, group, key, !skipNotExisting);
			    if (localizedTooltip != null)
			    {
                    ((ToolStripLabel)item).ToolTipText = localizedTooltip;
			    }
			}
			else if (item is ToolStripMenuItem)
			{
			    string localizedValue = GetLocalized(localizedFormName, group, key, !skipNotExisting);
			    if (localizedValue != null)
			    {
			        ((ToolStripMenuItem) item).Text = localizedValue;
			    }
			    var localizedTooltip = GetLocalizedTooltip(localizedFormName, group, key, !skipNotExisting);
			    if (localizedTooltip != null)
			    {
			        ((ToolStripMenuItem) item).ToolTipText = localizedTooltip;
			    }
			}
            else if (item is ToolStripItem)
            {
                string localizedValue = GetLocalized(localizedFormName, group, key, !skipNotExisting);
                if (localizedValue != null)
                {
                    ((ToolStripItem)item).Text = localizedValue;
                }
            }
        }
        
        /// <summary>
        /// Replaces each &lt;key&gt; in text with the Global.Strings.key entry, or with the bare
        /// key when that entry is missing, and copies the text between markers unchanged. For
        /// "a&lt;x&gt;b": i=1 and j=3, so "a" and the lookup for x are appended, then j moves to 4.
        /// The next search finds no '&lt;', so the tail from k=4, "b", is appended. A '&lt;' with
        /// no later '&gt;' ends the loop, and the rest of the text, marker included, is copied as
        /// is.
        /// </summary>
        public string Localize(string text)
        {
			int i = 0;
			int j = 0;
			int k = 0;
			StringBuilder builder = new StringBuilder(text.Length);
            while (true)
            {
				// k records where the unconsumed text starts. It is saved before j moves, so the
				// final tail append starts at the right place.
				k = j;
				i = text.IndexOf('<', j);
                if (i == -1)
				    break;
				j = text.IndexOf('>', i);
                if (!((i > -1) && (j > -1)))
				    break;
				builder.Append(text.Substring(k, i - k));
				string key = text.Substring(i + 1, (j - i) - 1);
				builder.Append(GetLocalized("Global", "Strings", key));
				// Steps past the '>' so the next search begins after this marker.
				j++;
			}
			builder.Append(text.Substring(k, (text.Length - k)));
            return builder.ToString();
        }

        public SpecializedLocalizer GetSpecializedLocalizer(string form, string group)
        {
            return new SpecializedLocalizer(this, form, group);
        }

		public DialogResult ShowLocalizedMessageBox(string messageName, MessageBoxButtons messageBoxButtons, MessageBoxIcon messageBoxIcon)
		{
			var messageText = GetLocalized("Global", "Messages", messageName);
			var messageTitle = GetLocalizedTitle("Global", "Messages", messageName);
		    return MessageBox.Show(messageText, messageTitle, messageBoxButtons, messageBoxIcon);
		}

		public DialogResult ShowLocalizedMessageBox(string messageName, string messageArgument, MessageBoxButtons messageBoxButtons, MessageBoxIcon messageBoxIcon)
		{
			var messageText = GetLocalized("Global", "Messages", messageName);
			var messageTitle = GetLocalizedTitle("Global", "Messages", messageName);
            // Stored messages contain a literal backslash-n pair, which is turned into a real line
            // break. Each <?> is replaced by messageArgument.
            return MessageBox.Show(messageText.Replace("\\n", Environment.NewLine).Replace("<?>", messageArgument), messageTitle, messageBoxButtons, messageBoxIcon);
		}

        /// <summary>
        /// Loads the resx file when it exists; otherwise the table is empty and every key is
        /// absent. Each call replaces the singleton, but SpecializedLocalizers created earlier keep
        /// a reference to the old instance.
        /// </summary>
        public static void Initialize(string localizationFile)
        {
			LocalizationData localizationData;

            if (File.Exists(localizationFile))
            {
                ResxReader reader = new ResxReader(localizationFile);

                localizationData = reader.Load();
            }
            else
            {
                // in this case we don't check any localized strings
                localizationData = new LocalizationData();
            }

            instance = new Localizer(localizationData);
        }

        public SpecializedLocalizer GetFormLocalizer(ILocalizable localizableForm)
        {
            return GetSpecializedLocalizer(localizableForm.LocalizedFormName, "Form");
        }

        public SpecializedLocalizer GetControlLocalizer(ILocalizable localizableControl)
        {
            return GetSpecializedLocalizer(localizableControl.LocalizedFormName, "Control");
        }

        /// <summary>
        /// Forms use the group "Form" and everything else uses "Control", both under the object's
        /// LocalizedFormName.
        /// </summary>
        public SpecializedLocalizer GetLocalizer(ILocalizable localizable)
        {
            if (localizable is Form)
            {
                return GetFormLocalizer(localizable);
            }
            return GetControlLocalizer(localizable);
        }
    }

    public class SpecializedLocalizer
    {
        private Localizer localizer;

        public Localizer Localizer
        {
            get { return localizer; }
            private set { localizer = value; }
        }

        /// <summary>
        /// When false, AutoLocalizeForm leaves the form's caption as it is.
        /// </summary>
        private bool allowTitleLocalization = true;

        public bool AllowTitleLocalization
        {
            get { return allowTitleLocalization; }
            set { allowTitleLocalization = value; }
        }

        /// <summary>
        /// Passed to LocalizeComponent by Localize(key, obj). When true, missing keys leave the
        /// current texts in place instead of overwriting them with the key or an empty tooltip.
        /// </summary>
        private bool skipNotExisting = false;

        public bool SkipNotExisting
        {
            get { return skipNotExisting; }
            set { skipNotExisting = value; }
        }

        private string form = "";

        public string Form
        {
            get { return form; }
            private set { form = value; }
        }

        private string group = "";

        public string Group
        {
            get { return group; }
            private set { group = value; }
        }

        public SpecializedLocalizer(Localizer localizer, string form, string group)
        {
            this.localizer = localizer;
            this.form = form;
            this.group = group;
        }

        public string Get(string key, bool useDefaultValue = true)
        {
            return localizer.GetLocalized(form, group, key, useDefaultValue);
        }

        public void Localize(string key, Component obj)
        {
            localizer.LocalizeComponent(form, group, key, obj, skipNotExisting);
        }

        public string Localize(string key, params string[] parameters)
        {
            string localized = localizer.GetLocalized(form, group, key);

            for (int i = 0; i < parameters.Length; i++)
            {
                localized = localized.Replace("{@" + (i + 1) + "}", parameters[i]);
            }

            return localized;
        }

        public void LocalizeFormTitle(Form form)
        {
            // The caption is stored under the key Title, for example Main.Form.Title.
            Localize("Title", form);
        }

        public void AutoLocalizeForm(Form form)
        {
            if (allowTitleLocalization)
            {
                LocalizeFormTitle(form);
            }

            // post-order traversal on controls 
            // to skip localization of performing of form (some component can dynamic change due to this e.q. selected tabpage in tabcontrol)

            foreach (var item in GetControls(form))
            {
                Localize(item);
            }
        }

        void Localize(Control control)
        {
            // Only these control types have their Text rewritten. A ## prefix selects a key in
            // this form and group. A %% prefix selects a Global key, looked up through the
            // singleton rather than this object's localizer. Text without a marker keeps its
            // designed value.
            if (control is Label || control is Button || control is GroupBox ||  control is TabPage ||  control is CheckBox ||  control is RadioButton)
            {
                if (control.Text.StartsWith("##"))
                {
                    Localize(control.Text.Substring(2), control);
                }
                else if (control.Text.StartsWith("%%"))
                {
					control.Text = Localizer.Instance.GetGlobalLocalized(control.Text.Substring(2));
                }
            }
            else if (control is ToolStrip)
            {
                // Tool strips hold their texts on their items, not on the control itself.
                LocalizeToolStripItems(((ToolStrip)control).Items);
            }
        }

        void LocalizeToolStripItems(ToolStripItemCollection items)
        {
            foreach (ToolStripItem toolStripItem in items)
            {
                // Drop-down children are localized before the item that owns them.
                if (toolStripItem is ToolStripDropDownButton)
                {
                    LocalizeToolStripItems(((ToolStripDropDownButton) toolStripItem).DropDownItems);
                }
                else if (toolStripItem is ToolStripSplitButton)
                {
                    LocalizeToolStripItems(((ToolStripSplitButton) toolStripItem).DropDownItems);
                }
                else if (toolStripItem is ToolStripMenuItem)
                {
                    LocalizeToolStripItems(((ToolStripMenuItem) toolStripItem).DropDownItems);
                }

                // The ## and %% markers work the same way here as they do for controls.
                if (toolStripItem.Text.StartsWith("##"))
                {
                    Localize(toolStripItem.Text.Substring(2), toolStripItem);
                }
                else if (toolStripItem.Text.StartsWith("%%"))
                {
					toolStripItem.Text = Localizer.Instance.GetGlobalLocalized(toolStripItem.Text.Substring(2));
                }
            }
        }

        /// <summary>
        /// Descends through Controls recursively and yields each child after its own descendants. A
        /// child implementing ILocalizable is skipped along with its whole subtree, which leaves it
        /// to its own localizer.
        /// </summary>
        public static IEnumerable<Control> GetControls(Control form)
        {
            foreach (Control childControl in form.Controls)
            {
                if (!(childControl is ILocalizable))
                {
                    foreach (Control control in GetControls(childControl))
                        yield return control;

                    yield return childControl;
                }
            }
        }

        public void AutoLocalizeControl(Control control)
        {
            // Performs the same walk as AutoLocalizeForm, without the title step.
            foreach (var item in GetControls(control))
            {
                Localize(item);
            }
        }

        public void LocalizeToolStrip(ToolStrip strip)
        {
            if (strip == null)
                return;
            LocalizeToolStripItems(strip.Items);
        }
    }
}
