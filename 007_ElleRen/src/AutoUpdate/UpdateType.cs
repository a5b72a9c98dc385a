/*
 * Serializable update modes: None is -1, TurnOff is 0, and the later modes count upward.
 */
using System;

namespace ElleRen.AutoUpdate
{
    [Serializable]
    public enum UpdateType
    {
        None = -1,
        TurnOff = 0,
        NotifyNewVersion = 1,
        DownloadSetupFile = 2,
        FastAutoUpdate = 3
    }
}
