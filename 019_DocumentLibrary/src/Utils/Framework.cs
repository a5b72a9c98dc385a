/*
 * Reports whether the code is running on the Mono runtime.
 */
using System;

namespace DocumentLibrary.Utils
{
    public static class Framework
    {
        private static bool? isMono = null;

        /// <summary>
        /// Looks up the Mono.Runtime type on the first call and caches the answer in isMono; later
        /// calls return the cached value.
        /// </summary>
        public static bool IsRunningOnMono()
        {
            if (isMono == null)
            {
                Type type = Type.GetType("Mono.Runtime");
                isMono = type != null;
            }

            return isMono.Value;
        }
    }
}
