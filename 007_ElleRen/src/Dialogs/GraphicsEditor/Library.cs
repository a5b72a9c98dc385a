using System.Windows.Forms;
using GarreTix.Localization;
using ElleRen.Core;
using ElleRen.Core.CustomGraphics;
using ElleRen.Dialogs.CommonFileSaveDialog;

namespace ElleRen.Dialogs.GraphicsEditor
{
	/// <summary>
	/// Represents graphics library.
	/// When editing an element, associated graphic can be saved to library.
	/// </summary>
	public static class Library
	{
		private static int version;

		public static int Version
		{
			get { return version; }
		}

		/// <summary>The library's files changed (a graphic was edited or deleted): lists load them again.</summary>
		public static void NotifyChanged()
		{
			version++;
		}

		/// <summary>
		/// Adds the select <see cref="Graphic"/> to the library as a new graphic.
		/// If the graphic doesn't have associated shape file, ask user to save
		/// </summary>
		public static bool AddToLibrary(Graphic graphic)
		{
			if (graphic == null)
				return false;
			if (graphic.Filename == null)
			{
				// Version goes up before the dialog opens, so it increases even when the user
				// cancels.
				version++;
				GarreTixPath path;
				SpecializedLocalizer lf = Localizer.Instance.GetSpecializedLocalizer("GraphicsEditor", "Form");
				using (SimpleSaveDialog saveDialog = new SimpleSaveDialog(ApplicationProfileFileKind.ShapeFile))
				{
					saveDialog.DefaultFileExtension = "shape";
					saveDialog.SetCustomTitleAndDescription(lf.Get("SaveNewGraphicDialog.Title"), lf.Get("SaveNewGraphicDialog.Message"));
					if (saveDialog.ShowDialog() == DialogResult.OK)
						path = saveDialog.FilePath;
					else
						return false;
				}
				graphic.Save(path);
				return true;
			}
			return false;
		}
	}
}
