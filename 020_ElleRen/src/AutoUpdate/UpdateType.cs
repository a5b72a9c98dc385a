/*
 * Serializable update modes, with None at -1 and the rest numbered from zero.
 */
using System;
using GarreTix.Localization;
namespace ElleRen.AutoUpdate
{
    [Serializable()]
    public enum UpdateType { None=-1, TurnOff=0, NotifyNewVersion=1, DownloadSetupFile=2, FastAutoUpdate=3 };
}
