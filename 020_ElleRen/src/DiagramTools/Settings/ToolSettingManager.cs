/*
 * Keeps one settings object per tool name in a shared default instance. It relays every setting's
 * change event through its own SettingChanged event and saves or loads the whole set as an XML
 * file. GetSettingsFor returns the stored setting, or creates one based on the tool's kind on
 * first request and registers it. Load replaces the contents, and every entry added goes through
 * AddSettings so that its events are forwarded.
 */
using System;
using System.Collections.Generic;

using System.Text;
using ElleRen.Core.Diagramming.Tools.Base;
using ElleRen.Core.Diagramming.Tools.Common;
using System.Xml;
using System.Xml.Linq;
using GarreTix.Common.Utils;
using System.IO;

namespace ElleRen.Core.Diagramming.Tools.Settings
{
    public class ToolSettingManager
    {
        public delegate void SettingChangedEventHandler(object sender, SettingEventArgs e);

        /// <summary>
        /// Created once when the class is initialised and returned by Default.
        /// </summary>
        private static ToolSettingManager _default=new ToolSettingManager();
        public static ToolSettingManager Default
        {
            get
            {
                return _default;
            }
        }

        /// <summary>
        /// Keyed by tool name; each value is one tool's settings object.
        /// </summary>
        private Dictionary<string, ToolSetting> settings = new Dictionary<string, ToolSetting>();
        internal Dictionary<string, ToolSetting> Settings
        {
            get
            {
                return settings;
            }
            set
            {
                settings = value;
            }
        }

        /// <summary>
        /// Re-raises changes from any stored setting, with this manager as the sender.
        /// </summary>
        public event SettingChangedEventHandler SettingChanged;

        protected virtual void OnSettingChanged(SettingEventArgs e)
        {
            if (SettingChanged != null)
            {
                SettingChanged(this, e);
            }
        }
        

        /// <summary>
        /// Writes a tool-settings root with one tool element per entry. Each tool element carries
        /// the name attribute and holds the setting's own element. Load and
        /// ToolSetting.FromXElement read this exact layout.
        /// </summary>
        public void Save(String fileName)
        {
            using (XmlTextWriter xw = new XmlTextWriter(fileName, Encoding.UTF8))
            {
                xw.Formatting = Formatting.Indented;
                xw.WriteStartElement("tool-settings");
                foreach (KeyValuePair<String, ToolSetting> kvp in settings)
                {
                    xw.WriteStartElement("tool");
                    xw.WriteAttributeString("name", kvp.Key);
                    kvp.Value.Save(xw);
                    xw.WriteEndElement();
                }
                xw.WriteEndElement();
            }
        }

        /// <summary>
        /// Clears the dictionary before reading, so a load that throws leaves it empty. A missing
        /// tool-settings root raises an exception. A duplicate tool name makes Dictionary.Add throw
        /// ArgumentException.
        /// </summary>
        public void Load(String fileName)
        {
            settings.Clear();
            XElement root = XDocument.Load(fileName).Element("tool-settings");
            if (root!=null)
            {
                foreach (XElement toolElement in root.Elements("tool"))
                {
                    String name = XmlUtils.GetValue(toolElement.Attribute("name"));
                    var setting = ToolSetting.FromXElement(toolElement);
                    AddSettings(name, setting);
                }
            }
            else
            {
                throw new Exception("Incorrect file format.");
            }
        }

        /// <summary>
        /// Each setting must be added here rather than straight into the dictionary, or its changes
        /// would not reach SettingChanged.
        /// </summary>
        private void AddSettings(string toolName, ToolSetting toolSettings)
        {
            settings.Add(toolName, toolSettings);
            toolSettings.SettingChanged += new ToolSetting.SettingChangedEventHandler(toolSettings_SettingChanged);
        }

        private void toolSettings_SettingChanged(object sender, SettingEventArgs e)
        {
            OnSettingChanged(e);
        }

        /// <summary>
        /// An empty or null name yields null. A stored name returns the existing object. Otherwise
        /// a new object is chosen by checking RelationTool, IEntityTool and SelectionTool in that
        /// order, then stored. For example, a relation tool first seen under a new name gets a
        /// fresh PathToolSetting, and the same object comes back on later calls. Tools of any other
        /// kind get null and nothing is stored.
        /// </summary>
        public ToolSetting GetSettingsFor<T>(T tool, String toolName) where T : Tool
        {
            if (String.IsNullOrEmpty(toolName))
            {
                return null;
            }
            else
            {
                if (settings.ContainsKey(toolName))
                {
                    return settings[toolName];
                }
                else
                {
                    ToolSetting setting;
                    if (tool is RelationTool)
                    {
                        setting = new PathToolSetting();
                    }
                    else if (tool is IEntityTool)
                    {
                        setting = new ShapeToolSetting();
                    }
                    else if (tool is SelectionTool)
                    {
                        setting = new SelectionToolSetting();
                    }
                    else
                    {
                        return null;
                    }
                    AddSettings(toolName, setting);
                    return setting;
                }
            }
        }
        /// <summary>
        /// Saves to ToolSettings.xml in the application's environment path.
        /// </summary>
        public void Save()
        {
            Save(Path.Combine(ApplicationPaths.Instance.EnvironmentPath, "ToolSettings.xml"));
        }
    }
}
