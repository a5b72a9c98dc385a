/*
 * Forms that can open a print dialog and a print preview.
 */
namespace ElleRen.Gui
{
	public interface IPrintableForm
	{
		void PrintDialog();
		void ShowPrintPreviewDialog();
	}
}
