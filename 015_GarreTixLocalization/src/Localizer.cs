/*
 * Resolves translation keys against one loaded LocalizationData, held by a replaceable static
 * instance. Keys are built as "form.group.key", with ".title" and ".tooltip" suffixes for message
 * titles and tooltips. A missing key falls back to the key itself, an empty string or null,
 * depending on the method. Initialize or InitializeFromString should run before use; otherwise
 * Instance creates an empty localizer, and every lookup returns its fallback.
 */
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.ComponentModel;
using System.Windows.Forms;

namespace GarreTix.Localization
{
    /// <summary>
    /// Class providing information on localized forms descriptors and
    /// localized function for forms elements.
    /// </summary>
    public partial class Localizer
    {
        /// <summary>
        /// Replaced wholesale by Initialize or InitializeFromString; SpecializedLocalizer objects
        /// created earlier keep the previous instance.
        /// </summary>
        private static Localizer instance;
        private LocalizationData data;

        #region SupportProperties
        public static Localizer Instance
        {
            get
            {
                // File.Exists("") is false, so this produces a localizer over empty data.
                if (instance == null)
                    Initialize("");
                return instance;
            }
        }
        #endregion

        private Localizer(LocalizationData data) {
            this.data = data;
        }

        public string GetLocalized(string form, string group, string key)
        {
            return GetLocalized(form, group, key, true);
        }

        /// <summary>
        /// Looks up "Global." + key; when that is missing, it drops everything up to the first dot.
        /// For example, "Menu.Open" falls back to "Open", and "Open" stays "Open".
        /// </summary>
        public string GetGlobalLocalized(string key)
        {
            string k = "Global." + key;
            if (data.ContainsKey(k))
            {
                return data.GetData(k);
            }
            else
            {
                var dotPos = key.IndexOf('.');
                if (dotPos >= 0)
                    return key.Substring(dotPos + 1);
                else
                    return key;
            }
        }

        /// <summary>
        /// For example, ("Main", "Form", "Save") looks up "Main.Form.Save" and falls back to
        /// "Save", or null when useDefaultValue is false.
        /// </summary>
        public string GetLocalized(string form, string group, string key, bool useDefaultValue)
        {
            string k = form + "." + group + "." + key;
            if (data.ContainsKey(k))
            {
                return data.GetData(k);
            }
            else
            {
                if (useDefaultValue)
                    return key;
                else
                    return null;                    
            }
        }

        /// <summary>
        /// formGroup must already end with a dot, as SpecializedLocalizer builds it, e.g.
        /// "Main.Form." + "Save".
        /// </summary>
        public string GetLocalized(string formGroup, string key, bool useDefaultValue)
        {
            string k = formGroup + key;
            if (data.ContainsKey(k))
            {
                return data.GetData(k);
            }
            else
            {
                if (useDefaultValue)
                    return key;
                else
                    return null;
            }
        }

        public string GetLocalizedTitle(string form, string group, string key)
        {
            return GetLocalizedTitle(form, group, key, true);
        }

        public string GetLocalizedTitle(string form, string group, string key, bool useDefaultValue)
        {
            string k = form + "." + group + "." + key + ".title";
            if (data.ContainsKey(k))
            {
                return data.GetData(k);
            }
            else
            {
                if (useDefaultValue)
                    return key;
                else
                    return null;
            }
        }

        public string GetLocalizedTooltip(string form, string group, string key)
        {
            return GetLocalizedTooltip(form, group, key, true);
        }

        /// <summary>
        /// Unlike the other lookups, the default here is an empty string, so a control without a
        /// tooltip entry shows none.
        /// </summary>
        private string GetLocalizedTooltip(string form, string group, string key, bool useDefaultValue)
        {
            string k = form + "." + group + "." + key + ".tooltip";
            if (data.ContainsKey(k))
            {
                return data.GetData(k);
            }
            else
            {
                if (useDefaultValue)
                    return "";
                else
                    return null;
            }
        }

        public void LocalizeComponents(string localizedFormName, string group, Dictionary<string, Component> localizableComponents)
        {
            LocalizeComponents(localizedFormName, group, localizableComponents, false);
        }

        /// <summary>
        /// Each dictionary key is the component's key within the form and group; skipNotExisting is
        /// passed through unchanged to every component.
        /// </summary>
        public void LocalizeComponents(string localizedFormName, string group, Dictionary<string, Component> localizableComponents, bool skipNotExisting)
        {
            foreach (KeyValuePair<string, Component> pairs in localizableComponents)
            {
                this.LocalizeComponent(localizedFormName, group, pairs.Key, pairs.Value, skipNotExisting);
            }
        }

        /// <summary>
        /// This method wraps the Localize method with global scope stuff.
        /// <br></br>The text to localize should be between "less than" and "greater than" signs.
        /// <br></br>The caption would be child of "Strings" group, and form "Global".
        /// </summary>
        /// <param name="text"></param>
        /// <returns></returns>
        public string Localize(string text)
        {
            // Replaces each "<key>" with the Global.Strings entry for key. For example, "Hi
            // <Name>!" copies "Hi ", then appends the lookup of "Global.Strings.Name" (or "Name"
            // if missing), then copies "!". A '<' without a later '>' ends the scan, and the rest
            // is copied verbatim; text without brackets comes back unchanged.
            int posBegin = 0;
            int posEnd = 0;
            int posLastEnd = 0;
            StringBuilder newText = new StringBuilder(text.Length);

            while (true)
            {
                // posLastEnd marks where the copy of the next literal run starts, just after the
                // previous '>'.
                posLastEnd = posEnd;
                posBegin = text.IndexOf('<', posEnd);
                if (posBegin == -1) break;

                posEnd = text.IndexOf('>', posBegin);
                if (posBegin <= -1 || posEnd <= -1) break;

                newText.Append(text.Substring(posLastEnd, posBegin - posLastEnd));
                var replaceKey = text.Substring(posBegin + 1, posEnd - posBegin - 1);
                newText.Append(GetLocalized("Global", "Strings", replaceKey));

                // Steps past the '>' so the next search and literal copy start after the
                // placeholder.
                posEnd++;
            }
            newText.Append(text.Substring(posLastEnd, text.Length - posLastEnd));
            return newText.ToString();

        }

        public SpecializedLocalizer GetSpecializedLocalizer(string form, string group)
        {
            return new SpecializedLocalizer(this, form, group);
        }

        public DialogResult ShowLocalizedMessageBox(string messageName, MessageBoxButtons messageBoxButtons, MessageBoxIcon messageBoxIcon)
        {
            // Message texts live under "Global.Messages.<name>", and their titles under the same
            // key with ".title".
            string text = GetLocalized("Global", "Messages", messageName);
            string title = GetLocalizedTitle("Global", "Messages", messageName);

            return MessageBox.Show(text, title, messageBoxButtons, messageBoxIcon);
        }

        public DialogResult ShowLocalizedMessageBox(string messageName, string messageArgument, MessageBoxButtons messageBoxButtons, MessageBoxIcon messageBoxIcon)
        {
            string text = GetLocalized("Global", "Messages", messageName);
            string title = GetLocalizedTitle("Global", "Messages", messageName);

            // The translation may contain the two characters backslash and n, which become real
            // line breaks; every "<?>" receives messageArgument.
            return MessageBox.Show(text.Replace("\\n", System.Environment.NewLine).Replace("<?>", messageArgument), title, messageBoxButtons, messageBoxIcon);
        }
        
        /// <summary>
        /// A missing file does not throw; it yields an empty localizer, whose lookups return only
        /// fallbacks.
        /// </summary>
        public static void Initialize(string localizationFile)
        {
            if (File.Exists(localizationFile))
            {
                ResxReader reader = new ResxReader(localizationFile);
                instance = new Localizer(reader.Load());
            }
            else
            {
                instance = new Localizer(new LocalizationData());
            }
        }

        /// <summary>
        /// Parses resx XML held in memory instead of a file on disk.
        /// </summary>
        public static void InitializeFromString(string localizationData)
        {
            ResxReader reader = ResxReader.GetStringResxReader(localizationData);
            instance = new Localizer(reader.Load());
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
        /// Forms, whether WinForms or IForm implementers, use the "Form" group; anything else uses
        /// "Control". Both use LocalizedFormName as the form part.
        /// </summary>
        public SpecializedLocalizer GetLocalizer(ILocalizable localizable)
        {
            if (localizable is Form || localizable is IForm)
            {
                return GetFormLocalizer(localizable);
            }
            else
            {
                return GetControlLocalizer(localizable);
            }
        }

        /// <summary>
        /// A copy of every key and text pair, so callers cannot alter the loaded data.
        /// </summary>
        public Dictionary<string, string> GetAllData()
        {
            return data.GetAllData();
        }

    }//Localizer
}
