namespace ElleRen.Core.Exporting.BatchExporter;

/// <summary>
/// Values are explicit and start at 1, so zero names no format.
/// </summary>
public enum FormatType
{
	Png = 1,
	Jpg = 2,
	Gif = 3,
	Bmp = 4,
	Tiff = 5,
	Wmf = 6, // Win32 specific
	Emf = 7, // Win32 specific
	Svg = 8,
	Pdf = 9,
	Webp = 10,
	Heif = 11,
	InteractiveHtml = 12,
	InteractiveHtmlComponent = 13,

	// The names the export dialogs give to the formats above
	Jpeg = Jpg,
	WebP = Webp,
	HtmlPage = InteractiveHtml,
	HtmlFullPage = InteractiveHtml,
	HtmlPony = InteractiveHtml,
	HtmlFragment = InteractiveHtmlComponent,
	HtmlComponent = InteractiveHtmlComponent,
	htmlmd = InteractiveHtmlComponent
}
