/*
 * Shows a style set as a named row with a shared document icon in an icon list. Rows built from a
 * file path keep the path and leave Item unset. The row built from a loaded StyleSet keeps the set
 * and its name but no path.
 */
using System.Drawing;
using ElleRen.Core;
using ElleRen.Core.Projecting.Styles;
using GarreTix.Controls.EnhancedList;
using ElleRen.Svg;

namespace ElleRen.Dialogs.Styles
{
	/// <summary>
	/// Summary description for StyleSetListBoxItem.
	/// </summary>
	public class StyleSetListBoxItem : IconListItem
	{
		private string name;

		public string Name
		{
			get {return name;}
		}

		private GarreTixPath fileName;

		public GarreTixPath FileName
		{
			get {return fileName;}
			set {fileName = value;}
		}

		private StyleSet item;

		public StyleSet Item
		{
			get { return item; }
			set { item = value; }
		}
		
		/// <summary>
		/// The row always displays the stored name, and anything assigned to Text is ignored.
		/// </summary>
		public override string Text
		{
			get
			{
				return name;
			}
			set
			{
			}
		}

		public StyleSetListBoxItem(GarreTixPath fileName)
		{
			this.fileName = fileName;
			this.name = System.IO.Path.GetFileNameWithoutExtension(fileName.Name);
		}

        public StyleSetListBoxItem(GarreTixPath fileName, string name)
        {
            this.fileName = fileName;
            this.name = name;
        }

		public StyleSetListBoxItem(StyleSet item)
		{
			this.item = item;
			this.name = item.Name;
		}

        protected override Image GetIcon(float zoom)
        {
            return documentIcon.GetNormalIcon(zoom);
        }

        protected override bool IsDisposableIcon()
        {
            return false;
        }

        /// <summary>
        /// One icon is built for all rows, so IsDisposableIcon returns false to stop any row from
        /// disposing it.
        /// </summary>
        static readonly AnyImage documentIcon = SvgIcon.FromBytes(Resources.Properties.Resources.Styles1);
	}
}
