/*
 * Identifiable item that carries a model version and a settable OriginalUid string.
 */
using GarreTix.Common.Extensions;

namespace ElleRen.Core.Projecting.Versioning;

    public interface IModelVersionable : IIdentifiable
    {
        ModelVersion Version { get; set; }
        string OriginalUid { get; set; }
    }
