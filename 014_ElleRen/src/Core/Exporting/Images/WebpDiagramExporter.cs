/*
 * Renders the diagram to a bitmap through the base class and saves it as WebP, rethrowing IO and
 * ExternalException failures as SavingException.
 */
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Exporting.Images;

public class WebpDiagramExporter : BitmapDiagramExporter
{
	public WebpDiagramExporter()
	{
	}

	public WebpDiagramExporter(Diagram diagram)
		: base(diagram, 96)
	{
	}

	public override void ExportToFile(GarreTixPath fileName)
	{
		// Called outside the try, so failures while rendering are not wrapped.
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
