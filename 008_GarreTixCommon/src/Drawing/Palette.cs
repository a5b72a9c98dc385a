/*
 * Keeps a named, ordered list of NamedColor entries; plain Colors get an empty name, readers see a
 * read-only view, and changes go only through the add and remove methods.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace GarreTix.Common.Drawing {
	public class Palette {
		private string name;
		public string Name {
			get { return name; }
			set { name = value; }
		}
		private List<NamedColor> colors = new List<NamedColor>();

		public Palette() {
		}
		public Palette(string name) {
			this.name = name;
		}
		public Palette(string name, IEnumerable<Color> colors) : this(name) {
			AddColors(colors);
		}
		public Palette(string name, IEnumerable<NamedColor> colors) : this(name) {
			AddColors(colors);
		}

		public IList<NamedColor> Colors {
			get {
				// The wrapper stops callers from editing the list but still shows later additions
				// and removals.
				return colors.AsReadOnly();
			}
		}

		public void AddColor(NamedColor color) {
			colors.Add(color);
		}
		public void AddColor(Color color) {
			colors.Add(new NamedColor("", color));
		}
		public void AddColorOnlyIfNotExists(Color color) {
			// Matches on Color alone and ignores names; AddColor itself allows duplicates.
			if (!Colors.Any(x => x.Color == color))
				colors.Add(new NamedColor("", color));
		}
		public void AddColors(IEnumerable<Color> colors) {
			foreach (var color in colors) AddColor(color);
		}
		public void AddColors(IEnumerable<NamedColor> colors) {
			foreach (var color in colors) AddColor(color);
		}
		public void RemoveColor(NamedColor color) {
			colors.Remove(color);
		}
		public void RemoveColor(Color color) {
			// Removes every entry with this Color whatever its name; the NamedColor overload
			// removes just the first equal entry.
			colors.RemoveAll(x => x.Color == color);
		}
		public void Clear() {
			colors.Clear();
		}
		public override string ToString() {
			return Name;
		}
	}
}
