using System;
using System.Threading.Tasks;
using System.ServiceModel;

namespace ElleRen.Core.LicensingServiceReference
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [ServiceContractAttribute(ConfigurationName = "LicensingServiceReference.ILicensingService")]
    public interface ILicensingService
    {
        [OperationContractAttribute(Action = "http://tempuri.org/ILicensingService/GetDemoLicenseDays", ReplyAction = "http://tempuri.org/ILicensingService/GetDemoLicenseDaysResponse")]
        string GetDemoLicenseDays(string identifiers);
        [OperationContractAttribute(Action = "http://tempuri.org/ILicensingService/GetDemoLicenseDays", ReplyAction = "http://tempuri.org/ILicensingService/GetDemoLicenseDaysResponse")]
        Task<string> GetDemoLicenseDaysAsync(string identifiers);
        [OperationContractAttribute(Action = "http://tempuri.org/ILicensingService/ValidateLicense", ReplyAction = "http://tempuri.org/ILicensingService/ValidateLicenseResponse")]
        string ValidateLicense(string user, string domain, string license);
        [OperationContractAttribute(Action = "http://tempuri.org/ILicensingService/ValidateLicense", ReplyAction = "http://tempuri.org/ILicensingService/ValidateLicenseResponse")]
        Task<string> ValidateLicenseAsync(string user, string domain, string license);
        [OperationContractAttribute(Action = "http://tempuri.org/ILicensingService/GetTrialLicenseDays", ReplyAction = "http://tempuri.org/ILicensingService/GetTrialLicenseDaysResponse")]
        string GetTrialLicenseDays(string email);
        [OperationContractAttribute(Action = "http://tempuri.org/ILicensingService/GetTrialLicenseDays", ReplyAction = "http://tempuri.org/ILicensingService/GetTrialLicenseDaysResponse")]
        Task<string> GetTrialLicenseDaysAsync(string email);
    }
}
