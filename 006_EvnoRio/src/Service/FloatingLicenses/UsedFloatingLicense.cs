/*
 * Describes one floating license handed out to a client and converts it to and from a license XML
 * element with the attributes client-id, edition, acquired, version, key and counter. Load is
 * static and builds a new instance from the element. Save writes into an element that the caller
 * has already opened. LicenseFile and LicenseFileKey are never written, so they are lost on a save
 * and load round trip.
 */
using System;
using ElleRen.Core;
using ElleRen.Core.Licensing;
using GarreTix.Common.Utils;
using System.Xml.Linq;
using System.Xml;
using System.Globalization;

namespace EvnoRio.Service.FloatingLicenses
{
    public class UsedFloatingLicense
    {
        public string ClientId { get; set; }

        public ApplicationEdition Edition { get; set; }

        public DateTime AcquiredDate { get; set; }

        public string Version { get; set; }

        public string LicenseKey { get; set; }

        public LicenseFile LicenseFile { get; set; }
        
        public LicenseFileKey LicenseFileKey { get; set; }

        /// <summary>
        /// Counts acquisitions by this client that have not been released. ServerLicenseRepository
        /// removes the entry when the count drops to 0 or below.
        /// </summary>
        public int Counter { get; set; }

        public static UsedFloatingLicense Load(XElement xElement)
        {
            if (xElement == null)
            {
                throw new ArgumentNullException("xElement", "XElement cannot be null.");
            }

            var clientId = xElement.Attribute("client-id").GetValue();
            var edition = xElement.Attribute("edition").GetValue();
            // A default DateTime and 0 are passed as the fallback values for the optional acquired
            // and counter attributes.
            var acquiredDate = XmlUtils.GetDateValue(xElement.Attribute("acquired"), new DateTime());
            var version = xElement.Attribute("version").GetValue();
            var key = xElement.Attribute("key").GetValue();
            var counter = XmlUtils.GetIntValue(xElement.Attribute("counter"), 0);

            var usedFloatingLicense = new UsedFloatingLicense()
            {
                ClientId = clientId,
                Edition = (ApplicationEdition)Enum.Parse(typeof(ApplicationEdition), edition),
                AcquiredDate = acquiredDate,
                Version = version,
                LicenseKey = key,
                Counter = counter
            };

            return usedFloatingLicense;
        }

        public void Save(XmlTextWriter writer)
        {
            writer.WriteStartElement("license");

            writer.WriteAttributeString("client-id", this.ClientId);
            writer.WriteAttributeString("edition", this.Edition.ToString());
            // The date is formatted with the current culture, while the counter uses the invariant
            // culture, so the acquired text depends on the machine's regional settings.
            writer.WriteAttributeString("acquired", this.AcquiredDate.ToString());
            writer.WriteAttributeString("version", this.Version);
            writer.WriteAttributeString("key", this.LicenseKey);
            writer.WriteAttributeString("counter", this.Counter.ToString(CultureInfo.InvariantCulture));

            writer.WriteEndElement();
        }
    }
}
