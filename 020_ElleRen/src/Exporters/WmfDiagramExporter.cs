using System;
using ElleRen.Projecting;
using System.IO;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

namespace ElleRen.Exporters
{
	public class WmfDiagramExporter : DiagramExporter
	{
		const int MM_ANISOTROPIC = 8;
		[DllImport("gdiplus.dll")]
		private static extern uint GdipEmfToWmfBits(IntPtr _hEmf, uint _bufferSize, byte[] _buffer, int _mappingMode, EmfToWmfBitsFlags _flags);


		private enum EmfToWmfBitsFlags
		{ 
			EmfToWmfBitsFlagsDefault = 0x00000000,
            EmfToWmfBitsFlagsEmbedEmf = 0x00000001,
            EmfToWmfBitsFlagsIncludePlaceable = 0x00000002,
            EmfToWmfBitsFlagsNoXORClip = 0x00000004
         };

		public WmfDiagramExporter(Diagram diagram)
			: base(diagram)
		{
		}

		public override void ExportToFile(string fileName)
		{
			// http://www.ureader.com/msg/1312064.aspx
			// http://scarlett.cs.nthu.edu.tw/Data/programming/Graphics/GDIPlus/draw.convert.emftowmf.htm
			// You can use the GdipEmfToWmfBits function to convert 
			// an enhanced metafile to one or more standard 
			// Windows-format metafile records.
            Metafile mf = EmfDiagramExporter.GetMetafile(Diagram);

            
			IntPtr henhmetafile;
			
			// After this call the Metafile object no longer owns a usable image, so only the
			// handle is used below.
			henhmetafile = mf.GetHenhmetafile();  // invalidates mf
			
			// First call with a zero size and null buffer only returns the byte count needed for
			// the converted file.
			uint bufferSize = GdipEmfToWmfBits(henhmetafile,				// handle of enhanced metafile
                                               0,				// size of buffer
                                               null,					// buffer
                                               MM_ANISOTROPIC, // mapping mode
                                               EmfToWmfBitsFlags.EmfToWmfBitsFlagsDefault);
													// flags

			
			byte[] buffer = new byte[bufferSize];

			// Second call fills the buffer; both calls must use the same mapping mode and flags so
			// the size matches.
			GdipEmfToWmfBits(henhmetafile,				// handle of enhanced metafile
						  bufferSize,			// size of buffer
						  buffer,				// buffer
						  MM_ANISOTROPIC,	// mapping mode
						  EmfToWmfBitsFlags.EmfToWmfBitsFlagsDefault);
											// flags

			// Write wmf file to disk.
			using (BinaryWriter writer = new BinaryWriter((Stream)new FileStream(fileName, FileMode.Create)))
				writer.Write(buffer);
		}
	}
}
