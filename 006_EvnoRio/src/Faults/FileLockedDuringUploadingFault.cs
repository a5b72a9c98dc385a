/*
 * Empty data-contract type that declares no members and only a parameterless constructor.
 */
using System.Runtime.Serialization;

namespace EvnoRio.Faults
{
    [DataContract]
    public class FileLockedDuringUploadingFault
    {
        public FileLockedDuringUploadingFault()
        {
        }
    }
}
