/*
 * Holds translated UI text in three lookup tables: one for plain text, one for tooltips and one
 * for titles. Each table is keyed by form, group and key joined with dots. The Add methods fill
 * the tables, and the getters then resolve strings for components, inline markers in text and
 * message boxes. A missing text or title falls back to the key itself, while a missing tooltip
 * becomes empty.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.ComponentModel;
using System.Windows.Forms;

namespace ElleRen.Localization
{
    internal interface ILocalizable
    {
        void ApplyLocalization();
        string LocalizedFormName { get;}
    }

    public class Localizer
    {
        private Dictionary<string, string> values = new Dictionary<string, string>();
        private Dictionary<string, string> tooltips = new Dictionary<string, string>();
        private Dictionary<string, string> titles = new Dictionary<string, string>();

        public string GetLocalized(string form, string group, string key)
        {
            // For example, form "Main", group "Menu" and key "Save" give the lookup key
            // "Main.Menu.Save".
            string fullKey = form + "." + group + "." + key;
            if (values.ContainsKey(fullKey))
            {
                return values[fullKey];
            }
            return key;
        }

        public string GetLocalizedTitle(string form, string group, string key)
        {
            string fullKey = form + "." + group + "." + key;
            if (titles.ContainsKey(fullKey))
            {
                return titles[fullKey];
            }
            return key;
        }

        private string GetLocalizedTooltip(string form, string group, string key)
        {
            string fullKey = form + "." + group + "." + key;
            if (tooltips.ContainsKey(fullKey))
            {
                return tooltips[fullKey];
            }
            // Unlike text and titles, a missing tooltip yields an empty string rather than the
            // key.
            return "";
        }

        public void AddLocalizedItem(string form, string group, string key, string value)
        {
            string fullKey = form + "." + group + "." + key;
            // The first value added for a key wins, and later values for that key are ignored.
            if (!values.ContainsKey(fullKey))
            {
                values.Add(fullKey, value);
            }
        }

        public void AddLocalizedTooltip(string form, string group, string key, string value)
        {
            string fullKey = form + "." + group + "." + key;
            if (!tooltips.ContainsKey(fullKey))
            {
                tooltips.Add(fullKey, value);
            }
        }

        public void AddLocalizedTitle(string form, string group, string key, string value)
        {
            string fullKey = form + "." + group + "." + key;
            if (!titles.ContainsKey(fullKey))
            {
                titles.Add(fullKey, value);
            }
        }

        /// <summary>
        /// Each dictionary key serves as the lookup key of its component. The type checks run in
        /// order and the first match wins. Tool strip items are not controls, so they reach their
        /// own branches and also get tooltips, while other component types are left unchanged.
        /// </summary>
        public void LocalizeComponents(string localizedFormName, string group, Dictionary<string, Component> localizableComponents)
        {
            foreach (KeyValuePair<string, Component> item in localizableComponents)
            {
                if (item.Value is ToolStripButton)
                {
                    ((ToolStripButton)item.Value).Text = GetLocalized(localizedFormName, group, item.Key);
                    ((ToolStripButton)item.Value).ToolTipText = GetLocalizedTooltip(localizedFormName, group, item.Key);
                }
                else if (item.Value is Control)
                {
                    ((Control)item.Value).Text = GetLocalized(localizedFormName, group, item.Key);
                }
                else if (item.Value is ToolStripLabel)
                {
                    ((ToolStripLabel)item.Value).Text = GetLocalized(localizedFormName, group, item.Key);
                    ((ToolStripLabel)item.Value).ToolTipText = GetLocalizedTooltip(localizedFormName, group, item.Key);
                }
                else if (item.Value is ToolStripMenuItem)
                {
                    ((ToolStripMenuItem)item.Value).Text = GetLocalized(localizedFormName, group, item.Key);
                    ((ToolStripMenuItem)item.Value).ToolTipText = GetLocalizedTooltip(localizedFormName, group, item.Key);
                }
            }
        }

        /// <summary>
        /// Replaces each &lt;name&gt; marker with the Global.Strings translation of that name and
        /// copies the text between markers unchanged. For "Open &lt;File&gt; now", the first pass
        /// copies "Open ", looks up "File" and moves past the closing bracket to index 11. The next
        /// search finds no '&lt;', and the tail " now" is appended. A '&lt;' with no later '&gt;'
        /// stops the scan, and the remaining text, including that '&lt;', is copied as it is.
        /// </summary>
        public string Localize(string text)
        {
            int a1 = 0, b1 = 0, ib = 0;
            StringBuilder value = new StringBuilder(text.Length);
            while (true)
            {
                // ib marks where the uncopied text starts; it is set before b1 can change, so the
                // final append still starts there after either break.
                ib = b1;
                a1 = text.IndexOf("<", b1);
                if (a1 == -1)
                {
                    break;
                }

                b1 = text.IndexOf(">", a1);

                if (a1 <= -1 || b1 <= -1)
                {
                    break;
                }

                value.Append(text.Substring(ib, a1 - ib));
                string item = text.Substring(a1 + 1, b1 - a1 - 1);
                value.Append(GetLocalized("Global", "Strings", item));
                // Skips the '>' so that the next search starts after this marker.
                b1++;

            }
            value.Append(text.Substring(ib, text.Length - ib));
            return value.ToString();
        }

        public SpecializedLocalizer GetSpecializedLocalizer(string form, string group)
        {
            return new SpecializedLocalizer(this, form, group);
        }

        public DialogResult ShowLocalizedMessageBox(string messageName, MessageBoxButtons messageBoxButtons, MessageBoxIcon messageBoxIcon)
        {
            string message = GetLocalized("Global", "Messages", messageName);
            string title = GetLocalizedTitle("Global", "Messages", messageName);
            return MessageBox.Show(message, title, messageBoxButtons, messageBoxIcon);
        }

        public DialogResult ShowLocalizedMessageBox(string messageName, string messageArgument, MessageBoxButtons messageBoxButtons, MessageBoxIcon messageBoxIcon)
        {
            string message = GetLocalized("Global", "Messages", messageName);
            string title = GetLocalizedTitle("Global", "Messages", messageName);
            // The <?> placeholder in the message is replaced by the argument; the title gets no
            // substitution.
            message = message.Replace("<?>", messageArgument);
            return MessageBox.Show(message, title, messageBoxButtons, messageBoxIcon);
        }
    }
}
