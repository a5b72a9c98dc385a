/*
 * Produces a WMF file in three steps. An EmfDiagramExporter that shares this exporter's Settings
 * first renders the diagram as an EMF. The GDI+ function GdipEmfToWmfBits then converts that
 * metafile to WMF bytes, and the application profile saves them.
 */
using System.Runtime.InteropServices;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Exporting.Images;

public class WmfDiagramExporter : DiagramExporter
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


    public WmfDiagramExporter()
        : base(96)
    {
    }

    public WmfDiagramExporter(Diagram? diagram)
        : base(diagram, 96)
    {
    }


    public override void ExportToFile(GarreTixPath fileName)
    {
        EmfDiagramExporter emfExporter = new(Diagram, 96)
        {
            Settings = Settings
        };

        nint emfh = emfExporter.GetMetafile().GetHenhmetafile();
        // This first call passes a zero size and a null buffer and returns only the number of
        // bytes needed. The second call fills a buffer of exactly that size.
        uint bufferSize = GdipEmfToWmfBits(emfh, 0, null, MM_ANISOTROPIC, EmfToWmfBitsFlags.EmfToWmfBitsFlagsDefault);
        byte[] buffer = new byte[bufferSize];
        GdipEmfToWmfBits(emfh, bufferSize, buffer, MM_ANISOTROPIC, EmfToWmfBitsFlags.EmfToWmfBitsFlagsDefault);
        ApplicationProfile.Default.SaveByteFile(fileName, buffer);
    }
}
