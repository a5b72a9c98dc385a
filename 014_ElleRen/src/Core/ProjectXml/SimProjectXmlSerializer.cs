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
        DoNotSave,

        // The names the options dialog gives to the choices above
        SeparateUserFile = SaveToSeparateUserFile,
        IntoProjectFile = SaveToProject,
        DoNotSaveNorRestore = DoNotSave,
        // the open windows of the backup's own window layout, written as into the project
        MDISaveWindow = SaveToProject
    }

    /// <summary>
    /// EmbedImage is 0, so it is the default way to save images.
    /// </summary>
    public enum ImageSaveType
    {
        EmbedImage,
        CopyImageToProjectDirectory,
        RelativeLink,

        // The names the options dialog and the e-mail action give to the choices above
        Embed = EmbedImage,
        CopyToProjectDirectory = CopyImageToProjectDirectory,
        RelativeToProjectDirectory = RelativeLink,
        Filename = RelativeLink
    };
}
