/*
 * Saves a graphic that has no file name yet as a .shape file in the application's graphics folder,
 * under a name the user types.
 */
using System;
using System.IO;
using GarreTix.Controls.CommonDialogs;
using ElleRen.Core;
using ElleRen.Core.CustomGraphics;

namespace ElleRen.Dialogs.GraphicsEditor
{
	public static class Library
	{
		#region Methods

		/// <summary>
		/// Returns true only after saving here; a null graphic, a graphic that already has a
		/// filename, or a cancelled prompt (null name) returns false. E.g. "arrow" saves to
		/// GraphicsPath\arrow.shape.
		/// </summary>
		public static bool AddToLibrary(Graphic graphic)
		{
			if (graphic == null)
				return false;

			if (String.IsNullOrEmpty(graphic.Filename))
			{
				string name = InputForm.ShowLocalizedInputBox("GraphicsEditor", "Form", "SaveNewGraphicDialog.Title", "SaveNewGraphicDialog.Message", "");
				string path;
				if (name != null)
					path = Path.Combine(ApplicationPaths.Instance.GraphicsPath, name + ".shape");
				else
					return false;

				graphic.Save(path);
				return true;
			}
			else
				return false;
		}

		#endregion
	}
}
