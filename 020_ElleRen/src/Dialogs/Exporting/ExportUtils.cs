/*
 * Connects the UI to the diagram exporters, offering batch export, single-diagram image export and
 * PDF export. Image and PDF export each show a settings dialog, then a save dialog, remember the
 * chosen folder in Settings.Default and hand off to an exporter. The two filter helpers convert
 * between "description|pattern" filter strings and the save dialog's one-based FilterIndex.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using GarreTix.Localization;
using ElleRen.Core.Exporting;
using ElleRen.Core.Exporting.Images;
using ElleRen.Core.Exporting.Utils;
using ElleRen.Core.Projecting;
using ElleRen.Properties;

namespace ElleRen.Dialogs.Exporting
{
	public static class ExportUtils
	{
		public static void BatchExport(Project project, List<Diagram> openDiagrams)
		{
			BatchExportForm dialog = new BatchExportForm(project, openDiagrams);
			dialog.ShowDialog();
		}

		public static void ExportDiagram(Diagram diagram)
		{
			ImageExportSettingForm imageExportDialog = new ImageExportSettingForm(diagram, false);
			if (imageExportDialog.ShowDialog() == DialogResult.OK)
			{
				SaveFileDialog saveFileDialog = new SaveFileDialog
				{
					Title = "Export...",
					AddExtension = true,
					InitialDirectory = Settings.Default.ExportPath ?? Environment.GetFolderPath(Environment.SpecialFolder.Personal),
					Filter = GetFilterFor(imageExportDialog.SelectedFormat)
				};
				if (saveFileDialog.ShowDialog() == DialogResult.OK)
				{
					Settings.Default.ExportPath = Path.GetDirectoryName(saveFileDialog.FileName);
					// Stores the extension without "*.". Example: filter "PNG Image (*.png)|*.png"
					// with index 1 reads element 1, "*.png", and yields "png".
					Settings.Default.DiagramExportImageFormat = GetFilterExtension(saveFileDialog.Filter, saveFileDialog.FilterIndex);
					string fileName = saveFileDialog.FileName;
					try
					{
						DiagramExporter exporter = null;
						// A format with no case here leaves exporter null, so nothing is written
						// and no message is shown.
						switch (imageExportDialog.SelectedFormat)
						{
							case BatchExporter.FormatType.EMF:
								exporter = new EmfDiagramExporter(diagram);
								break;
							case BatchExporter.FormatType.WMF:
								exporter = new WmfDiagramExporter(diagram);
								break;
							case BatchExporter.FormatType.PNG:
								exporter = new PngDiagramExporter(diagram);
								break;
							case BatchExporter.FormatType.SVG:
								exporter = new SvgDiagramExporter(diagram);
								break;
							case BatchExporter.FormatType.JPEG:
								exporter = new JpgDiagramExporter(diagram);
								break;
							case BatchExporter.FormatType.GIF:
								exporter = new GifDiagramExporter(diagram);
								break;
							case BatchExporter.FormatType.Bitmap:
								exporter = new BmpDiagramExporter(diagram);
								break;
							case BatchExporter.FormatType.TIFF:
								exporter = new TiffDiagramExporter(diagram);
								break;
						}
						if (exporter != null)
						{
							// Settings must be assigned before ExportToFile so the export uses the
							// dialog's choices.
							exporter.Settings = imageExportDialog.Settings;
							exporter.ExportToFile(fileName);
						}
					}
					catch (SavingException)
					{
						Localizer.Instance.ShowLocalizedMessageBox("SavingError", MessageBoxButtons.OK, MessageBoxIcon.Error);
					}
				}
			}
		}

		private static string GetFilterFor(BatchExporter.FormatType formatType)
		{
			switch (formatType)
			{
				case BatchExporter.FormatType.EMF:
					return "Enhanced Metafile (*.emf)|*.emf";
				case BatchExporter.FormatType.WMF:
					return "Windows Metafile (*.wmf)|*.wmf";
				case BatchExporter.FormatType.PNG:
					return "PNG Image (*.png)|*.png";
				case BatchExporter.FormatType.SVG:
					return "Scalable Vector Graphics (*.svg)|*.svg";
				case BatchExporter.FormatType.JPEG:
					return "JPEG Format (*.jpg)|*.jpg";
				case BatchExporter.FormatType.GIF:
					return "Compuserve GIF (*.gif)|*.gif";
				case BatchExporter.FormatType.Bitmap:
					return "Windows Bitmap (*.bmp)|*.bmp";
				case BatchExporter.FormatType.TIFF:
					return "Tagged Image File Format (*.tiff)|*.tiff";
				default:
					return "";
			}
		}

		public static int GetFilterIndexByExtension(string filter, string extension)
		{
			// Patterns sit at odd list positions, and the match is exact and case-sensitive.
			// Example: "A|*.emf|B|*.png" with "png" finds position 3, giving (3-1)/2+1 = 2. A
			// missing pattern gives -1, so (-2)/2+1 = 0, which is clamped to 1.
			string filterForExtension = "*." + extension;
			List<string> filters = filter.Split('|').ToList();
			int filterIndex = (filters.IndexOf(filterForExtension) - 1) / 2 + 1;
			if (filterIndex < 1)
			{
				return 1;
			}
			return filterIndex;
		}

		private static string GetFilterExtension(string filter, int filterIndex)
		{
			List<string> filters = filter.Split('|').ToList();
			// Inverse of GetFilterIndexByExtension: index 2 maps to list position 3, the pattern
			// of the second pair.
			int filterStringIndex = filterIndex * 2 - 1;
			if (filterStringIndex >= 0 && filterStringIndex < filters.Count)
			{
				// Drops the leading "*." of the pattern.
				return filters[filterStringIndex].Remove(0, 2);
			}
			// An index outside the filter yields an empty extension.
			return "";
		}

		public static void ExportToPdf(Diagram diagram)
		{
			ImageExportSettingForm imageExportDialog = new ImageExportSettingForm(diagram, true);
			if (imageExportDialog.ShowDialog() == DialogResult.OK)
			{
				SaveFileDialog saveFileDialog = new SaveFileDialog
				{
					Title = "Export to PDF...",
					AddExtension = true,
					InitialDirectory = Settings.Default.ExportPath ?? Environment.GetFolderPath(Environment.SpecialFolder.Personal),
					Filter = "PDF document (*.pdf)|*.pdf"
				};
				if (saveFileDialog.ShowDialog() == DialogResult.OK)
				{
					Settings.Default.ExportPath = Path.GetDirectoryName(saveFileDialog.FileName);
					string fileName = saveFileDialog.FileName;
					// The filter has one entry, so only index 1 leads to an export.
					if (saveFileDialog.FilterIndex == 1)
					{
						// Fully qualified because this class has the same name as the Core
						// exporting helper it delegates to.
						ElleRen.Core.Exporting.Utils.ExportUtils.ExportToPdf(fileName, imageExportDialog.Settings, diagram);
					}
				}
			}
		}
	}
}
