/*
 * Splash screen contract: an owner form, a license info refresh, and close.
 */
using System.Windows.Forms;
namespace ElleRen
{
	public interface ISplash
	{
		Form Owner { get; set; }
		void UpdateLicenseInfo();

		void Close();
	}
}
