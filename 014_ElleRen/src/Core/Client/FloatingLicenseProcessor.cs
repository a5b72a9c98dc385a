using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using ElleRen.Core.Licensing;
using GarreTix.Common.Utils;

namespace ElleRen.Core.Client
{
    /// <summary>
    /// What the floating licences free on the team server leave to choose: with free licences of
    /// one kind only, that kind's edition is taken; with several, the user chooses.
    /// </summary>
    public class EditionChoiceInfo
    {
        public ApplicationEdition Edition { get; set; }

        public bool ChoiceRequired { get; set; }
    }

    /// <summary>
    /// Asks the team server for a floating licence for this machine's user and gives it back at
    /// the end. The server grants only the licence keys it holds; without one, no licence is given.
    /// </summary>
    public class FloatingLicenseProcessor
    {
        /// <summary>The product whose floating licences the server lists.</summary>
        private const string ProductId = nameof(ApplicationEdition.ElleRen);

        private readonly GarreTixClient client;

        public FloatingLicenseProcessor(GarreTixClient client)
        {
            this.client = client;
        }

        /// <summary>This machine's user, as the server books the licence to it.</summary>
        private static string ClientId => Environment.MachineName + "\\" + Environment.UserName;

        /// <summary>The free licences by licence type name.</summary>
        public async Task<IDictionary<string, int>> GetAvailableLicenses(DateTime versionPublishDate = default)
        {
            var response = await client.Service.GetAvailableFloatingLicensesAsync(new GetAvailableFloatingLicensesRequest
            {
                ProductId = ProductId,
                VersionPublishDate = (versionPublishDate == default ? DateTime.Now : versionPublishDate).ToString(CultureInfo.InvariantCulture)
            }, client.CallHeaders);
            return response.AvailableLicenses.Where(x => x.Value > 0).ToDictionary(x => x.Key, x => x.Value);
        }

        public async Task<EditionChoiceInfo> IsEditionChoiceRequired()
        {
            var editions = (await GetAvailableLicenses()).Keys
                .Select(x => Enum.TryParse(x, true, out LicenseType type) ? ApplicationInfo.ConvertLicenseTypeToEdition(type) : ApplicationEdition.NotChosen)
                .Where(x => x != ApplicationEdition.NotChosen).Distinct().ToList();
            return new EditionChoiceInfo
            {
                Edition = editions.Count == 1 ? editions[0] : ApplicationEdition.NotChosen,
                ChoiceRequired = editions.Count > 1
            };
        }

        /// <summary>
        /// A licence of the edition for this version; null when the server has none free (or the
        /// edition names no licence kind).
        /// </summary>
        public async Task<LicenseFile> AcquireLicense(ApplicationEdition edition, DateTime versionPublishDate)
        {
            if (!Enum.TryParse(edition.ToString(), out LicenseType licenseType) || licenseType == LicenseType.None)
                return null;
            var response = await client.Service.AcquireLicenseAsync(new AcquireLicenseRequest
            {
                ClientId = ClientId,
                ProductId = licenseType.ToString(),
                Version = ApplicationInfo.GetCurrentVersion() ?? "",
                VersionPublishDate = versionPublishDate.ToString(CultureInfo.InvariantCulture)
            }, client.CallHeaders);
            if (response.Status != AcquireLicenseResponse.Types.Status.Success || string.IsNullOrEmpty(response.LicenseKey))
                return null;
            var license = new LicenseFile
            {
                Name = response.Name,
                Email = response.Email,
                FromDate = response.FromDate.ParseDateTimeInvariant(DateTime.MinValue),
                ToDate = response.ToDate.ParseDateTimeInvariant(DateTime.MinValue)
            };
            license.Details.Add(new LicenseFileKey
            {
                LicenseKey = response.LicenseKey,
                LicenseType = Enum.TryParse(response.LicenseType, true, out LicenseType granted) ? granted : licenseType,
                Owner = license,
                IsFloating = true
            });
            return license;
        }

        /// <summary>Gives the licence this machine's user holds back to the server.</summary>
        public async Task ReleaseLicense()
        {
            await client.Service.ReleaseLicenseAsync(new ReleaseLicenseRequest { ClientId = ClientId }, client.CallHeaders);
        }
    }
}
