/*
 * Carries a user's license key, edition and license file for transport as a data contract.
 */
using System.Runtime.Serialization;

namespace EvnoRio.Model;

[DataContract]
public class UserLicenseInfo
{
    [DataMember]
    public string LicenseKey { get; set; }

    [DataMember]
    public string Edition { get; set; }

    [DataMember]
    public string LicenseFile { get; set; }
}
