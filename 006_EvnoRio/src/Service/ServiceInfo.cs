/*
 * Exposes a fixed publish date for this version as a static read-only value.
 */
using System;

namespace EvnoRio.Service
{
    public static class ServiceInfo
    {
        public static readonly DateTime ThisVersionPublishDate = new DateTime(2026, 01, 20);
    }
}
