/*
 * Maps key combinations to UI action definitions and stores the map as XML in the user's shortcut
 * file. A shared instance is created lazily and loads that file on first access. A default flag
 * chooses between the stored map and each action's own default keys. Add and RemoveShortcutKeys
 * clear the flag, Load sets it from the file or leaves it on when reading fails, and
 * GetShortcutKeysFor checks it before consulting the map.
 */
namespace ElleRen.Actions
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Text;
    using System.Windows.Forms;

    using GarreTix.Common.Gui.Utils;
    using GarreTix.Common.Utils;
    using ElleRen.Core;
    using ElleRen.RibbonDefinition;

    using System.Xml;

    using System.Xml.Linq;

    public class ShortcutKeysManager
    {
        /// <summary>
        /// Result of Add: the newly bound action, plus the action that previously held the same
        /// keys, or null if the keys were free.
        /// </summary>
        public class AddingResult
        {
            public UIActionDefinition ReplacedAction { get; private set; }

            public UIActionDefinition AddedAction { get; private set; }

            public AddingResult(UIActionDefinition addedAction, UIActionDefinition replacedAction)
            {
                this.AddedAction = addedAction;
                this.ReplacedAction = replacedAction;
            }
        }

        private static ShortcutKeysManager _default;

        /// <summary>
        /// Keyed by key combination, so each combination binds at most one action while one action
        /// may own several combinations.
        /// </summary>
        private Dictionary<Keys, UIActionDefinition> shortcutKeysActions = new Dictionary<Keys, UIActionDefinition>();

        private bool shortcutKeysLoaded;

        private bool useDefaultShortcutKeys;

        public static ShortcutKeysManager Default
        {
            get
            {
                // Created and loaded from the user file on first read; later reads return the same
                // instance.
                if (_default == null)
                {
                    _default = new ShortcutKeysManager();
                    _default.Reload();
                }

                return _default;
            }
        }

        public bool ShortcutKeysLoaded
        {
            get
            {
                return this.shortcutKeysLoaded;
            }
        }

        public bool UseDefaultShortcutKeys
        {
            get
            {
                return this.useDefaultShortcutKeys;
            }

            private set
            {
                this.useDefaultShortcutKeys = value;
            }
        }

        public void Clear()
        {
            this.shortcutKeysActions.Clear();
        }

        /// <summary>
        /// Copies every mapping through Add, which clears the default flag, so the other manager's
        /// flag must be copied last.
        /// </summary>
        public void ReplaceWith(ShortcutKeysManager manager)
        {
            this.Clear();

            foreach (var pair in manager.shortcutKeysActions)
            {
                this.Add(pair.Value, pair.Key);
            }

            this.UseDefaultShortcutKeys = manager.useDefaultShortcutKeys;
        }

        /// <summary>
        /// Binding keys that are already in use evicts the old action and reports it as
        /// ReplacedAction; any binding turns default keys off.
        /// </summary>
        public AddingResult Add(UIActionDefinition action, Keys shortcutKeys)
        {
            UIActionDefinition replacedAction = null;

            if (this.shortcutKeysActions.ContainsKey(shortcutKeys))
            {
                replacedAction = this.shortcutKeysActions[shortcutKeys];
                this.shortcutKeysActions.Remove(shortcutKeys);
            }

            this.shortcutKeysActions.Add(shortcutKeys, action);
            this.UseDefaultShortcutKeys = false;

            return new AddingResult(action, replacedAction);
        }

        public AddingResult Add(string actionName, Keys shortcutKeys)
        {
            return this.Add(UIActionCatalog.Default.Get(actionName), shortcutKeys);
        }

        public void ClearShortcutKeysFor(string actionName)
        {
            this.ClearShortcutKeysFor(UIActionCatalog.Default.Get(actionName));
        }

        public void ClearShortcutKeysFor(UIActionDefinition action)
        {
            // Iterates over a copy because RemoveShortcutKeys changes the dictionary, and
            // enumerating the live one while removing would throw.
            foreach (var pair in new Dictionary<Keys, UIActionDefinition>(this.shortcutKeysActions))
            {
                if (pair.Value == action)
                {
                    this.RemoveShortcutKeys(pair.Key);
                }
            }
        }

        public void RemoveShortcutKeys(Keys keys)
        {
            this.shortcutKeysActions.Remove(keys);
            this.UseDefaultShortcutKeys = false;
        }

        public UIActionDefinition GetAction(Keys shortcutKeys)
        {
            if (this.shortcutKeysActions.ContainsKey(shortcutKeys))
            {
                return this.shortcutKeysActions[shortcutKeys];
            }

            return null;
        }

        /// <summary>
        /// Starts in default mode and not loaded, so a missing file or a missing shortcutKeys root
        /// leaves the map untouched with default keys in use.
        /// </summary>
        public void Load(string fileName)
        {
            try
            {
                this.UseDefaultShortcutKeys = true;
                this.shortcutKeysLoaded = false;

                if (!File.Exists(fileName))
                {
                    return;
                }

                var document = XDocument.Load(fileName);
                if (document == null)
                {
                    return;
                }

                var rootElement = document.Element("shortcutKeys");
                if (rootElement == null)
                {
                    return;
                }

                this.Clear();

                foreach (var element in rootElement.Elements("mapping"))
                {
                    var shortcutKeysString = XmlUtils.GetValue(element.Attribute("keys"));
                    var actionName = XmlUtils.GetValue(element.Attribute("action"));
                    // Enum.Parse accepts the comma-separated flag text that Keys.ToString writes
                    // in Save, e.g. "S, Control".
                    var shortcutKeys = (Keys)Enum.Parse(typeof(Keys), shortcutKeysString);
                    this.Add(actionName, shortcutKeys);
                }

                this.shortcutKeysLoaded = true;
                // Each Add in the loop cleared the flag, so it is restored here from the file's
                // useDefault attribute, defaulting to false.
                this.UseDefaultShortcutKeys = XmlUtils.GetBooleanValue(rootElement.Attribute("useDefault"), false);
            }
            catch (Exception)
            {
                // On any failure, such as an unparsable keys value, default mode stays on,
                // mappings added before the failure remain, and shortcutKeysLoaded stays false.
                this.UseDefaultShortcutKeys = true;
            }
        }

        /// <summary>
        /// Rebuilds the map from each catalog action's default keys; a later action with equal
        /// defaults replaces an earlier one.
        /// </summary>
        public void InitializeDefaults()
        {
            this.shortcutKeysActions.Clear();
            foreach (var action in UIActionCatalog.Default.AllDefinitions)
            {
                if (action.DefaultShortcutKeys != Keys.None)
                {
                    this.Add(action.Name, action.DefaultShortcutKeys);
                }
            }
        }

        public void Save(string fileName)
        {
            // Overwrites the file in UTF-8 using the layout Load reads: a root carrying
            // useDefault, with one mapping element per key combination.
            using (var writer = new XmlTextWriter(fileName, Encoding.UTF8))
            {
                writer.WriteStartElement("shortcutKeys");
                writer.WriteAttributeString("useDefault", XmlUtils.BooleanToString(this.UseDefaultShortcutKeys));

                foreach (var pair in this.shortcutKeysActions)
                {
                    writer.WriteStartElement("mapping");
                    writer.WriteAttributeString("keys", pair.Key.ToString());
                    writer.WriteAttributeString("action", pair.Value.Name);
                    writer.WriteEndElement();
                }

                writer.WriteEndElement();
            }
        }

        public List<Keys> GetShortcutKeysFor(UIActionDefinition action)
        {
            List<Keys> ret = new List<Keys>();

            if (action == null)
            {
                return ret;
            }

            // In default mode only the action's own default keys count, even if the map holds
            // other bindings.
            if (this.UseDefaultShortcutKeys)
            {
                if (action.DefaultShortcutKeys != Keys.None)
                {
                    ret.Add(action.DefaultShortcutKeys);
                }

                return ret;
            }

            foreach (var pair in this.shortcutKeysActions)
            {
                if (pair.Value == action)
                {
                    ret.Add(pair.Key);
                }
            }

            return ret;
        }

        public string GetShortcutKeysInfoFor(UIActionDefinition action)
        {
            var shortcutKeys = this.GetShortcutKeysFor(action);
            var ret = new StringBuilder();
            foreach (var key in shortcutKeys)
            {
                ret.Append(ShortcutKeysUtils.KeysToString(key));
                ret.Append(", ");
            }

            if (ret.Length > 0)
            {
                // Removes the trailing ", " left by the loop, so two bindings give "A, B"; no
                // bindings give an empty string.
                ret.Remove(ret.Length - 2, 2);
            }

            return ret.ToString();
        }

        public void Reload()
        {
            var fileName = ApplicationPaths.Instance.UserShortcutKeysFileName;
            this.Load(fileName);
        }

        public void Reset()
        {
            this.InitializeDefaults();
            // The flag is set directly because the Adds inside InitializeDefaults leave it false.
            this.useDefaultShortcutKeys = true;
        }
    }
}
