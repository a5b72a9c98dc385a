/*
 * Assigns one- or two-character key sequences to shortcut targets and runs the target whose
 * sequence is typed. Show registers the visible tab headers and opens a preview form that draws
 * the badges. ProcessKey then matches the typed characters against the registered sequences, uses
 * the matched target, and either registers its sub-items for the next level or hides the preview.
 * Register, Clear and the preview form all work on the activeShortcutKeys dictionary, keyed by
 * upper-case sequence.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
namespace GarreTix.Ribbon.RibbonControl.ShortcutKeys
{
	public class ShortcutKeysManager
	{
		private RibbonBar ribbonBar;
		private ShortcutKeysPreviewForm previewForm;
		private string currentKeys;
		/// <summary>
		/// Fallback characters, used once every character of the target's name is taken.
		/// </summary>
		private static readonly char[] allKeys = "abcdefghijklmnopqrstuvwxyz0123456789".ToArray();
		/// <summary>
		/// Returns a new list, so a caller iterating it is not disturbed by later registrations.
		/// </summary>
		public IList<RegisteredShortcutKeys> ActiveShortcutKeys
		{
			get
			{
				return activeShortcutKeys.Values.ToList();
			}
		}
		public bool ShortcutKeysDisplayed
		{
			get { return previewForm != null && previewForm.Visible; }
		}
		private Dictionary<string, RegisteredShortcutKeys> activeShortcutKeys = new Dictionary<string, RegisteredShortcutKeys>();
		public ShortcutKeysManager(RibbonBar ribbonBar)
		{
			this.ribbonBar = ribbonBar;
		}
		public void Clear()
		{
			currentKeys = "";
			activeShortcutKeys.Clear();
		}
		/// <summary>
		/// Picks the first free sequence in this order: a single name character, a single fallback
		/// character, a pair of name characters, then a pair of fallback characters. For example,
		/// with "C" taken, a target named "Copy" gets "O". Returns null when every candidate is
		/// taken.
		/// </summary>
		public string Register(IShortcutKeysTarget target)
		{
			if (target.Name != null)
				foreach (var c in target.Name.ToCharArray())
				{
					string s = c.ToString().ToUpper();
					if (!activeShortcutKeys.ContainsKey(s))
					{
						RegisterKey(s, target);
						return s;
					}
				}
			foreach (var c in allKeys)
			{
				string s = c.ToString().ToUpper();
				if (!activeShortcutKeys.ContainsKey(s))
				{
					RegisterKey(s, target);
					return s;
				}
			}
			// another chars
			if (target.Name != null)
				foreach (var c in target.Name.ToCharArray())
					foreach (var d in target.Name.ToCharArray())
					{
						string s = c.ToString().ToUpper() + d.ToString().ToUpper();
						if (!activeShortcutKeys.ContainsKey(s))
						{
							RegisterKey(s, target);
							return s;
						}
					}
			foreach (var c in allKeys)
				foreach (var d in allKeys)
				{
					string s = c.ToString().ToUpper() + d.ToString().ToUpper();
					if (!activeShortcutKeys.ContainsKey(s))
					{
						RegisterKey(s, target);
						return s;
					}
				}
			return null;
		}
		private void RegisterKey(string keys, IShortcutKeysTarget target)
		{
			// Targets that cannot be activated get no entry in the dictionary.
			if (!target.CanBeActivated)
				return;
			keys = keys.ToUpper();
			var item = new RegisteredShortcutKeys(target, keys);
			activeShortcutKeys.Add(keys, item);
		}
		public void Show()
		{
			RegisterKeys(ribbonBar.Content.TabHeaders.Where(x => x.Visible));
			if (previewForm != null && !previewForm.Visible)
			{
				previewForm.Dispose();
				previewForm = null;
			}
			if (previewForm == null)
			{
				previewForm = new ShortcutKeysPreviewForm(this);
				// The form covers the ribbon in screen coordinates and is one font height taller,
				// so badges centred on an item's bottom edge still fit.
				var bounds = ribbonBar.RectangleToScreen(ribbonBar.ClientRectangle);
				bounds.Height += previewForm.Font.Height;
				previewForm.Bounds = bounds;
				previewForm.Show(ribbonBar.ParentForm);
			}
			else
			{
				previewForm.UpdateBackground();
			}
		}
		private void RegisterKeys(IEnumerable<IShortcutKeysTarget> targets)
		{
			Clear();
			foreach (var target in targets)
				Register(target);
		}
		public void Hide()
		{
			if (previewForm != null)
				previewForm.Close();
		}
		public void ProcessKey(char key)
		{
			string oldKeys = currentKeys;
			// The sequence is upper-cased to match the registered keys; when it matches nothing,
			// currentKeys goes back to its previous value.
			currentKeys += char.ToUpper(key);
			if (!ProcessKeys(currentKeys))
				currentKeys = oldKeys;
		}
		private bool ProcessKeys(string keys)
		{
			RegisteredShortcutKeys item = null;
			if (activeShortcutKeys.TryGetValue(keys, out item))
			{
				item.Target.Use();
				var subItems = item.Target.GetShortcutKeyItems();
				if (subItems == null || subItems.Count == 0)
				{
					Hide();
				}
				else
				{
					// RegisterKeys clears the dictionary and currentKeys first, so the next typed
					// character starts a fresh sequence at the sub-item level.
					RegisterKeys(subItems);
					if (previewForm != null)
						previewForm.UpdateBackground();
					else
						Hide();
				}
				return true;
			}
			return false;
		}
	}
}
