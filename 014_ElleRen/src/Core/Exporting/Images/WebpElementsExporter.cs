/*
 * Renders the elements to a bitmap and saves it as WebP, rewrapping IO and ExternalException
 * failures as SavingException.
 */
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;


namespace ElleRen.Core.Exporting.Images;

public class WebpElementsExporter : BitmapElementsExporter
{
	public WebpElementsExporter()
	{
	}


	public override void ExportToFile(GarreTixPath fileName)
	{
		// Rendering failures here escape unwrapped.
		Image bitmap = GetBitmap();
		try
		{
			SaveWebp(bitmap, fileName);
		}
		catch (IOException exception)
		{
			throw new SavingException(exception);
		}
		catch (ExternalException exception)
		{
			throw new SavingException(exception);
		}
	}
}
