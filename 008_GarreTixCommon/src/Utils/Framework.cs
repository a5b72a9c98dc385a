/*
 * Detects once whether the process runs on Mono, by looking for the Mono.Runtime type, and caches
 * the answer.
 */
using System;

namespace GarreTix.Common.Utils;

public static class Framework
{
    private static bool? isMono;

    public static bool IsRunningOnMono()
    {
        isMono ??= Type.GetType("Mono.Runtime") != null;

        return isMono.Value;
    }
}
