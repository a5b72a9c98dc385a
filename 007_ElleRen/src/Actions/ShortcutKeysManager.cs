using System;
using System.IO;
using System.Xml;
using System.Xml.Linq;
using ElleRen.RibbonDefinition;
using ElleRen.Core;
using System.Windows.Forms;
using GarreTix.Common.Utils;
using GarreTix.Common.Gui.Utils;
using System.Collections.Generic;
using System.Text;

namespace ElleRen.Actions
{
	public class ShortcutKeysManager
	{
		private static ShortcutKeysManager _default;
		/// <summary>
		/// Lazily creates the shared instance and loads the user's file on first access; not
		/// thread-safe.
		/// </summary>
		public static ShortcutKeysManager Default
		{
			get
			{
				if(_default == null)
				{
					_default = new ShortcutKeysManager();
					// Reload uses _default, so it must run after the field is set.
					_default.Reload();
				}

				return _default;
			}
		}

		private bool shortcutKeysLoaded;
		public bool ShortcutKeysLoaded
		{
			get { return shortcutKeysLoaded; }
		}

		private bool useDefaultShortcutKeys;
		public bool UseDefaultShortcutKeys
		{
			get { return useDefaultShortcutKeys; }
			private set { useDefaultShortcutKeys = value; }
		}

		/// <summary>
		/// Uprazni celu mapu klavesovych skratiek.
		/// </summary>
		public void Clear()
		{
			shortcutKeysActions.Clear();
		}

		/// <summary>
		/// Prekopiruje mapu klavesovych skratiek z daneho managera.
		/// </summary>
		/// <param name="manager">Zdrojovy mapovac</param>
		public void ReplaceWith(ShortcutKeysManager manager)
		{
			Clear();

			// Re-adds through Add, which clears UseDefaultShortcutKeys, so the flag is copied
			// afterwards.
			foreach(KeyValuePair<Keys, UIActionDefinition> kv in manager.shortcutKeysActions)
			{
				Add(kv.Value, kv.Key);
			}

			// prekopiruje aj priznak, ze sa pouziju vychodzie klavesove skratky
			this.UseDefaultShortcutKeys = manager.useDefaultShortcutKeys;
		}

		/// <summary>
		/// Prida klavesovu skratku daneho typu na uvedenu akciu.
		/// Ak uz dana kombinacia klaves existuje, povodne prideleny
		/// akcia sa odoberie.
		/// </summary>
		/// <param name="action">Akcia, na ktoru sa pridava klavesova skratka</param>
		/// <param name="shortcutKeys">Klavesova skratka</param>
		/// <returns>
		///   Vracia strukturu, ktory urcuje, ktora akcia bola nahradena touto operaciou
		///   a ktora akcia bola pridana.
		/// </returns>
		public AddingResult Add(UIActionDefinition action, Keys shortcutKeys)
		{
			UIActionDefinition oldAction = null;

			// A key maps to one action only; a previous owner is dropped and reported as
			// ReplacedAction.
			if(shortcutKeysActions.ContainsKey(shortcutKeys))
			{
				oldAction = shortcutKeysActions[shortcutKeys];
				shortcutKeysActions.Remove(shortcutKeys);
			}

			shortcutKeysActions.Add(shortcutKeys, action);
			// Any manual edit switches off the default shortcuts.
			this.UseDefaultShortcutKeys = false;

			return new AddingResult(action, oldAction);
		}

		/// <summary>
		/// Prida klavesovu skratku danej akcii.
		/// </summary>
		/// <param name="actionName">Nazov akcie</param>
		/// <param name="shortcutKeys">Klavesove skratky</param>
		/// <returns>
		///   Vracia strukturu, ktory urcuje, ktora akcia bola nahradena touto operaciou
		///   a ktora akcia bola pridana.
		/// </returns>
		public AddingResult Add(string actionName, Keys shortcutKeys)
		{
			return Add(UIActionCatalog.Default.Get(actionName), shortcutKeys);
		}

		/// <summary>
		/// Odoberie vsetky klavesove skratky prisluchajuce danej akcii.
		/// </summary>
		/// <param name="actionName">Nazov akcie</param>
		public void ClearShortcutKeysFor(string actionName)
		{
			ClearShortcutKeysFor(UIActionCatalog.Default.Get(actionName));
		}

		/// <summary>
		/// Odoberie vsetky klavesove skratky prisluchajuce danej akcii.
		/// </summary>
		/// <param name="action">Akcia</param>
		public void ClearShortcutKeysFor(UIActionDefinition action)
		{
			// Iterates a copy because RemoveShortcutKeys changes the dictionary.
			foreach(KeyValuePair<Keys, UIActionDefinition> kv in new Dictionary<Keys, UIActionDefinition>(shortcutKeysActions))
			{
				if(kv.Value == action)
				{
					RemoveShortcutKeys(kv.Key);
				}
			}
		}

		/// <summary>
		/// Odstrani danu klavesovu skratku.
		/// </summary>
		/// <param name="keys">Klavesova skratka</param>
		public void RemoveShortcutKeys(Keys keys)
		{
			shortcutKeysActions.Remove(keys);
			this.UseDefaultShortcutKeys = false;
		}

		/// <summary>
		/// Vracia akciu, ktora je prirazena danej klavesovej skratke
		/// alebo null ak taka akcia neexistuje.
		/// </summary>
		/// <param name="shortcutKeys">Klavesova skratka</param>
		/// <returns>Prislusna akcia</returns>
		public UIActionDefinition GetAction(Keys shortcutKeys)
		{
			if(shortcutKeysActions.ContainsKey(shortcutKeys))
				return shortcutKeysActions[shortcutKeys];

			return null;
		}

		/// <summary>
		/// Nacita mapu klavesovych skratiek zo suboru.
		/// </summary>
		/// <param name="fileName">Subor, z ktoreho budu nacitane klavesove skratky</param>
		public void Load(string fileName)
		{
			try
			{
				// Until loading completes, defaults stay in force; a missing file, empty document
				// or missing root leaves the map untouched.
				UseDefaultShortcutKeys = true;
				shortcutKeysLoaded = false;

				if(!System.IO.File.Exists(fileName)) return;
				XDocument doc = XDocument.Load(fileName);

				if(doc == null) return;
				XElement root = doc.Element("shortcutKeys");

				if(root == null) return;

				// The map is cleared only once a valid root exists.
				Clear();

				var mappings = root.Elements("mapping");
				foreach(var m in mappings)
				{
					string skValue = m.Attribute("keys").GetValue();
					string actionName = m.Attribute("action").GetValue();

					// An unknown key name throws and the catch falls back to defaults; mappings
					// added before that stay in the map.
					Keys sk = (Keys)Enum.Parse(typeof(Keys), skValue);

					Add(actionName, sk);
				}

				shortcutKeysLoaded = true;
				// Add set the flag to false, so the saved useDefault value is applied last;
				// missing means false.
				UseDefaultShortcutKeys = root.Attribute("useDefault").GetBooleanValue(false);
			}
			catch(Exception)
			{
				UseDefaultShortcutKeys = true;
			}
		}

		/// <summary>
		/// Inicializuje usera podla defaultov.
		/// </summary>
		public void InitializeDefaults()
		{
			// Add clears UseDefaultShortcutKeys, so callers must set the flag afterwards if
			// needed, as Reset does.
			shortcutKeysActions.Clear();
			foreach(UIActionDefinition action in UIActionCatalog.Default.AllDefinitions)
			{
				if(action.DefaultShortcutKeys != Keys.None)
					Add(action.Name, action.DefaultShortcutKeys);
			}

		}

		/// <summary>
		/// Ulozi aktualne klavesove mapovanie do zadaneho suboru.
		/// </summary>
		/// <param name="fileName">Subor, do ktoreho budu ulozene klavesove skratky</param>
		public void Save(string fileName)
		{
			// Writes to a temporary file first so a failed write leaves the old file intact.
			string filenameSavingTemp = fileName + ".saving";
			using(XmlTextWriter tw = new XmlTextWriter(filenameSavingTemp, Encoding.UTF8))
			{
				tw.WriteStartElement("shortcutKeys");
				{
					tw.WriteAttributeString("useDefault", XmlUtils.BooleanToString(UseDefaultShortcutKeys));

					foreach(KeyValuePair<Keys, UIActionDefinition> kv in shortcutKeysActions)
					{
						tw.WriteStartElement("mapping");
						tw.WriteAttributeString("keys", kv.Key.ToString());
						tw.WriteAttributeString("action", kv.Value.Name);
						tw.WriteEndElement();
					}
				}
				tw.WriteEndElement();

				tw.Flush();
			}

			// File.Delete does not throw when the file is absent, so first saves work.
			System.IO.File.Delete(fileName);
			System.IO.File.Move(filenameSavingTemp, fileName);
		}

		/// <summary>
		/// Vracia klavesove skratky definovane pre danu akciu.
		/// </summary>
		/// <param name="action">Akcia</param>
		/// <returns>Klavesove skratky danej akcie</returns>
		public List<Keys> GetShortcutKeysFor(UIActionDefinition action)
		{
			List<Keys> result = new List<Keys>();
			if(action == null) return result;

			// With defaults on, only the action's single default shortcut counts and the custom
			// map is ignored.
			if(UseDefaultShortcutKeys)
			{
				if(action.DefaultShortcutKeys != Keys.None)
					result.Add(action.DefaultShortcutKeys);

				return result;
			}

			foreach(KeyValuePair<Keys, UIActionDefinition> kv in shortcutKeysActions)
			{
				if(kv.Value == action)
				{
					result.Add(kv.Key);
				}
			}

			return result;
		}

		/// <summary>
		/// Vracia zoznam prisluchajucich klavesovych skratiek
		/// pre danu akciu v podobe retazca.
		/// </summary>
		/// <param name="action">Akcia</param>
		/// <returns>Zoznam klavesovych skratiek</returns>
		public string GetShortcutKeysInfoFor(UIActionDefinition action)
		{
			var list = GetShortcutKeysFor(action);
			StringBuilder sb = new StringBuilder();

			foreach(Keys k in list)
			{
				sb.Append(ShortcutKeysUtils.KeysToString(k));
				sb.Append(", ");
			}

			// Strips the trailing ", "; e.g. two keys give "Ctrl+C, Ctrl+Insert".
			if(sb.Length > 0)
				sb.Remove(sb.Length - 2, 2);

			return sb.ToString();
		}

		public void Reload()
		{
			string userFileName = ApplicationPaths.Instance.UserShortcutKeysFileName;
			// Loads into _default, not this instance.
			_default.Load(userFileName);
		}

		public void Reset()
		{
			this.InitializeDefaults();
			// Set after InitializeDefaults because each Add inside it clears the flag.
			this.useDefaultShortcutKeys = true;
		}

		private Dictionary<Keys, UIActionDefinition> shortcutKeysActions = new Dictionary<Keys, UIActionDefinition>();

		#region AddingResult

		/// <summary>
		/// Struktura vystavajuca sa pri pridani novej skratky. Urcuje,
		/// ktora akcia bola dovtedy sucastou tejto klavesovej skratky
		/// a teraz bude nahradena.
		/// </summary>
		public class AddingResult
		{
			public UIActionDefinition ReplacedAction
			{
				get;
				private set;
			}

			public UIActionDefinition AddedAction
			{
				get;
				private set;
			}

			public AddingResult(UIActionDefinition addedAction, UIActionDefinition replacedAction)
			{
				this.AddedAction = addedAction;
				this.ReplacedAction = replacedAction;
			}
		}

		#endregion
	}
}
