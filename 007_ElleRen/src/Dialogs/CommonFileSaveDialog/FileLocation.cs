/*
 * Where a file is saved: Local, which is zero and the default, or Server.
 */
namespace ElleRen.Dialogs.CommonFileSaveDialog
{
	public enum FileLocation
	{
		Local,
		Server
	}
}
