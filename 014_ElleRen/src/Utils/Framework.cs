/*
 * Detects the Mono runtime by whether the type Mono.Runtime can be resolved.
 */
using System;

namespace ElleRen.Utils
{
	public static class Framework
	{
		public static bool IsRunningOnMono()
		{
			return Type.GetType("Mono.Runtime") != null;
		}
	}
}
