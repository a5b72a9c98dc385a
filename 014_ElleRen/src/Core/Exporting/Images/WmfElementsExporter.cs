/*
 * Builds a WMF file by first rendering the elements to an EMF with an EmfElementsExporter that
 * shares these Settings. GdipEmfToWmfBits converts that metafile, and the application profile
 * saves the resulting bytes.
 */
using System.Runtime.InteropServices;


namespace ElleRen.Core.Exporting.Images;

public class WmfElementsExporter : ElementsExporter
{
	[DllImport("gdiplus.dll")]
	private static extern uint GdipEmfToWmfBits(nint _hEmf, uint _bufferSize, byte[]? _buffer, int _mappingMode, EmfToWmfBitsFlags _flags);

	private const int MM_ANISOTROPIC = 8;

	private enum EmfToWmfBitsFlags
	{
		EmfToWmfBitsFlagsDefault = 0x00000000,
		EmfToWmfBitsFlagsEmbedEmf = 0x00000001,
		EmfToWmfBitsFlagsIncludePlaceable = 0x00000002,
		EmfToWmfBitsFlagsNoXORClip = 0x00000004
	};


	public WmfElementsExporter()
		: base(96)
	{
	}


	public override void ExportToFile(GarreTixPath fileName)
	{
		EmfElementsExporter emfExporter = new(96)
		{
			Settings = Settings
		};

		nint emfh = emfExporter.GetMetafile().GetHenhmetafile();
		// A zero-size call with a null buffer returns the required length, and the call below
		// fills it.
		uint bufferSize = GdipEmfToWmfBits(emfh, 0, null, MM_ANISOTROPIC, EmfToWmfBitsFlags.EmfToWmfBitsFlagsDefault);
		byte[] buffer = new byte[bufferSize];
		GdipEmfToWmfBits(emfh, bufferSize, buffer, MM_ANISOTROPIC, EmfToWmfBitsFlags.EmfToWmfBitsFlagsDefault);
		ApplicationProfile.Default.SaveByteFile(fileName, buffer);
	}
}
