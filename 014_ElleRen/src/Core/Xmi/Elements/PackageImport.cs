/*
 * Internal type with no members beyond a parameterless constructor.
 */
using GarreTix.Common.Utils;

namespace ElleRen.Core.Xmi.Elements
{
	class PackageImport
	{
		public PackageImport()
		{
		}
	}
}
