/*
 * Option values for image export: how to treat existing files, the sizing mode, the output format
 * and name casing; formats are numbered from 1.
 */
using System.Drawing.Imaging;
using ElleRen.Core.Exceptions;

namespace ElleRen.Dialogs.Exporting
{
	public enum ExistingFileHandlingType { Warn, Overwrite, Skip, KeepBoth }
	public enum SizeType { Absolute, Relative }
	public enum FormatType { Png = 1, Jpg = 2, Gif = 3, Bmp = 4, Tiff = 5, Wmf = 6, Emf = 7, Svg = 8, Pdf = 9 }
	public enum NameStyle { Original, LowerCase, UpperCase, CamelCase, PascalCase, Underscored, Hyphened }
}
