/*
 * When a project backup is made: on open, on close, or at another time.
 */
namespace ElleRen.Saving;

public enum ProjectBackupType
{
    OnOpen,
    OnClose,
    Other
}
