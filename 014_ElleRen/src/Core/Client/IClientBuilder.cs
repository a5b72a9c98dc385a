/*
 * Builds a client asynchronously; by default it shows errors, loads user settings and allows
 * type-map building.
 */
using System.Threading.Tasks;

namespace ElleRen.Core.Client
{
    public interface IClientBuilder
    {
        Task<GarreTixClient> BuildClient(bool suppressErrorMessages = false, bool loadUserSettings = true, bool allowTypeMapBuilding = true);
    }
}
