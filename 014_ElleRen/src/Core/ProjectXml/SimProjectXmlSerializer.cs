using ElleRen.Core.Projecting;
using GarreTix.Common;

using System.Security.Cryptography;
using ElleRen.Synchro;
using ElleRen.Core.Licensing;
using ElleRen.Core.Generation.Templates;

namespace ElleRen.Core.ProjectXml
{
    /// <summary>
    /// SaveToSeparateUserFile is 0, so it is the default for open windows.
    /// </summary>
    public enum OpenWindowsSavingType
    {
        SaveToSeparateUserFile,
        SaveToProject,
        DoNotSave
    }

    /// <summary>
    /// EmbedImage is 0, so it is the default way to save images.
    /// </summary>
    public enum ImageSaveType
    {
        EmbedImage,
        CopyImageToProjectDirectory,
        RelativeLink
    };
}
