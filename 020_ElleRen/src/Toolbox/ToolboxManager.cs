/*
 * Keeps toolbox group settings keyed by group name and persists them in one XML file whose path
 * comes from ApplicationPaths. Default loads that file on first access and caches the instance
 * until Reset clears it. GetGroupSetting creates and registers a fresh setting for unknown names,
 * so ApplySettingToGroup always gets one. Save writes every registered setting as group-setting
 * elements under a toolbox root.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Linq;
using ElleRen.Core;
using GarreTix.Controls.ExpanderToolbar;
namespace ElleRen.Toolbox {
	public class ToolboxManager {
		private static ToolboxManager _default;

		private Dictionary<string, ToolboxGroupSetting> settings = new Dictionary<string, ToolboxGroupSetting>();

		public static ToolboxManager Default {
			get {
				if (_default == null)
					_default = Load(GetDefaultFileName());
				return _default;
			}
		}

		/// <summary>
		/// An unknown name gets a default setting (expanded, IconsWithLabel, icon size 0) that is
		/// stored, so the next Save writes it too.
		/// </summary>
		public ToolboxGroupSetting GetGroupSetting(string name) {
			if (settings.ContainsKey(name))
				return settings[name];
			ToolboxGroupSetting setting = new ToolboxGroupSetting();
			setting.Name = name;
			settings.Add(setting.Name, setting);
			return setting;
		}

		public void CommitSetting(ToolboxGroupSetting setting) {
			if (settings.ContainsKey(setting.Name))
				settings[setting.Name] = setting;
			else
				settings.Add(setting.Name, setting);
			return;
		}

		public void Save() {
			Save(GetDefaultFileName());
		}

		private static string GetDefaultFileName() {
			return ApplicationPaths.Instance.ToolboxFileName;
		}

		private void Save(string fileName) {
			using (XmlTextWriter xw = new XmlTextWriter(fileName, Encoding.UTF8)) {
				xw.Formatting = Formatting.Indented;
				xw.WriteStartElement("toolbox");
				foreach (KeyValuePair<string, ToolboxGroupSetting> pair in settings)
					pair.Value.Save(xw);
				xw.WriteEndElement();
			}
		}

		/// <summary>
		/// A missing file gives an empty manager, while a file without a toolbox root throws.
		/// Entries with an empty name are skipped, and two entries with the same name make
		/// Dictionary.Add throw.
		/// </summary>
		private static ToolboxManager Load(string fileName) {
			ToolboxManager manager = new ToolboxManager();
			if (File.Exists(fileName)) {
				XElement xmodeler = XDocument.Load(fileName).Element("toolbox");
				if (xmodeler != null) {
					// Load toolbox settings
					foreach (XElement xsetting in xmodeler.Elements("group-setting")) {
						ToolboxGroupSetting setting = ToolboxGroupSetting.FromXElement(xsetting);
						if (setting != null && !string.IsNullOrEmpty(setting.Name))
							manager.settings.Add(setting.Name, setting);
					}
				}
				else
					throw new Exception("Incorrect file format.");
			}
			return manager;
		}

		/// <summary>
		/// Copies all four display options from the stored setting onto the group.
		/// </summary>
		internal void ApplySettingToGroup(ExpanderGroup group) {
			ToolboxGroupSetting setting = this.GetGroupSetting(group.Name);
			group.Expanded = setting.Expanded;
			group.IconSize = setting.IconSize;
			group.ShowName = setting.ShowName;
			group.Style = setting.Style;
		}

		internal static void Reset() {
			_default = null;
		}
	}
}
