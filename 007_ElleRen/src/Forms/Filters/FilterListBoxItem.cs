using System.Drawing;

using ElleRen.Core;
using ElleRen.Core.Filters;
using ElleRen.Svg;

using GarreTix.Controls.EnhancedList;

namespace ElleRen.Forms.Filters {
	/// \brief The FilterManagerForm filter icon.
	public class FilterListBoxItem : IconListItem {
		/// <summary>
		/// One shared icon for all items, which is why IsDisposableIcon returns false: disposing it
		/// for one item would break the rest.
		/// </summary>
		private static readonly AnyImage filterIcon = SvgIcon.FromBytes(Resources.Properties.Resources.Filter1);
		/// \brief The name of the filter.
		private string name;
		/// \brief The file name of the filter.
		private GarreTixPath fileName;
		private CustomFilter filter;

		/// \brief The name of the filter.
		public string Name {
			get { return name; }
			set { name = value; }
		}
		/// \brief The file name of the filter.
		public GarreTixPath FileName {
			get { return fileName; }
			set { fileName = value; }
		}

		public CustomFilter Filter {
			get { return filter; }
			set { filter = value; }
		}

		/// \brief Override Text property to display the name of the filter.
		public override string Text {
			get { return name; }
			// The setter ignores assignments so the shown text always follows Name.
			set { }
		}

		/// \brief Create a new icon from file name.
		/// 
		/// \param fileName
		/// The file name of the filter.
		public FilterListBoxItem(GarreTixPath fileName)
			: base() {
			this.fileName = fileName;
			// Strips only the last extension, so "a.filter.xml" becomes "a.filter".
			this.name = System.IO.Path.GetFileNameWithoutExtension(fileName.Name);
		}

		/// \brief Create a new icon from file name.
		/// 
		/// \param fileName
		/// The file name of the filter.
		/// 
		/// \param name
		/// The name of the filter.
		public FilterListBoxItem(GarreTixPath fileName, string name)
			: base() {
			this.fileName = fileName;
			this.name = name;
		}

		/// \brief Create a new icon from filter.
		/// 
		/// \param filter
		/// The filter.
		public FilterListBoxItem(CustomFilter filter)
			: base() {
			// Items built this way have no FileName; the manager form uses a null FileName to tell
			// project filters from file-based global ones.
			this.filter = filter;
			this.name = filter.Name;
		}

		protected override Image GetIcon(float zoom) {
			return filterIcon.GetNormalIcon(zoom);
		}

		protected override bool IsDisposableIcon() {
			return false;
		}
	}
}
